using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class phy_velverio_041 : MonoBehaviour
{
    public int i;

    public GameObject target;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Counts every trigger entry with no reset and logs the running total.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        i++;
        print(i);
    }
}
