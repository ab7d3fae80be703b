using UnityEngine;

public class XiFu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// Logs the name of whatever enters this trigger; needs a trigger collider on this object or
    /// the other one.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        print(other.gameObject.name);
    }
}
