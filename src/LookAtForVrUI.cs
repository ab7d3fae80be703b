/*
 * Turns this object every frame to face directly away from the VR head camera, once that camera is
 * found.
 */
using UnityEngine;

public class LookAtForVrUI : MonoBehaviour
{
  public GameObject gamCamera;
  private Vector3 targetPos;
  private Vector3 dirvalue;

  private void Awake()
  {
  }

  private void Update()
  {
    if (gamCamera == null)
    {
      if (ShowLine.VR_Head)
        gamCamera = ShowLine.VR_Head;
      return;
    }
    targetPos = new Vector3(gamCamera.transform.position.x, gamCamera.transform.position.y, gamCamera.transform.position.z);
    // Aims at the camera position mirrored through this object, so with the object at origin and
    // camera at (0,0,-2) it looks toward (0,0,2).
    transform.LookAt(transform.position + transform.position - targetPos);
  }
}
