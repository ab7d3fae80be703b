using UnityEngine;

public class Items : MonoBehaviour {
    public GameObject GmeCanvasHomeTongBu;
    public _CanvasHomeTongBu_S otherScript;
    // Use this for initialization
    void Start () {

    }
    // Update is called once per frame
    void Update () {

    }
    /// <summary>
    /// Highlights this item with the shared orange from Lab3D. A RawImage must be on the same
    /// object.
    /// </summary>
    public void OnEnter()
    {
        this.GetComponent<UnityEngine.UI.RawImage>().color = Lab3D.colorOrange;
    }
    /// <summary>
    /// Returns the item to a fixed mid grey (148/255) with full alpha.
    /// </summary>
    public void OnExit()
    {
        this.GetComponent<UnityEngine.UI.RawImage>().color = new Color32(148, 148, 148, 255);
    }
}
