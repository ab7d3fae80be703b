/*
 * Component with one public SelectText string and no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestSelectCollider : MonoBehaviour
{
    public string SelectText;
}
