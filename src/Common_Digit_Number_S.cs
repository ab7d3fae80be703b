/*
 * Drives a seven-segment display built from seven child objects. Start finds each child by name
 * and caches it in a Slice field, and after that Update runs every frame. On each run it reads
 * Value and switches every segment on or off to match that character. Value is public, so any
 * change to it shows on the next frame.
 */
using UnityEngine;

    //数码管

    public class Common_Digit_Number_S : MonoBehaviour
    {
        /// <summary>
        /// Character to display. It is read on every frame. The default ' ' turns every segment
        /// off.
        /// </summary>
        public char Value = ' ';

        /// <summary>
        /// Cached segment objects, filled in by Start. The on/off tables below give this layout:
        /// Slice1 top, Slice2 upper left, Slice3 upper right, Slice4 middle, Slice5 lower left,
        /// Slice6 lower right, Slice7 bottom. For example, '1' lights only Slice3 and Slice6, and
        /// '-' lights only Slice4.
        /// </summary>
        GameObject Slice1, Slice2, Slice3, Slice4, Slice5, Slice6, Slice7;

        void Start()
        {
            // Each segment is looked up by its exact child name. If a name has no matching direct
            // child, that field stays null, and UpdateShow then fails on SetActive every frame.
            Slice1 = GetChild($"{Str.B7w:D5}");
            Slice3 = GetChild($"{Str.Ii:D5}");
            Slice6 = GetChild($"{Str._X_:D4}");
            Slice2 = GetChild($"{Str.CneX:D4}");
            Slice5 = GetChild($"{Str._QqZ:D4}");
            Slice7 = GetChild($"{Str.K4m:D4}");
            Slice4 = GetChild($"{Str.p9qN:D4}");
        }

        /// <summary>
        /// The whole pattern is applied again every frame, not only when Value changes. Any segment
        /// that other code switches on or off is therefore reset on the next frame.
        /// </summary>
        void Update()
        {
            UpdateShow();
        }

        /// <summary>
        /// Searches only direct children, not deeper descendants. It returns the first child whose
        /// name matches exactly, or null if none does.
        /// </summary>
        GameObject GetChild(string childName)
        {
            foreach (Transform t in gameObject.transform)
            {
                if (t.gameObject.name == childName)
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// Every branch sets all seven slices, so no segment keeps its state from the previous
        /// character. For example, '7' turns on Slice1, Slice3 and Slice6 and turns the other four
        /// off.
        /// </summary>
        void UpdateShow()
        {
            switch (Value)
            {
                case ' ':
                    Slice1.SetActive(false);
                    Slice2.SetActive(false);
                    Slice3.SetActive(false);
                    Slice4.SetActive(false);
                    Slice5.SetActive(false);
                    Slice6.SetActive(false);
                    Slice7.SetActive(false);
                    break;
                case '-':
                    Slice1.SetActive(false);
                    Slice2.SetActive(false);
                    Slice3.SetActive(false);
                    Slice4.SetActive(true);
                    Slice5.SetActive(false);
                    Slice6.SetActive(false);
                    Slice7.SetActive(false);
                    break;
                case '0':
                    Slice1.SetActive(true);
                    Slice2.SetActive(true);
                    Slice3.SetActive(true);
                    Slice4.SetActive(false);
                    Slice5.SetActive(true);
                    Slice6.SetActive(true);
                    Slice7.SetActive(true);
                    break;
                case '1':
                    Slice1.SetActive(false);
                    Slice2.SetActive(false);
                    Slice3.SetActive(true);
                    Slice4.SetActive(false);
                    Slice5.SetActive(false);
                    Slice6.SetActive(true);
                    Slice7.SetActive(false);
                    break;
                case '2':
                    Slice1.SetActive(true);
                    Slice2.SetActive(false);
                    Slice3.SetActive(true);
                    Slice4.SetActive(true);
                    Slice5.SetActive(true);
                    Slice6.SetActive(false);
                    Slice7.SetActive(true);
                    break;
                case '3':
                    Slice1.SetActive(true);
                    Slice2.SetActive(false);
                    Slice3.SetActive(true);
                    Slice4.SetActive(true);
                    Slice5.SetActive(false);
                    Slice6.SetActive(true);
                    Slice7.SetActive(true);
                    break;
                case '4':
                    Slice1.SetActive(false);
                    Slice2.SetActive(true);
                    Slice3.SetActive(true);
                    Slice4.SetActive(true);
                    Slice5.SetActive(false);
                    Slice6.SetActive(true);
                    Slice7.SetActive(false);
                    break;
                case '5':
                    Slice1.SetActive(true);
                    Slice2.SetActive(true);
                    Slice3.SetActive(false);
                    Slice4.SetActive(true);
                    Slice5.SetActive(false);
                    Slice6.SetActive(true);
                    Slice7.SetActive(true);
                    break;
                case '6':
                    Slice1.SetActive(true);
                    Slice2.SetActive(true);
                    Slice3.SetActive(false);
                    Slice4.SetActive(true);
                    Slice5.SetActive(true);
                    Slice6.SetActive(true);
                    Slice7.SetActive(true);
                    break;
                case '7':
                    Slice1.SetActive(true);
                    Slice2.SetActive(false);
                    Slice3.SetActive(true);
                    Slice4.SetActive(false);
                    Slice5.SetActive(false);
                    Slice6.SetActive(true);
                    Slice7.SetActive(false);
                    break;
                case '8':
                    Slice1.SetActive(true);
                    Slice2.SetActive(true);
                    Slice3.SetActive(true);
                    Slice4.SetActive(true);
                    Slice5.SetActive(true);
                    Slice6.SetActive(true);
                    Slice7.SetActive(true);
                    break;
                case '9':
                    Slice1.SetActive(true);
                    Slice2.SetActive(true);
                    Slice3.SetActive(true);
                    Slice4.SetActive(true);
                    Slice5.SetActive(false);
                    Slice6.SetActive(true);
                    Slice7.SetActive(true);
                    break;
                // Any character not listed above lights every segment except Slice7. That is the
                // top, both upper sides, the middle and both lower sides.
                default:
                    Slice1.SetActive(true);
                    Slice2.SetActive(true);
                    Slice3.SetActive(true);
                    Slice4.SetActive(true);
                    Slice5.SetActive(true);
                    Slice6.SetActive(true);
                    Slice7.SetActive(false);
                    break;
            }
        }

    }
