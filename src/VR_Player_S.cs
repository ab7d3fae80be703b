using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds only an unused path field and empty Start and Update.
/// </summary>
public class VR_Player_S : MonoBehaviour
{
    string path;
	// Use this for initialization
	void Start ()
	{
    }
	
	// Update is called once per frame
	void Update ()
	{

	}
}
