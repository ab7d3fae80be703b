using Baidu.VR;
using UnityEngine;

/// <summary>
/// Subclass of Brightness whose Start and Update are empty, so it adds no behaviour.
/// </summary>
public class BrignessTest : Brightness
{

    // Start is called before the first frame update
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
