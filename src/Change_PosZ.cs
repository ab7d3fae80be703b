/*
 * In edit mode as well as play mode, Start sets local z to 0 on this object and each active
 * descendant, keeping x and y, then prints the object's name.
 */
using UnityEngine;


[ExecuteInEditMode]
public class Change_PosZ : MonoBehaviour
{
    GameObject t;

    void Start()
    {
        t = this.gameObject;
        Transform[] transforms = t.GetComponentsInChildren<Transform>();
        for (int i = 0; i < transforms.Length; i++)
        {
            Transform tr = transforms[i];
            tr.transform.localPosition = new Vector3(tr.transform.localPosition.x, tr.transform.localPosition.y, 0);
        }


        print(this.gameObject.name + "添加了ChangePosZ");
    }
}
