/*
 * In edit mode as well as play mode, Start adds an InputFieldMagnger to every InputField on this
 * object and its active descendants, then prints the object's name.
 */
using UnityEngine;
using UnityEngine.UI;


[ExecuteInEditMode]
public class AddVRInput : MonoBehaviour
{
    GameObject t;
    void Start()
    {
        t = this.gameObject;
        InputField[] inputFields = t.GetComponentsInChildren<InputField>();
        for (int j = 0; j < inputFields.Length; j++)
        {
            inputFields[j].gameObject.AddComponent<InputFieldMagnger>();
        }
        print(this.gameObject.name + "添加了AddVRInput");
    }
}
