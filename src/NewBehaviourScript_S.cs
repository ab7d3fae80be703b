using UnityEngine;

/// <summary>
/// Empty behaviour; attaching it has no effect beyond the component itself.
/// </summary>
public class NewBehaviourScript_S : MonoBehaviour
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
