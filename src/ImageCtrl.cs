/*
 * Handles one-at-a-time selection of clickable images through shared DataCtrl112 fields. ImageDown
 * closes the image recorded as clicked, shows this image's mask and records this object as both
 * the clicked and the late image.
 */
using UnityEngine;

public class ImageCtrl : MonoBehaviour
{
    bool isSelect;
    public GameObject imageMask;
    private void Start()
    {
       
    }

    public void ImageDown()
    {
        // Pressing an image that is already selected does nothing.
        if (!isSelect)
        {
            if (DataCtrl112.instance.recordClickImage != null)
                DataCtrl112.instance.recordClickImage.GetComponent<ImageCtrl>().ImageClose();
            isSelect = true;
            imageMask.SetActive(true);
            if (DataCtrl112.instance.recordClickImage == null)
            {
                DataCtrl112.instance.isFirstFrameDown = false;
            }
            DataCtrl112.instance.recordClickImage = gameObject;
            DataCtrl112.instance.recordImageLate = gameObject;
        }

    }
    public void ImageClose()
    {
        isSelect = false;
        imageMask.SetActive(false);
        DataCtrl112.instance.recordClickImage = null;
        DataCtrl112.instance.recordImageLate = null;
    }
    /// <summary>
    /// Unlike ImageClose, this leaves recordImageLate pointing at the image.
    /// </summary>
    public void ImageClose2()
    {
        isSelect = false;
        imageMask.SetActive(false);
        DataCtrl112.instance.recordClickImage = null;
    }
}
