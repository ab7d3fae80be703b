/*
 * Sets the Speed of the SplineWalkerDistanceMain071 on each child from the same slider, as 0.1
 * times the slider value. It updates when the slider moves while isChuiQi is set, and once more
 * when that flag clears.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LineText071 : MonoBehaviour
{
    float speed;
    Slider sliderIntensity;
    //--------
    bool IsSliderValueChange = false;
    bool IsNeedRerfeshState = false;
    float sliderValue = 0;
    List<SplineWalkerDistanceMain071> listWalkerMain = new List<SplineWalkerDistanceMain071>();

    void Start()
    {
        speed = 0.1f;
        sliderIntensity = GameObject.Find("Canvas").transform.Find("Slider").GetComponent<Slider>();

        foreach (Transform childTransform in this.transform)
        {
            listWalkerMain.Add(childTransform.GetComponent<SplineWalkerDistanceMain071>());
        }
    }

    void Update()
    {

        if (liangzhangzhiyinggaizhenyangyundong.isChuiQi == true)
        {

            // Slider moves made while the flag is clear are not picked up until the flag is set
            // again.
            if (sliderValue != sliderIntensity.value)
            {
                IsSliderValueChange = true;
                sliderValue = sliderIntensity.value;
            }
            IsNeedRerfeshState = true;

        }
        else
        {

            if (IsNeedRerfeshState)
            {
                RefreshSpeed();
                IsNeedRerfeshState = false;
            }


        }

        if(IsSliderValueChange)
        {
            // For example, a slider value of 0.5 gives each walker a Speed of 0.05.
            RefreshSpeed();
            IsSliderValueChange = false;
        }
    }

    public void RefreshSpeed()
    {
        for (int i = 0; i < listWalkerMain.Count; i++)
        {
            // Reads the live slider value rather than sliderValue, so the refresh after the flag
            // clears uses the same formula.
            listWalkerMain[i].Speed = speed * sliderIntensity.value;
        }
    }
}
