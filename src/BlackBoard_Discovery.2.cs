using UnityEngine;
using UnityEngine.UI;

public partial class BlackBoard_Discovery : MonoBehaviour
{
    private partial class Module
    {
        // A module button: its label is its Text, the underline marking the chosen one its Image child.
        public Module(Button btn, int index)
        {
            this.btn = btn;
            this.index = index;
            this.text = btn.GetComponentInChildren<Text>(true);
            foreach (Image image in btn.GetComponentsInChildren<Image>(true))
            {
                if (image.gameObject != btn.gameObject)
                {
                    this.line = image;
                }
            }
        }
    }
}
