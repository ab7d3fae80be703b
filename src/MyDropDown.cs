/*
 * A pointer press starts a coroutine that waits 0.3 seconds and then looks for a "Dropdown List"
 * child of the parent. If the list is found, it adds WorldCanvasRaycast to it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MyDropDown : MonoBehaviour, IPointerDownHandler
{
    private Coroutine c;

    public void OnPointerDown(PointerEventData eventData)
    {
        c = StartCoroutine(SetDropDown());
    }

    IEnumerator SetDropDown()
    {       
        yield return new WaitForSeconds(0.3f);
        Transform objDropDownList = transform.parent.Find("Dropdown List");
        // Find returns null if no such child exists yet, and then nothing is added.
        if (objDropDownList)
        {
            //保证射线检测必然通过worldcanvas
            objDropDownList.gameObject.AddComponent<WorldCanvasRaycast>();
        }
        c = null;
    }
}
