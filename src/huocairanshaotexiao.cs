/*
 * Ignites a burning effect on a stick and passes the flame along a chain of these objects. Start
 * sets the stick's glow to -0.5 and configures the shared Lab3D scene camera, background and scene
 * names. Calling dianhuo starts the ignition: under the parent "huocairanshao1", hc is first moved
 * into place with iTween before fun runs; elsewhere funn runs at once. Both spawn a copy of ef,
 * then fade this object to transparent, and fun1 sets ran when the fade ends. While ran is set,
 * Update raises the glow and moves the effect along world x until the glow reaches 0.5, then
 * ignites h1 and h2.
 */
using UnityEngine;

public class huocairanshaotexiao : MonoBehaviour {

	public huocairanshaotexiao h1, h2;
    public GameObject texiao;
	public GameObject hc;
	public Transform bang, tmp;
	public float speed;
	public Transform ef;
	public bool ran;
	void Start () {
			
		bang.GetComponent<Renderer>().material.SetFloat("_Glow",-0.5f);
		Lab3D.labScene.initCameraPosition1 =new	 Vector3( 0, 0.45f, -0.8f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3( 0, 0.25f, 0f);
		Lab3D.labScene.initfieldOfView1 =  Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1=new Color(80/255f,80/255f,80/255f,1) ;
		Lab3D.currentSceneName="chemistry";
		Lab3D.currentSceneTitleName="chemistry_title";
		Lab3D.currentSceneNotesName="chemistry_notes";
        Lab3D.titleNamePY="chemistry_py";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(),1);

	}
	
	// Update is called once per frame
	void Update () {

		float s ;

		if(ran){
		
			s = Time.deltaTime*speed;
			// Glow rises twelve times as fast as tmp moves, so going from -0.5 to 0.5 takes
			// 1/(12*speed) seconds, about 0.083 s at speed 1.
			float m = bang.GetComponent<Renderer>().material.GetFloat("_Glow")+s*12;
			texiao.SetActive(true);
			tmp.Translate(new Vector3(s,0,0),Space.World);	
			texiao.transform.position =  tmp.position;
			bang.GetComponent<Renderer>().material.SetFloat("_Glow",m);
			// At 0.5 the burn ends: h1 and h2 are ignited, the effect is reset and hidden, and the
			// glow is fixed at 1.
			if(m>=0.5f){
				if(h1){
					h1.dianhuo();
				}
				if(h2){
					h2.dianhuo();
				}
				texiao.transform.localPosition =  new Vector3(0,0,0);
				tmp.localPosition = new Vector3(-0.5f,0,0);
				texiao.SetActive(false);
				ran=false;
				bang.GetComponent<Renderer>().material.SetFloat("_Glow",1);
				}
		}else{
			// While idle, the effect and tmp are held at their start positions, so the next burn
			// starts from there.
			texiao.transform.localPosition =  new Vector3(0,0,0);
			tmp.localPosition = new Vector3(-0.5f,0,0);
			}

	}
	

public void dianhuo(){
		
		// A burn already in progress is not restarted.
		if(ran)return;
		
		if(transform.parent.name=="huocairanshao1"){
			// hc is moved only while it is at or left of x = -0.15; its target x of -0.107 lies
			// right of that, so once hc has arrived, later calls return here.
			if(hc.transform.position.x> -0.15f){
			return;
			}
			hc.SetActive(true);
			iTween.MoveTo(hc,iTween.Hash("position",new Vector3(-0.107f,0.0125f,0f),"time",1,"easeType",iTween.EaseType.linear,"oncomplete","fun","oncompletetarget",gameObject));
			return;
		}
		funn();
		return;
	}
	 void fun(){
        texiao.SetActive(true);
		Instantiate(ef,texiao.transform.position,Quaternion.identity).gameObject.SetActive(true);
       iTween.ColorTo(gameObject,iTween.Hash("color",new Color(0,0,0,0),"time",1,"easeType",iTween.EaseType.linear,"oncomplete","fun1"));
		hc.SetActive(false);
	}
	void funn(){
        texiao.SetActive(true);
		Instantiate(ef,texiao.transform.position,Quaternion.identity).gameObject.SetActive(true);
       iTween.ColorTo(gameObject,iTween.Hash("color",new Color(0,0,0,0),"time",1,"easeType",iTween.EaseType.linear,"oncomplete","fun1"));
	}
	/// <summary>
	/// Runs when the fade to transparent finishes; setting ran makes Update start the burn.
	/// </summary>
	void fun1(){
		ran=true;
		}
}
