/*
 * Turns a Scrollbar into a two-position switch whose handle snaps to 0 (grey, off) or 1 (blue,
 * on). Start places the handle from switchState, and Update then rewrites switchState from the
 * scrollbar value every frame. OnDown snaps the handle in the direction it moved since the last
 * snap, and OnUp snaps it to the nearer end.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Switch_S : MonoBehaviour
{
    /// <summary>
    /// Last snapped position, 0 or 1, which OnDown compares against to tell the drag direction.
    /// </summary>
    private float oldValue;
    public bool switchState;
    // Use this for initialization
    void Start()
    {
        if (switchState)
        {
            gameObject.GetComponent<Scrollbar>().value = 1;
        }
        else
        {
            gameObject.GetComponent<Scrollbar>().value = 0;
        }

        // The value is already exactly 0 or 1 here, so this branch only sets the matching color
        // and oldValue.
        if (gameObject.GetComponent<Scrollbar>().value > 0.5)
        {
            gameObject.GetComponent<Scrollbar>().value = 1;
            gameObject.GetComponent<Image>().color = new Color(0.32156864f, 0.672645759f, 1);
            oldValue = 1;
        }
        else
        {
            gameObject.GetComponent<Scrollbar>().value = 0;
            gameObject.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f);
            oldValue = 0;
        }

        oldValue = gameObject.GetComponent<Scrollbar>().value;
    }
    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so switchState follows the handle even mid-drag, and exactly 0.5
        // counts as on.
        if (gameObject.GetComponent<Scrollbar>().value < 0.5)
        {
            switchState = false;
            gameObject.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f);
        }
        else
        {
            switchState = true;
            gameObject.GetComponent<Image>().color = new Color(0.32156864f, 0.672645759f, 1);
        }
    }

    public void OnDown()
    {
        // Example: with oldValue 0, a value of 0.3 snaps to 1, and with oldValue 1, a value of 0.7
        // snaps to 0. An unchanged value does nothing. The on color here is a lighter blue than
        // elsewhere.
        if (gameObject.GetComponent<Scrollbar>().value > oldValue)
        {
            gameObject.GetComponent<Scrollbar>().value = 1;
            gameObject.GetComponent<Image>().color = new Color(0.3882353f, 0.796078444f, 1);
            oldValue = 1;
        }
        else if (gameObject.GetComponent<Scrollbar>().value < oldValue)
        {
            gameObject.GetComponent<Scrollbar>().value = 0;
            gameObject.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f);
            oldValue = 0;
        }

        Lab3D.isMouseCtrlButton = true;
    }

    public void OnUp()
    {
        // A value of 0.5 goes to off here, although Update would have shown it as on.
        if (gameObject.GetComponent<Scrollbar>().value > 0.5)
        {
            gameObject.GetComponent<Scrollbar>().value = 1;
            gameObject.GetComponent<Image>().color = new Color(0.32156864f, 0.672645759f, 1);
            oldValue = 1;
        }
        else
        {
            gameObject.GetComponent<Scrollbar>().value = 0;
            gameObject.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f);
            oldValue = 0;
        }
    }
}
