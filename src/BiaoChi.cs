/*
 * Turns this object's material red when a collider enters its trigger and white when one leaves,
 * accessing `material`, which gives the renderer its own material instance.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class BiaoChi : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        gameObject.GetComponent<MeshRenderer>().material.color = new Color(1f, 0f, 0f,1f);
    }

    private void OnTriggerExit(Collider other)
    {
        gameObject.GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 1f);
    }
}
