using UnityEngine;

/// <summary>
/// Holds link and target transforms; isDrag is kept per instance.
/// </summary>
public class GouMa093 : MonoBehaviour
{
    public Transform transLinkPos;

    public Transform transLinkObj;

    public Transform transTFT;

    bool isDrag;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
