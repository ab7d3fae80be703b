/*
 * Drives a four-digit display with three decimal-point objects. Start looks up the digit children
 * and points by name, then every frame Update calls UpdateShowSigned4. That method turns Value
 * into text, lights the point matching where the '.' sits, removes the '.' and hands the first
 * four characters to the digits. Number4 gets the leftmost character and Number1 the fourth.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class Common_Digit_4_S : MonoBehaviour {

    [SerializeField]
	[Range(-999, 9999)]
    public float Value;
				
	private Common_Digit_Number_S Number1;
	private Common_Digit_Number_S Number2;
	private Common_Digit_Number_S Number3;
	private Common_Digit_Number_S Number4;
	private GameObject Point1;
	private GameObject Point2;
	private GameObject Point3;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start() {
        // Unity runs Start before the first Update, so these fields are set before any digit
        // method reads them.
        Number1 = GetChild("Number1").GetComponent<Common_Digit_Number_S>();
		Number2 = GetChild("Number2").GetComponent<Common_Digit_Number_S>();
		Number3 = GetChild("Number3").GetComponent<Common_Digit_Number_S>();
		Number4 = GetChild("Number4").GetComponent<Common_Digit_Number_S>();
		Point1 = GetChild("Point1");
		Point2 = GetChild("Point2");
		Point3 = GetChild("Point3");
	}
	
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update() {
        UpdateShowSigned4();
	}
	
    [MethodImpl(MethodImplOptions.NoInlining)]
    GameObject GetChild(string childName) {
		GameObject cObj;
		// Only direct children are searched. The first name match wins, and null is returned if
		// none matches.
		foreach (Transform c in gameObject.transform) {
			cObj = c.gameObject;
			if (c.gameObject.name == childName) {
				return cObj;
			}
		}
		return null;
	}
	
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateShowUnsigned4()
    {
        float  inpVal;
		string valStr;
		int    idx;

        // Values of 10000 or more are clamped to 9999, and values of 0.0001 or less are shown as
        // zero.
        if (Value >= 10000f) {
            inpVal = 9999f;
        }
        else if (Value <= 0.0001) {
			inpVal = 0;
        }
        else {
            inpVal = Value;
        }

		valStr = inpVal.ToString("0.0000");

        // Trailing '0' characters are stripped, then the text is left-padded to five characters.
        // For example, 0.5 gives "0.5000", then "0.5", then "000.5", so Point1 lights and the
        // digits read 0,0,0,5.
        while (valStr[valStr.Length - 1] == 0x30)
        {
            valStr = valStr.Substring(0, valStr.Length - 1);
        }

		// For zero, the text becomes "0." and is padded to "0000.", so the '.' sits at index 4 and
		// no point lights.
		while (valStr.Length < 5) {
			valStr = "0" + valStr;
		}

		idx = valStr.IndexOf('.');

		Point1.SetActive(idx == 3);
		Point2.SetActive(idx == 2);
		Point3.SetActive(idx == 1);

	    valStr = valStr.Substring(0, idx) + valStr.Substring(idx + 1, valStr.Length - idx - 1);

		Number1.Value = valStr[3];
		Number2.Value = valStr[2];
		Number3.Value = valStr[1];
		Number4.Value = valStr[0];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateShowSigned3() {
        bool  neg;
        float inpVal;
        string valStr;
        int    idx;

		neg    = (Value < 0.0f);
        inpVal = Mathf.Abs(Value);

        if (inpVal >= 1000f)
        {
            inpVal = 999f;
        }
        else if (inpVal <= 0.001)
        {
            inpVal = 0f;
        }

		valStr = inpVal.ToString("0.000");

        while (valStr[valStr.Length - 1] == 0x30)
        {
            valStr = valStr.Substring(0, valStr.Length - 1);
        }

        while (valStr.Length < 4)
        {
            valStr = "0" + valStr;
        }

		// A leading '-' or '0' is added, so the sign takes the leftmost digit.
		if (neg == true && valStr != "000") {
		    valStr = "-" + valStr;
		}
		else {
			valStr = "0" + valStr;
		}

		idx    = valStr.IndexOf('.');

		Point1.SetActive(idx == 3);
		Point2.SetActive(idx == 2);
		Point3.SetActive(idx == 1);

	    valStr = valStr.Substring(0, idx) + valStr.Substring(idx + 1, valStr.Length - idx - 1);

		Number1.Value = valStr[3];
		Number2.Value = valStr[2];
		Number3.Value = valStr[1];
		Number4.Value = valStr[0];
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateShowSigned4() {
        string valStr;
		int    idx;

		// Each range picks a decimal count that keeps at least four digits before any extra text.
		// For example, 12.5 becomes "12.500", Point2 lights and Number4..Number1 show 1,2,5,0. A
		// value of -5.25 becomes "-5.250", so Number4 shows '-'.
		if (Value <= -999f) {
			valStr = "-999.99";
        }
        else if (Value <= -100f)
        {
            valStr = Value.ToString("0.0");
        }
        else if (Value <= -10f)
        {
		    valStr = Value.ToString("0.00");
        }
		else if (Value <= -0.01) {
			valStr = Value.ToString("0.000");
        }
		else if (Value < 0.001){
		    valStr = "0.0000";
        }
        else if (Value < 10f) {
			valStr = Value.ToString("0.0000");
        }
        else if (Value < 100f) {
            valStr = Value.ToString("0.000");
        }
        else if (Value < 1000f) {
			valStr = Value.ToString("0.00");
        }
        else if (Value < 9999f) {
            valStr = Value.ToString("0.0");
        }
        else {
			valStr = "000.000";
		}

		idx = valStr.IndexOf('.');

		// If the formatted text has no '.', all points stay off and the first four characters are
		// shown as they are.
		if (idx >= 0) {
		    Point1.SetActive(idx == 3);
		    Point2.SetActive(idx == 2);
		    Point3.SetActive(idx == 1);
		    valStr = valStr.Substring(0, idx) + valStr.Substring(idx + 1, valStr.Length - idx - 1);
        }
        else {
		    Point1.SetActive(false);
		    Point2.SetActive(false);
		    Point3.SetActive(false);
		}

		Number1.Value = valStr[3];
		Number2.Value = valStr[2];
		Number3.Value = valStr[1];
		Number4.Value = valStr[0];
	}

}
