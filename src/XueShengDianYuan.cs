/*
 * Models a two-position switch: tilted to 24 degrees on z it is off, with the indicator hidden and
 * guikg at 0; flat at 0 it is on, with the indicator shown and guikg at 1. Any z angle above 20
 * counts as off, and each flip moves the switch to the other state. A flip can come from a mouse
 * click, from a controller trigger press while ShowLine reports this object as the one held by the
 * ray, or once after contact with a collider tagged zhixiangjiao00. chang instead sets the state
 * from the 导线插口 scrollbar and also writes the power flag and cylinder visibility on the shared
 * tanjiutongdianluoxianguancichang manager.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class XueShengDianYuan : MonoBehaviour
{
    public GameObject zhishideng;
    public Scrollbar guikg;
    /// <summary>
    /// Time of the latest entry by a zhixiangjiao00 collider; it stays 0 until the first entry, and
    /// the non-zero check in Update uses that to keep the delayed flip from running before any
    /// contact.
    /// </summary>
    float fTimeTriggleExit;
    /// <summary>
    /// Cleared on each trigger entry and set after the delayed flip, so one entry causes exactly
    /// one flip.
    /// </summary>
    bool Isch;
    bool IsFirstFrameDown;
    private tanjiutongdianluoxianguancichang script;

    void Start()
    {
        // Matches the indicator to the starting tilt, so a switch placed at 24 degrees starts with
        // its light hidden.
        Vector3 v;
        v = transform.rotation.eulerAngles;
        if (v.z > 20)
        {
            zhishideng.SetActive(false);
        }
        else
        {
            zhishideng.SetActive(true);
        }
        script = GameObject.Find("全场管理点").GetComponent<tanjiutongdianluoxianguancichang>();
    }

    void Update()
    {
        Quaternion oldrota;
        Vector3 v;
        // Runs on the first frame more than 0.2 s after the latest trigger entry; another entry
        // inside that window restarts the wait.
        if (Time.time - fTimeTriggleExit > 0.2f)
        {
            if (fTimeTriggleExit != 0 && !Isch)
            {
                v = transform.rotation.eulerAngles;
                if (v.z > 20)
                {
                    oldrota = transform.rotation;
                    transform.rotation = Quaternion.Euler(new Vector3(oldrota.eulerAngles.x, oldrota.eulerAngles.y, 0));
                    if (guikg)
                    {
                        guikg.value = 1;
                    }
                    zhishideng.SetActive(true);
                }
                else
                {
                    oldrota = transform.rotation;
                    transform.rotation = Quaternion.Euler(new Vector3(oldrota.eulerAngles.x, oldrota.eulerAngles.y, 24));
                    if (guikg)
                    {
                        guikg.value = 0;
                    }
                    zhishideng.SetActive(false);
                }
                Isch = true;
            }
        }

        // Ray path: flips only on the frame the trigger goes down, so holding the trigger does not
        // make the switch toggle every frame.
        if (ShowLine.ObjInHandforRay == this.gameObject)
        {
            if (ShowLine.TriggerPressedThisFrame)
            {
                v = transform.rotation.eulerAngles;
                if (v.z > 20)
                {
                    oldrota = transform.rotation;
                    transform.rotation = Quaternion.Euler(new Vector3(oldrota.eulerAngles.x, oldrota.eulerAngles.y, 0));
                    if (guikg)
                    {
                        guikg.value = 1;
                    }
                    zhishideng.SetActive(true);
                }
                else
                {
                    oldrota = transform.rotation;
                    transform.rotation = Quaternion.Euler(new Vector3(oldrota.eulerAngles.x, oldrota.eulerAngles.y, 24));
                    if (guikg)
                    {
                        guikg.value = 0;
                    }
                    zhishideng.SetActive(false);
                }
            }
        }
    }


    /// <summary>
    /// Unity calls this when a mouse press lands on this object's collider; it does the same flip
    /// as the other two paths.
    /// </summary>
    void OnMouseDown()
    {
        Quaternion oldrota;
        Vector3 v;
        v = transform.rotation.eulerAngles;
        if (v.z > 20)
        {
            oldrota = transform.rotation;
            transform.rotation = Quaternion.Euler(new Vector3(oldrota.eulerAngles.x, oldrota.eulerAngles.y, 0));
            if (guikg)
            {
                guikg.value = 1;
            }
            zhishideng.SetActive(true);
        }
        else
        {
            oldrota = transform.rotation;
            transform.rotation = Quaternion.Euler(new Vector3(oldrota.eulerAngles.x, oldrota.eulerAngles.y, 24));
            if (guikg)
            {
                guikg.value = 0;
            }
            zhishideng.SetActive(false);
        }
    }

    /// <summary>
    /// Unlike the flips, this sets the state from the 导线插口 scrollbar, with values under 0.5 meaning
    /// off, and it also updates the manager; it does nothing if that object is not found, and it
    /// leaves guikg unchanged.
    /// </summary>
    public void chang()
    {
        GameObject kei = GameObject.Find("导线插口");
        if (kei != null)
        {
            if (kei.GetComponent<Scrollbar>().value < 0.5f)
            {

                Quaternion oldrota;
                oldrota = transform.rotation;
                transform.rotation = Quaternion.Euler(new Vector3(oldrota.eulerAngles.x, oldrota.eulerAngles.y, 24));
                zhishideng.SetActive(false);
                script.IsYouDian = false;
                // Indexes ListCylinderRight by ListCylinderLeft's count, so the right list needs
                // at least as many entries as the left.
                for (int i = 0; i < script.ListCylinderLeft.Count; i++)
                {
                    script.ListCylinderLeft[i].enabled = false;
                    script.ListCylinderRight[i].enabled = false;
                }
            }
            else
            {

                Quaternion oldrota;
                oldrota = transform.rotation;
                transform.rotation = Quaternion.Euler(new Vector3(oldrota.eulerAngles.x, oldrota.eulerAngles.y, 0));
                zhishideng.SetActive(true);
                script.IsYouDian = true;
                // When IsShowD is set, the left cylinders show while DianLiuDir is false and the
                // right ones while it is true; when IsShowD is clear, they keep their current
                // enabled state.
                if (script.IsShowD)
                {
                    for (int i = 0; i < script.ListCylinderLeft.Count; i++)
                    {
                        script.ListCylinderLeft[i].enabled = !script.DianLiuDir;
                        script.ListCylinderRight[i].enabled = script.DianLiuDir;
                    }
                }
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "zhixiangjiao00")
        {
            fTimeTriggleExit = Time.time;
            Isch = false;
        }
    }
}
