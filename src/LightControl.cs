/*
 * Exposes seven public GameObject references; its Awake method is empty and does nothing.
 */
using UnityEngine;

public class LightControl : MonoBehaviour
{
    public GameObject right;
    public GameObject top;
    public GameObject back;
    public GameObject bottom;
    public GameObject selected;
    public GameObject back_;
    public GameObject left;
    void Awake()
    {

    }

}
