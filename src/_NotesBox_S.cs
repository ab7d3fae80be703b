/*
 * Fills a notes panel when it starts: the title comes from Lab3D.languagesDic and the message from
 * _CanvasHomeTongBu_S.notes, both keyed on _CanvasHomeTongBu_S.prefabname. A per-language resource
 * text is then searched for two marked sections, which decide which of toggles t1 to t6 are shown,
 * which are on, and how each is tinted. Every frame, Update resizes the message, scroll content,
 * scroll view, panel and body to fit the message's preferred height, capped at a fifth of the
 * screen height.
 */
using UnityEngine;
using UnityEngine.UI;


public class _NotesBox_S : MonoBehaviour
{
	public GameObject gmeTitle;


	public GameObject gmeMessage;


	public GameObject Content;


	public GameObject ScrView;


	public GameObject gamPanelBody;


	public Toggle t1;


	public Toggle t2;


	public Toggle t3;


	public Toggle t4;


	public Toggle t5;


	public Toggle t6;


	/// <summary>
	/// Holds the loaded resource text, or an empty string when the resource is missing; only Start
	/// reads it.
	/// </summary>
	private string str;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Start(){

		gmeTitle.GetComponent<Text> ().text = Lab3D.languagesDic [_CanvasHomeTongBu_S.prefabname];

		gmeMessage.GetComponent<Text> ().text = _CanvasHomeTongBu_S.notes;

		// A new ExamReportPanelMove component is added each time Start runs on this object.
		this.gameObject.AddComponent<ExamReportPanelMove> ();

		Content.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 0);

		// The path joins fixed pieces, the language string, the prefab name and the language
		// string again. The null check runs before ToString, so a missing resource takes the else
		// branch instead of throwing.
		if (Resources.Load (vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (5030) + Lab3D.languageStr + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (2584) + _CanvasHomeTongBu_S.prefabname + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (5066) + Lab3D.languageStr) != null) {//文件存在

			this.str = Resources.Load (vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (5030) + Lab3D.languageStr + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (2584) + _CanvasHomeTongBu_S.prefabname + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (5066) + Lab3D.languageStr).ToString ();

		} else {
			print (vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (5080) + _CanvasHomeTongBu_S.prefabname + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (5092));

			// An empty string instead of null lets the IndexOf calls below run without a
			// NullReferenceException.
			this.str = "";
		}

		int startIndex = this.str.IndexOf (vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (9152));
		int endIndex = this.str.IndexOf (vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (9180));

		if (startIndex != -1) {
			// The section starts 13 characters past the first marker's index and ends just before
			// the second marker. For example, startIndex 20 and endIndex 40 give characters 33 to
			// 39, a length of 7.
			string text = str.Substring (startIndex + 13, endIndex - startIndex - 13);

			// If the section contains the KX0HrYNeb(5262) string, t1 to t4 are shown but all left
			// off and white. Otherwise each toggle's state comes from one character.
			if (text.IndexOf (vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (5262)) != -1) {
				t1.gameObject.SetActive (true);

				t2.gameObject.SetActive (true);

				t3.gameObject.SetActive (true);

				t4.gameObject.SetActive (true);

				t1.isOn = false;

				t2.isOn = false;

				t3.isOn = false;

				t4.isOn = false;

				HuiFuColor (t1.gameObject);

				HuiFuColor (t2.gameObject);

				HuiFuColor (t3.gameObject);

				HuiFuColor (t4.gameObject);

			} else {
				t1.gameObject.SetActive (true);

				t2.gameObject.SetActive (true);

				t3.gameObject.SetActive (true);

				t4.gameObject.SetActive (true);

				// Characters 0 to 3 map to t1 to t4 in order: '0' turns a toggle off and paints it
				// white, and any other character turns it on and paints it orange. For example,
				// "0110" turns on only t2 and t3.
				if (text [0].Equals ('0')) {
					t1.isOn = false;

					HuiFuColor (t1.gameObject);
				} else {
					t1.isOn = true;

					ChangeToggleColor (t1.gameObject);
				}

				if (text [1].Equals ('0')) {
					t2.isOn = false;

					HuiFuColor (t2.gameObject);
				} else {
					t2.isOn = true;

					ChangeToggleColor (t2.gameObject);
				}

				if (text [2].Equals ('0')) {
					t3.isOn = false;

					HuiFuColor (t3.gameObject);
				} else {
					t3.isOn = true;

					ChangeToggleColor (t3.gameObject);
				}

				if (text [3].Equals ('0')) {
					t4.isOn = false;

					HuiFuColor (t4.gameObject);
				} else {
					t4.isOn = true;

					ChangeToggleColor (t4.gameObject);
				}
			}

		} else {
			t1.gameObject.SetActive (false);

			t2.gameObject.SetActive (false);

			t3.gameObject.SetActive (false);

			t4.gameObject.SetActive (false);

		}

		int index = str.IndexOf (vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (9204));
		int index1 = str.IndexOf (vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (9228));

		// With no second marker, t5 and t6 are hidden and Start returns early, leaving them
		// untouched.
		if (index == -1) {
			t5.gameObject.SetActive (false);

			t6.gameObject.SetActive (false);

			return;
		}

		// Same slicing as the first section, but with an offset of 11. For example, index 50 and
		// index1 70 give characters 61 to 69.
		string mess = str.Substring (index + 11, index1 - index - 11);

		t5.gameObject.SetActive (true);

		t6.gameObject.SetActive (true);

		// t5 and t6 work as a pair, and every branch turns exactly one of them on. A match on the
		// KX0HrYNeb(5262) string or a leading '0' selects t5, and any other first character
		// selects t6.
		if (mess.IndexOf (vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (5262)) != -1) {
			t5.isOn = true;

			t6.isOn = false;

			ChangeToggleColor (t5.gameObject);

			HuiFuColor (t6.gameObject);

		} else if (mess [0].Equals ('0')) {
			t5.isOn = true;

			ChangeToggleColor (t5.gameObject);

			t6.isOn = false;

			HuiFuColor (t6.gameObject);

		} else {
			t5.isOn = false;

			HuiFuColor (t5.gameObject);

			t6.isOn = true;

			ChangeToggleColor (t6.gameObject);

		}

	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Update(){
		// This runs every frame, so the layout keeps up with changes to the message text and to
		// the screen size. For example, a preferred height of 200 gives 104.5.
		float preferredHeight = gmeMessage.GetComponent<Text> ().preferredHeight * 0.5f + 4.5f;

		gmeMessage.GetComponent<RectTransform> ().sizeDelta = new Vector2 (460, preferredHeight);

		Content.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0, preferredHeight+5);

		// With Screen.height at 1080, the cap is 216. A height of 104.5 makes the panel 124.5 and
		// the scroll view 109.5; anything taller is clamped to 216 for the scroll view and 231 for
		// the panel.
		if (preferredHeight < Screen.height / 5f) {


			GetComponent<RectTransform> ().sizeDelta = new Vector2 (250, preferredHeight + 20);



			ScrView.GetComponent<RectTransform> ().sizeDelta = new Vector2 (250, preferredHeight + 5);


		} else {
			ScrView.GetComponent<RectTransform> ().sizeDelta = new Vector2 (250, Screen.height / 5f);


			GetComponent<RectTransform> ().sizeDelta = new Vector2 (250, Screen.height / 5f + 15);

		}
		// The body keeps its own width and copies the scroll view's height as just set above.
		gamPanelBody.GetComponent<RectTransform> ().sizeDelta = new Vector2 (gamPanelBody.GetComponent<RectTransform> ().sizeDelta.x, this.ScrView.GetComponent<RectTransform> ().sizeDelta.y);
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void OnDestroy(){ 
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void ChangeToggleColor(GameObject tg){

		// The Image and the Text are found through separate child-name prefixes, and both get the
		// same opaque orange so the whole toggle reads as selected.
		Lab3D.GetChildGameObjectStartsWith (tg, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (5274)).GetComponent<Image> ().color = new Color (0.9450980f, 0.5607843f, 0.2156863f, 1);


		Lab3D.GetChildGameObjectStartsWith (tg, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (4756)).GetComponent<Text> ().color = new Color (0.9450980f, 0.5607843f, 0.2156863f, 1);
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void HuiFuColor(GameObject tg){

		// Resets both the Image and the Text to opaque white, the look used for toggles that are
		// off.
		Lab3D.GetChildGameObjectStartsWith (tg, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (5274)).GetComponent<Image> ().color = new Color (1, 1, 1, 1);


		Lab3D.GetChildGameObjectStartsWith (tg, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (4756)).GetComponent<Text> ().color = new Color (1, 1, 1, 1);

	}


	/*更新字体函数，暂时用不到*/
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void ChangeFont(){
		GameObject go;
		Font font;
		Material goMaterialFirst;
		Material goMaterialSec;
		GameObject[] rootGameObjects;
		TextMesh[] texts;
		Text[] texts_txt;

		go = GameObject.Find (vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (9248));
		if (go == null) {
			go = Instantiate (Resources.Load (vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (9282)), Vector3.one * 100, Quaternion.identity) as GameObject;
			go.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (9248);
		}
		font = go.GetComponent<TextMesh> ().font;
		goMaterialFirst = go.GetComponent<MeshRenderer> ().materials [0];
		goMaterialSec = go.GetComponent<MeshRenderer> ().materials [1];
		goMaterialSec.SetTexture (vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (9340), goMaterialFirst.GetTexture (vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb (9340)));
		rootGameObjects = UnityEngine.SceneManagement.SceneManager.GetActiveScene ().GetRootGameObjects ();

		for (int i = 0; i < rootGameObjects.Length; i++) {

			texts = rootGameObjects [i].GetComponentsInChildren<TextMesh> (true);
			for (int j = 0; j < texts.Length; j++) {
				texts [j].font = font;
				texts [j].GetComponent<MeshRenderer> ().material = goMaterialSec;
				texts [j].GetComponent<MeshRenderer> ().material.color = texts [j].color;
			}
			texts_txt = rootGameObjects [i].GetComponentsInChildren<Text> (true);
			for (int j = 0; j < texts_txt.Length; j++) {
				texts_txt [j].font = font;
			}
		}
	}
}
