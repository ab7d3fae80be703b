/*
 * Spreads a row of control points sideways around the second one according to a UI slider. Start
 * finds the slider and takes one "___CPobj_001" object from each child. While the static isChuiQi
 * flag is set, FixedUpdate re-spaces the points whenever the slider moves. Once the flag clears,
 * it packs them to a fixed narrow spacing a single time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LineCtrl071 : MonoBehaviour
{
    public Slider sliderIntensity;
    public List<GameObject> listCP001 = new List<GameObject>();
    //--------
    bool IsSliderValueChange = false;
    bool IsNeedRerfeshState = false;
    float sliderValue = 0;

    void Start()
    {
        sliderIntensity = GameObject.Find("Canvas").transform.Find("Slider").GetComponent<Slider>();
        foreach (Transform childTransform in this.transform)
        {
            // The order of the children sets the list order. Index 1 is the anchor and is never
            // moved, so at least two children are needed.
            listCP001.Add(childTransform.transform.Find("___CPobj_001").gameObject);
        }
    }

    void FixedUpdate()
    {
        if (liangzhangzhiyinggaizhenyangyundong.isChuiQi == true)
        {
            if (sliderIntensity.value != sliderValue)
            {
                sliderValue = sliderIntensity.value;
                IsSliderValueChange = true;
            }

            if (IsSliderValueChange)
            {
                for (int i = 0; i < listCP001.Count; i++)
                {
                    // Only index 0 lies left of the anchor. The spacing is 0.04 * (1.1 - slider):
                    // slider 0.6 gives 0.02, so index 3 sits at anchor x + 0.04. Only x changes.
                    if (i < 1)
                        listCP001[i].transform.position = new Vector3(listCP001[1].transform.position.x - 0.04f * (1 - i) * (1.1f - sliderValue), listCP001[i].transform.position.y, listCP001[i].transform.position.z);
                    if (i > 1)
                        listCP001[i].transform.position = new Vector3(listCP001[1].transform.position.x + 0.04f * (i - 1) * (1.1f - sliderValue), listCP001[i].transform.position.y, listCP001[i].transform.position.z);
                }

                IsSliderValueChange = false;
            }

            IsNeedRerfeshState = true;
        }
        else
        {
            if (IsNeedRerfeshState)
            {
                for (int i = 0; i < listCP001.Count; i++)
                {
                    if (i < 1)
                        listCP001[i].transform.position = new Vector3(listCP001[1].transform.position.x - 0.01f * (1 - i), listCP001[i].transform.position.y, listCP001[i].transform.position.z);
                    if (i > 1)
                        listCP001[i].transform.position = new Vector3(listCP001[1].transform.position.x + 0.01f * (i - 1), listCP001[i].transform.position.y, listCP001[i].transform.position.z);
                }

                IsNeedRerfeshState = false;
                // Forces the slider spacing to be applied again as soon as the flag returns, even
                // if the slider has not moved.
                IsSliderValueChange = true;
            }
        }
    }
}
