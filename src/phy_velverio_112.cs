/*
 * Runs an interactive water-displacement experiment: a cup is tilted to pour into an overflow cup,
 * which spills into a small bucket once full, while metal or copper hung from a spring scale sinks
 * into the water and moves the scale's needle. Update handles clicks, drags and releases, selects
 * the canvas for the clicked object, snaps dropped objects back into place and runs the pour frame
 * by frame. FixedUpdate derives water levels from how deep the sinking object sits, places the
 * needle, counts down the overflow particles and sets the scale's lower movement limit.
 * OnTriggerEnter starts the pour and flags objects entering the cup. Fields such as maxy,
 * theMaxScale, theXiaoTongStartScale and theLoseWater are recorded when a pour ends and are read
 * later by FixedUpdate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class phy_velverio_112 : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so it refers to the most recently started instance.
	/// </summary>
	public static phy_velverio_112 instance;
	public GameObject gmeShaoBei;//Cup gameObject
	public GameObject gmeDaoShui;//Pouring gameObject
	public GameObject gmeYiShuiBei;//Overflow cup
	public GameObject waterShaoBei;//The water in the cup (main water, adjust the scaling of the water in the cup)
	public GameObject waterShaoBeiDaoShui;//Pouring water
	public GameObject waterYiShuiBei;//Overflow cup water
	public GameObject waterXiaoTong;//Small bucket water
	public GameObject gmeDaoShuiPos;//Position of the pouring object
	/// <summary>
	/// Set by OnTriggerEnter and cleared when the pour ends; while it is true, the three reset
	/// methods return without doing anything.
	/// </summary>
	public bool isPushWater;//Water is being poured into the overflow cup
	public bool isHaveAddWater;//Water has been added to the overflow cup
	/// <summary>
	/// Edge flag: set while the mouse is pressed and consumed on the first released frame, so the
	/// release logic runs once per release.
	/// </summary>
	private bool isFirstFrameUp;
	/// <summary>
	/// Edge flag: set while released and consumed on the first pressed frame, so the press-start
	/// logic runs once per press.
	/// </summary>
	private bool isFirstFrameDown;
	/// <summary>
	/// Writes to this module go straight to the pour particle system; its start lifetime shrinks as
	/// the overflow cup fills.
	/// </summary>
	private ParticleSystem.MainModule ModuleDaoShui;
	public float scaleChangeSpeed;//water depth change speed
	public bool isAddWaterOver;//Adding water to the overflow cup is over
	private Ray ray;
	private RaycastHit hit;

	/// <summary>
	/// Set when a press selects a canvas, so the release that follows does not hide that canvas
	/// again.
	/// </summary>
	private bool isCheck;
	/// <summary>
	/// True while the scale sits 0.03 to 0.059 horizontally from the overflow cup; it picks which
	/// needle-offset rule FixedUpdate applies.
	/// </summary>
	private bool IsNearYiShuiBei;

	/* Spring scale */
	public GameObject gmeTHCLJ;//Spring scale
	/*Needle */
	public GameObject gmeZhiZhen;//Needle
	/* Metal */
	public GameObject gmeMetal;//Metal
	public GameObject gmeMetal2;//metal
	public GameObject gmeXiaoTong;//Small bucket
	public GameObject gmeXiaoTong2;
	public GameObject gmeCu;//Copper
	public GameObject gmeCu2;//Copper
	public GameObject gmeDeleMetal;//Metal
	public GameObject gmeDeleCu;
	public GameObject gmeDeleMetalY;
	public GameObject gmeDeleCuY;
	/// <summary>
	/// Gates the displacement calculation in FixedUpdate; it is cleared when the scale is held more
	/// than 0.059 away from the overflow cup.
	/// </summary>
	public bool  isAddFouce;
	/// <summary>
	/// Load on the scale; the needle drops by force times disScale. It is reset to 0 when an object
	/// is lifted off.
	/// </summary>
	public float force;
	/// <summary>
	/// Upward term that depends on immersion depth; it moves the needle opposite to force.
	/// </summary>
	public float upForce;
	public float DeleY;//remove the difference in position
	public TCControler tcTHCLj;
	private TCControler tcYiShuiBei;
	/// <summary>
	/// Lower Y limit for the scale while it is held in the band beside the overflow cup rim.
	/// </summary>
	public float tcMinUpY;
	/// <summary>
	/// Lower Y limit for the scale when it is directly over the cup opening or away from the cup.
	/// </summary>
	public float tcMinDownY;
	/// <summary>
	/// Overflow water scale recorded when a pour ends; FixedUpdate adds the displaced amount to it.
	/// </summary>
	public float maxy;

	/* Overflow Cup */
	private BoxCollider colliderYiShuiBei1;
	/// <summary>
	/// Both box colliders become triggers while pouring or while the scale is near the rim, so
	/// objects can pass into the cup; they become solid again on a release away from the cup.
	/// </summary>
	private BoxCollider colliderYiShuiBei2;
	/// <summary>
	/// Enabled only while the cup is pressed and held, and disabled on release.
	/// </summary>
	private SphereCollider colliderYiShuiBei3;
	/// <summary>
	/// Highest water level reached so far; a computed level above it counts as new overflow, and
	/// only the excess spills.
	/// </summary>
	public float theMaxScale;//The maximum scaleY in the current experiment
	/// <summary>
	/// Seconds left before the overflow particles stop; 0 means no countdown is running.
	/// </summary>
	private float perSecond;
	/* Small bucket */
	public float theXiaoTongStartScale;
	private shaobeileidandaoshui scriptDaoShui;
	private bool IsReceiveWater;//Small bucket is under the overflow cup spout
	public float theLoseWater;//Water lost from the overflow cup
	public float theWaterXiaoTongForce;//Force reading of the small bucket
	public float disScale;//Needle offset per unit of force
	public bool isMetal;//Metal on scale
	public bool isXiaoTong;//There is a small bucket on the scale
	public bool isCu;//There is copper on the scale
	private float theAddY;//Extra offset of the scale's lower limit
	private bool isFollow;
	/// <summary>
	/// Set on the first frame the cup is held and cleared on release; lateClick tilts the cup only
	/// if it is still set after the delay.
	/// </summary>
	private bool isClickOrState;
	public GameObject gmeInYiShuiBei;
	public GameObject gmeInMetalObj;
	public GameObject gmeInCu;
	public ParticleSystem psWater1;
	public ParticleSystem psWater2;
	/// <summary>
	/// 1 after a metal displacement step, 2 after a copper one.
	/// </summary>
	public float recordGme;
	/* Canvas */
	public GameObject gmeCanvasShaoBei;
	public GameObject gmeCanvasXiaoTong;
	public GameObject gmeCanvasYiShuiBei;
	public GameObject gmeCanvasFollow;//Position followed by the cup canvas
	/// <summary>
	/// The upright and tilted inner-liquid objects are swapped together, so only one of them is
	/// active at a time.
	/// </summary>
	public GameObject gmeShaoBeiNeiDan;
	public GameObject gmeShaoBeiQingXieNeiDan;
	private Image imgBtnShaoBei;
	private Image imgBtnXiaoTong;
	private Image imgBtnYiShuiBei;
	private bool isStateCheckShaoBei;
	private bool isStateCheckXiaoTong;
	private bool isStateCheckYiShuiBie;
	private GraphicRaycaster CanvasShaoBei_GraphicRaycaster;
	private GraphicRaycaster CanvasXiaoTong_GraphicRaycaster;
	private GraphicRaycaster CanvasYiShuiBei_GraphicRaycaster;
	private WorldCanvasRaycast CanvasShaoBei_WorldCanvasRaycast;
	private WorldCanvasRaycast CanvasXiaoTong_WorldCanvasRaycast;
	private WorldCanvasRaycast CanvasYiShuiBei_WorldCanvasRaycast;

	// 新建按钮
	public Text textBtnReset;
	//Multi-language
	public List<Text> listText;
	/// <summary>
	/// Original text of each listText entry, captured once and used as the lookup key.
	/// </summary>
	List<string> listTextKey;
	public GameObject gmeNeiDan;

	public Transform yeMianPos;
	private float scaleValue; //Height of the water in the cup

	/// <summary>
	/// Set and cleared by the trigger callbacks; they decide which object raises the inner liquid
	/// level of the cup.
	/// </summary>
	private bool isCuInShaoBei;
	private bool isMetalInShaoBei;
	// Start is called before the first frame update
	void Start()
	{
		// Set the scene
		Lab3D.labScene.initCameraPosition1 = new Vector3(-0, 0.45f, -0.80f);
		// Camera placement and scene identifiers are written to the shared Lab3D state before the
		// camera is initialised with them.
		Lab3D.labScene.initLookAtPosition1 = new Vector3(-0, 0.35f, 0);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1 = new Color(20 / 255f, 20 / 255f, 20 / 255f, 255 / 255f);
		Lab3D.currentSceneName = "phy_velverio_112";
		Lab3D.currentSceneTitleName = "phy_velverio_112";
		Lab3D.currentSceneNotesName = "phy_velverio_112";
		Lab3D.titleNamePY = "phy_velverio_112";
		Lab3D.labScene.iniTCamrea(GameObject.Find("Camera").GetComponent<Camera>(), 1);

		// The button images are found by child name; their box colliders are switched off.
		imgBtnShaoBei = gmeCanvasShaoBei.transform.Find("ImgBtn").GetComponent<Image>();
		imgBtnXiaoTong = gmeCanvasXiaoTong.transform.Find("ImgBtn").GetComponent<Image>();
		imgBtnYiShuiBei = gmeCanvasYiShuiBei.transform.Find("ImgBtn").GetComponent<Image>();
		imgBtnShaoBei.transform.GetComponent<BoxCollider>().enabled = false;
		imgBtnXiaoTong.transform.GetComponent<BoxCollider>().enabled = false;
		imgBtnYiShuiBei.transform.GetComponent<BoxCollider>().enabled = false;

		// Reference values used throughout: 0.55 is the full overflow-cup scale, and the two
		// limits are the scale's lower Y bounds.
		instance = this;
		theMaxScale = 0.55f;
		tcMinDownY = 0.195f;
		tcMinUpY = 0.335f;

		tcYiShuiBei = gmeYiShuiBei.GetComponent<TCControler>();
		tcTHCLj = gmeTHCLJ.GetComponent<TCControler>();

		colliderYiShuiBei1 = gmeYiShuiBei.GetComponent<BoxCollider>();
		colliderYiShuiBei2 = gmeYiShuiBei.transform.GetChild(0).GetComponent<BoxCollider>();
		colliderYiShuiBei3 = gmeYiShuiBei.GetComponent<SphereCollider>();

		scriptDaoShui = waterShaoBeiDaoShui.GetComponent<shaobeileidandaoshui>();
		// Looks up the child named "paly" of the pour object; a missing child throws here.
		ModuleDaoShui = gmeDaoShui.transform.Find("paly").GetComponent<ParticleSystem>().main;
		// Example: a force of 1 drops the needle by 0.00569 local units.
		disScale = 0.00569f;
		scaleChangeSpeed = 0.1f;

		CanvasShaoBei_GraphicRaycaster = gmeCanvasShaoBei.GetComponent<GraphicRaycaster>();
		CanvasXiaoTong_GraphicRaycaster = gmeCanvasXiaoTong.GetComponent<GraphicRaycaster>();
		CanvasYiShuiBei_GraphicRaycaster = gmeCanvasYiShuiBei.GetComponent<GraphicRaycaster>();
		CanvasShaoBei_WorldCanvasRaycast = gmeCanvasShaoBei.GetComponent<WorldCanvasRaycast>();
		CanvasXiaoTong_WorldCanvasRaycast = gmeCanvasXiaoTong.GetComponent<WorldCanvasRaycast>();
		CanvasYiShuiBei_WorldCanvasRaycast = gmeCanvasYiShuiBei.GetComponent<WorldCanvasRaycast>();

		// The overflow cup starts with no visible water.
		waterYiShuiBei.transform.localScale = Vector3.zero;
		// The starting cup water height is read from the inner liquid's current scale.
		scaleValue = gmeNeiDan.transform.localScale.y;

		//Multi-language
		ChangeLanguage();
	}

	// Update is called once per frame
	void Update()
	{
		//In VR the world canvases receive the rays, otherwise the graphic raycasters
		if (CameraMain_S.IsChange && CameraMain_S.IsVR)
		{
			CanvasShaoBei_GraphicRaycaster.enabled = false;
			CanvasXiaoTong_GraphicRaycaster.enabled = false;
			CanvasYiShuiBei_GraphicRaycaster.enabled = false;
			CanvasShaoBei_WorldCanvasRaycast.enabled = true;
			CanvasXiaoTong_WorldCanvasRaycast.enabled = true;
			CanvasYiShuiBei_WorldCanvasRaycast.enabled = true;
		}
		else
		{
			CanvasShaoBei_GraphicRaycaster.enabled = true;
			CanvasXiaoTong_GraphicRaycaster.enabled = true;
			CanvasYiShuiBei_GraphicRaycaster.enabled = true;
			CanvasShaoBei_WorldCanvasRaycast.enabled = false;
			CanvasXiaoTong_WorldCanvasRaycast.enabled = false;
			CanvasYiShuiBei_WorldCanvasRaycast.enabled = false;
		}

		//Show the canvas of the clicked object
		if (Input.GetMouseButtonDown(0))
		{
			// The hit is matched by collider name, so any collider that shares one of these names
			// also opens its canvas.
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				// Only one canvas is left active, and isCheck keeps it open through the release
				// that follows.
				if (hit.collider.name == gmeShaoBei.name)
				{
					gmeCanvasShaoBei.SetActive(true);
					gmeCanvasXiaoTong.SetActive(false);
					gmeCanvasYiShuiBei.SetActive(false);
					isCheck = true;
				}
				if (hit.collider.name == gmeXiaoTong.name)
				{
					gmeCanvasShaoBei.SetActive(false);
					gmeCanvasXiaoTong.SetActive(true);
					gmeCanvasYiShuiBei.SetActive(false);
					isCheck = true;
				}
				if (hit.collider.name == gmeYiShuiBei.name)
				{
					gmeCanvasShaoBei.SetActive(false);
					gmeCanvasXiaoTong.SetActive(false);
					gmeCanvasYiShuiBei.SetActive(true);
					isCheck = true;
				}
			}
		}

		//Released
		if (Lab3D.mouseState == 0)
		{
			// Runs once on the first released frame: it clears the pointer's use object and drops
			// everything that was held.
			isFirstFrameDown = true;
			if (isFirstFrameUp)
			{
				isFirstFrameUp = false;
				isClickOrState = false;
				ShowLine.UseObj = null;
				gmeTHCLJ.layer = 0;
				colliderYiShuiBei3.enabled = false;

				if (isCheck)
				{
					isCheck = false;
				}
				else
				{
					gmeCanvasShaoBei.SetActive(false);
					gmeCanvasXiaoTong.SetActive(false);
					gmeCanvasYiShuiBei.SetActive(false);
				}

				// Away from the overflow cup and not pouring, so its colliders become solid again.
				if (Mathf.Abs(gmeTHCLJ.transform.position.x - gmeYiShuiBei.transform.position.x) > 0.059 && !isPushWater)
				{
					colliderYiShuiBei1.isTrigger = false;
					colliderYiShuiBei2.isTrigger = false;
				}

				// An object still on layer 8 at release is snapped to a fixed resting place; the
				// cup goes back upright to (0.22, 0.17, 0).
				if (gmeShaoBei.layer == 8)
				{
					gmeShaoBei.transform.GetChild(0).localEulerAngles = Vector3.zero;
					gmeShaoBei.transform.position = new Vector3(0.22f, 0.17f, 0);
					gmeShaoBei.layer = 0;
					gmeShaoBeiNeiDan.SetActive(true);
					gmeShaoBeiQingXieNeiDan.SetActive(false);
				}

				if (gmeMetal.layer == 8)
				{
					// Only the height changes; the object keeps its x.
					gmeMetal.transform.position = new Vector3(gmeMetal.transform.position.x, 0.0106f, 0);
				}

				if (gmeXiaoTong.layer == 8)
				{
					gmeXiaoTong.transform.position = new Vector3(gmeXiaoTong.transform.position.x, 0, 0);
					// A bucket dropped in the receiving band snaps to 0.07 right of the overflow
					// cup, under the spout.
					if (IsReceiveWater)
					{
						gmeXiaoTong.transform.position = new Vector3(gmeYiShuiBei.transform.position.x + 0.07f, gmeXiaoTong.transform.position.y, gmeXiaoTong.transform.position.z);
					}
				}

				if (gmeCu.layer == 8)
				{
					gmeCu.transform.position = new Vector3(gmeCu.transform.position.x, 0.015f, 0);
				}

				if (gmeYiShuiBei.layer == 8)
				{
					gmeYiShuiBei.transform.position = new Vector3(gmeYiShuiBei.transform.position.x, 0, gmeYiShuiBei.transform.position.z);
				}

				// Objects riding on the scale are unparented on release, and Lab3D is told to
				// refresh its control state.
				if (isMetal && gmeMetal.transform.parent != null)
				{
					gmeMetal.transform.SetParent(null);
					Lab3D.UpdatePlayerAndPlayerControl();
				}

				if (isXiaoTong && gmeXiaoTong.transform.parent != null)
				{
					gmeXiaoTong.transform.SetParent(null);
					Lab3D.UpdatePlayerAndPlayerControl();
				}

				if (isCu && gmeCu.transform.parent != null)
				{
					gmeCu.transform.SetParent(null);
					Lab3D.UpdatePlayerAndPlayerControl();
				}
			}
		}

		//Pouring is finished by dragging the pouring object
		if (Lab3D.mouseState == 1 && gmeDaoShui.layer == 8 && gmeDaoShui.activeSelf)
		{
			if (psWater1.isPlaying)
			{
				waterYiShuiBei.transform.localScale = new Vector3(1, 0.55f, 1);
			}
			isHaveAddWater = true;
			isPushWater = false;
			theMaxScale = 0.55f;
			maxy = waterYiShuiBei.transform.localScale.y;
			theXiaoTongStartScale = waterXiaoTong.transform.localScale.y;
			theWaterXiaoTongForce = waterXiaoTong.transform.parent.GetComponent<MeasureGmeCtrl>().force;
			// Frees the overflow cup to move again after OnTriggerEnter pinned its limits to one
			// point.
			tcYiShuiBei.min = new Vector3(-1, 0, 0);
			tcYiShuiBei.max = new Vector3(1, 1, 0);
			tcYiShuiBei.Refresh();
			gmeShaoBei.transform.position = new Vector3(0.22f, 0.17f, 0);
			gmeShaoBei.transform.GetChild(0).localEulerAngles = new Vector3(0, 0, 0);
			gmeDaoShui.layer = 0;
			gmeDaoShui.SetActive(false);
			gmeShaoBeiNeiDan.SetActive(true);
			gmeShaoBeiQingXieNeiDan.SetActive(false);
			scaleValue = gmeNeiDan.transform.localScale.y;
		}

		//Pouring is finished when the cup is empty or the pouring water is over
		if (isPushWater)
		{
			// The pour ends when the cup's water scale drops below zero before any water was
			// added, or when the pour script reports that it has finished.
			if ((waterShaoBei.transform.localScale.y < 0 && !isHaveAddWater) || scriptDaoShui.isWaterOver)
			{
				isPushWater = false;
				isHaveAddWater = true;
				isAddWaterOver = true;
				// The overflow cup is full, so 0.55 becomes the baseline maxy.
				waterYiShuiBei.transform.localScale = new Vector3(1, 0.55f, 1);
				waterShaoBei.transform.localScale = Vector3.zero;
				scaleValue = 0;
				theXiaoTongStartScale = waterXiaoTong.transform.localScale.y;
				maxy = 0.55f;
				theWaterXiaoTongForce = waterXiaoTong.transform.parent.GetComponent<MeasureGmeCtrl>().force;
				tcYiShuiBei.min = new Vector3(-1, 0, 0);
				tcYiShuiBei.max = new Vector3(1, 1, 0);
				tcYiShuiBei.Refresh();
				gmeShaoBei.transform.position = new Vector3(0.22f, 0.17f, 0);
				gmeShaoBei.transform.GetChild(0).localEulerAngles = new Vector3(0, 0, 0);
				gmeDaoShui.layer = 0;
				gmeDaoShui.SetActive(false);
				gmeShaoBeiNeiDan.SetActive(true);
				gmeShaoBeiQingXieNeiDan.SetActive(false);
			}
		}

		//Pouring water into the overflow cup
		if (isPushWater)
		{
			// Example with scaleChangeSpeed 0.1: the overflow water rises 0.1 per second, reaching
			// 0.55 after about 5.5 s, while the cup level drops one-twentieth as fast, about
			// 0.0275 over that time.
			waterYiShuiBei.transform.localScale += new Vector3(0, Time.deltaTime * scaleChangeSpeed, 0);
			scaleValue -= Time.deltaTime * scaleChangeSpeed / 20;
			waterShaoBei.transform.localScale = new Vector3(0.045f, scaleValue, 0.045f);
			// At a level of 0.55 the lifetime is 0.1 − 0.055 = 0.045 s, so the stream shortens as
			// the cup fills.
			ModuleDaoShui.startLifetime = 0.1f - waterYiShuiBei.transform.localScale.y / 10;

			//The overflow cup is full, the water overflows
			if (waterYiShuiBei.transform.localScale.y >= 0.55f)
			{
				psWater1.Play();
				psWater2.Play();
				perSecond = 0.1f;
				waterYiShuiBei.transform.localScale -= new Vector3(0, Time.deltaTime * scaleChangeSpeed, 0);

				if (IsReceiveWater)
				{
					// Seeds x and z at 1 so that only y grows from an empty bucket.
					if (waterXiaoTong.transform.localScale == Vector3.zero)
					{
						waterXiaoTong.transform.localScale = new Vector3(1, 0, 1);
					}

					// The bucket fills at one-third of the pour rate and is capped at 0.27. Its
					// force is 1 + 20·y, so an empty bucket reads 1 and a full one reads 6.4.
					if (waterXiaoTong.transform.localScale.y + Time.deltaTime * scaleChangeSpeed / 3 < 0.27)
					{
						waterXiaoTong.transform.localScale += new Vector3(0, Time.deltaTime * scaleChangeSpeed / 3, 0);
						waterXiaoTong.transform.parent.GetComponent<MeasureGmeCtrl>().force = 1 + waterXiaoTong.transform.localScale.y * 20;
					}
					else
					{
						waterXiaoTong.transform.localScale = new Vector3(1, 0.27f, 1);
						waterXiaoTong.transform.parent.GetComponent<MeasureGmeCtrl>().force = 1 + waterXiaoTong.transform.localScale.y * 20;
					}

					// The child of the first particle system is hidden while the bucket catches
					// the spill and shown when the spill misses it.
					psWater1.transform.GetChild(0).gameObject.SetActive(false);
				}
				else
				{
					psWater1.transform.GetChild(0).gameObject.SetActive(true);
				}
			}
		}

		// A held cup is fully frozen. Otherwise every constraint bit except FreezePositionX is
		// set, so the cup can move only along x.
		if (Lab3D.mouseState == 1 && gmeShaoBei.layer == 8)
		{
			gmeShaoBei.transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		}
		else
		{
			gmeShaoBei.transform.GetComponent<Rigidbody>().constraints = ~RigidbodyConstraints.FreezePositionX;
		}

		//Pressed
		if (Lab3D.mouseState == 1)
		{
			isFirstFrameUp = true;

			if (gmeShaoBei.layer == 8)
			{
				// On the first frame the cup is held, lateClick is started to decide whether this
				// is a hold (tilt) or a short click.
				if (isFirstFrameDown)
				{
					isClickOrState = true;
					StartCoroutine(lateClick());
				}
				colliderYiShuiBei3.enabled = true;
			}

			// Same canvas selection as the mouse raycast, but driven by ShowLine.ShotObj, once per
			// press.
			if (isFirstFrameDown)
			{
				isFirstFrameDown = false;
				if (ShowLine.ShotObj != null)
				{
					if (ShowLine.ShotObj.name == gmeShaoBei.name)
					{
						gmeCanvasShaoBei.SetActive(true);
						gmeCanvasXiaoTong.SetActive(false);
						gmeCanvasYiShuiBei.SetActive(false);
						isCheck = true;
					}
					if (ShowLine.ShotObj.name == gmeXiaoTong.name)
					{
						gmeCanvasShaoBei.SetActive(false);
						gmeCanvasXiaoTong.SetActive(true);
						gmeCanvasYiShuiBei.SetActive(false);
						isCheck = true;
					}
					if (ShowLine.ShotObj.name == gmeYiShuiBei.name)
					{
						gmeCanvasShaoBei.SetActive(false);
						gmeCanvasXiaoTong.SetActive(false);
						gmeCanvasYiShuiBei.SetActive(true);
						isCheck = true;
					}
				}
			}

			//Objects on the scale move with the scale
			if (gmeTHCLJ.layer == 8)
			{
				if (isMetal && gmeMetal.transform.parent == null)
				{
					gmeMetal.transform.parent = gmeMetal2.transform.parent;
					gmeMetal.transform.localPosition = gmeMetal2.transform.localPosition;
				}

				if (isXiaoTong && gmeXiaoTong.transform.parent == null)
				{
					gmeXiaoTong.transform.parent = gmeXiaoTong2.transform.parent;
					gmeXiaoTong.transform.localPosition = gmeXiaoTong2.transform.localPosition;
				}

				if (isCu && gmeCu.transform.parent == null)
				{
					gmeCu.transform.parent = gmeCu2.transform.parent;
					gmeCu.transform.localPosition = gmeCu2.transform.localPosition;
				}
			}

			// A bucket that is not held and not on the scale stays under the spout while it is in
			// the receiving band.
			if (gmeXiaoTong.layer == 0 && IsReceiveWater && !isXiaoTong)
			{
				gmeXiaoTong.transform.position = new Vector3(gmeYiShuiBei.transform.position.x + 0.07f, gmeXiaoTong.transform.position.y, gmeXiaoTong.transform.position.z);
			}
		}

		//Taking an object off the scale
		if (gmeMetal.layer == 8 && isMetal)
		{
			isMetal = false;
			force = 0;
			tcMinDownY = 0.195f;
			tcMinUpY = 0.335f;
			tcTHCLj.Refresh();
			gmeMetal.GetComponent<MeasureGmeCtrl>().currCollider.isTrigger = false;
		}

		if (gmeXiaoTong.layer == 8 && isXiaoTong)
		{
			isXiaoTong = false;
			force = 0;
			tcMinDownY = 0.195f;
			tcMinUpY = 0.35f;
			tcTHCLj.Refresh();
			gmeXiaoTong.GetComponent<MeasureGmeCtrl>().currCollider.isTrigger = false;
		}

		if (gmeCu.layer == 8 && isCu)
		{
			isCu = false;
			force = 0;
			tcMinDownY = 0.195f;
			tcMinUpY = 0.335f;
			tcTHCLj.Refresh();
			gmeCu.GetComponent<MeasureGmeCtrl>().currCollider.isTrigger = false;
		}

		//The small bucket receives water when it is under the overflow cup spout
		if (gmeXiaoTong.layer == 8)
		{
			if (gmeXiaoTong.transform.position.x - gmeYiShuiBei.transform.position.x <= 0.1f && gmeXiaoTong.transform.position.x - gmeYiShuiBei.transform.position.x >= 0.016f)
			{
				IsReceiveWater = true;
			}
			else
			{
				IsReceiveWater = false;
			}
		}
	}

	public void FixedUpdate()
	{
		//Water overflows while an object sinks into the overflow cup
		if (isHaveAddWater && isAddFouce)
		{
			if (isMetal)
			{
				recordGme = 1;
				// Depth below the reference point is clamped to 0..0.02 and mapped to at most
				// +0.05 of level. Example: a depth of 0.01 gives maxy + 0.025 and upForce 0.5.
				float metalScale = maxy + Mathf.Clamp(gmeInYiShuiBei.transform.position.y - gmeInMetalObj.transform.position.y, 0, 0.02f) / 0.02f * 0.05f;
				upForce = Mathf.Clamp(gmeInYiShuiBei.transform.position.y - gmeInMetalObj.transform.position.y, 0, 0.02f) * 50;
				// Only a rise above the previous maximum spills. The excess goes to the bucket if
				// it is in place; otherwise it is added to theLoseWater.
				if (theMaxScale < metalScale)
				{
					float metalAdd = metalScale - theMaxScale;
					theMaxScale = metalScale;
					psWater1.Play();
					psWater2.Play();
					perSecond = 0.5f;
					psWater1.transform.GetChild(0).gameObject.SetActive(false);
					if (IsReceiveWater)
					{
						if (waterXiaoTong.transform.localScale.y < 0.27f)
						{
							waterXiaoTong.transform.localScale = new Vector3(1, waterXiaoTong.transform.localScale.y + metalAdd, 1);
							waterXiaoTong.transform.parent.GetComponent<MeasureGmeCtrl>().force = 1 + waterXiaoTong.transform.localScale.y * 20;
						}
						else
						{
							waterXiaoTong.transform.localScale = new Vector3(1, 0.27f, 1);
							waterXiaoTong.transform.parent.GetComponent<MeasureGmeCtrl>().force = 1 + waterXiaoTong.transform.localScale.y * 20;
							theXiaoTongStartScale = 0.27f;
						}
					}
					else
					{
						theLoseWater += metalAdd;
					}
				}
				// Visible level is the computed level minus the water that left. Example: maxy
				// 0.55 and metalScale 0.575 give a 0.025 spill into the bucket, so the level stays
				// at 0.55.
				waterYiShuiBei.transform.localScale = new Vector3(1, metalScale - (waterXiaoTong.transform.localScale.y - theXiaoTongStartScale) - theLoseWater, 1);
			}

			if (isCu)
			{
				recordGme = 2;
				// Copper depth is clamped to 0..0.028 and mapped to at most +0.1 of level, with
				// upForce up to 2. Example: a depth of 0.014 gives +0.05 and upForce 1.
				float cuScale = maxy + Mathf.Clamp(gmeInYiShuiBei.transform.position.y - gmeInCu.transform.position.y, 0, 0.028f) / 0.014f * 0.05f;
				upForce = Mathf.Clamp(gmeInYiShuiBei.transform.position.y - gmeInCu.transform.position.y, 0, 0.028f) / 0.014f;
				if (theMaxScale < cuScale)
				{
					float cuAdd = cuScale - theMaxScale;
					theMaxScale = cuScale;
					psWater1.Play();
					psWater2.Play();
					perSecond = 0.5f;
					psWater1.transform.GetChild(0).gameObject.SetActive(false);
					if (IsReceiveWater)
					{
						if (waterXiaoTong.transform.localScale.y < 0.27f)
						{
							waterXiaoTong.transform.localScale = new Vector3(1, waterXiaoTong.transform.localScale.y + cuAdd, 1);
							waterXiaoTong.transform.parent.GetComponent<MeasureGmeCtrl>().force = 1 + waterXiaoTong.transform.localScale.y * 20;
						}
						else
						{
							waterXiaoTong.transform.localScale = new Vector3(1, 0.27f, 1);
							waterXiaoTong.transform.parent.GetComponent<MeasureGmeCtrl>().force = 1 + waterXiaoTong.transform.localScale.y * 20;
							theXiaoTongStartScale = 0.27f;
						}
					}
					else
					{
						theLoseWater += cuAdd;
					}
				}
				waterYiShuiBei.transform.localScale = new Vector3(1, cuScale - (waterXiaoTong.transform.localScale.y - theXiaoTongStartScale) - theLoseWater, 1);
			}
		}

		//Water level in the cup rises while an object sinks into it
		if (isCuInShaoBei)
		{
			float cuNeiDanScale = scaleValue + Mathf.Clamp(yeMianPos.position.y - gmeInCu.transform.position.y, 0, 0.028f) / 0.056f * 0.005f;
			upForce = Mathf.Clamp(yeMianPos.position.y - gmeInCu.transform.position.y, 0, 0.02f) * 50;
			gmeNeiDan.transform.localScale = new Vector3(0.045f, cuNeiDanScale, 0.045f);
		}
		else if (isMetalInShaoBei)
		{
			float metalNeiDanScale = scaleValue + Mathf.Clamp(yeMianPos.position.y - gmeInMetalObj.transform.position.y, 0, 0.02f) / 0.04f * 0.005f;
			upForce = Mathf.Clamp(yeMianPos.position.y - gmeInMetalObj.transform.position.y, 0, 0.02f) * 50;
			gmeNeiDan.transform.localScale = new Vector3(0.045f, metalNeiDanScale, 0.045f);
		}
		else
		{
			gmeNeiDan.transform.localScale = new Vector3(0.045f, scaleValue, 0.045f);
		}

		//Offset of the needle when the object rests on the bottom
		if (isMetal)
		{
			if (IsNearYiShuiBei)
			{
				if (gmeDeleMetalY.transform.position.y - 0.145f <= 0)
				{
					DeleY = 0.145f - gmeDeleMetalY.transform.position.y;
				}
				else
				{
					DeleY = 0;
				}
			}
			else
			{
				if (gmeDeleMetal.transform.position.y <= 0.014f)
				{
					DeleY = 0.014f - gmeDeleMetalY.transform.position.y;
				}
				else
				{
					DeleY = 0;
				}
			}
		}

		// Runs after the metal block, so copper's offset wins if both flags are set.
		if (isCu)
		{
			if (IsNearYiShuiBei)
			{
				if (gmeDeleCuY.transform.position.y - 0.145f <= 0)
				{
					DeleY = 0.145f - gmeDeleCuY.transform.position.y;
				}
				else
				{
					DeleY = 0;
				}
			}
			else
			{
				if (gmeDeleCu.transform.position.y <= 0.01f)
				{
					DeleY = 0.006f - gmeDeleCuY.transform.position.y;
				}
				else
				{
					DeleY = 0;
				}
			}
		}

		if (!isCu && !isMetal)
		{
			DeleY = 0;
		}

		// Example: force 2 and upForce 0.5 give (0.5 − 2)·0.00569 = −0.008535, plus DeleY.
		gmeZhiZhen.transform.localPosition = new Vector3(gmeZhiZhen.transform.localPosition.x, -force * disScale + upForce * disScale + DeleY, gmeZhiZhen.transform.localPosition.z);
		gmeCanvasShaoBei.transform.position = gmeCanvasFollow.transform.position;

		//Stop the overflow after a while
		if (perSecond != 0)
		{
			perSecond -= Time.deltaTime;
			if (perSecond <= 0)
			{
				psWater1.Stop();
				psWater2.Stop();
				perSecond = 0;
			}
		}

		// Objects on the scale are pinned to their matching "2" positions every physics step.
		if (isMetal)
		{
			gmeMetal.transform.position = gmeMetal2.transform.position;
		}
		if (isXiaoTong)
		{
			gmeXiaoTong.transform.position = gmeXiaoTong2.transform.position;
		}
		if (isCu)
		{
			gmeCu.transform.position = gmeCu2.transform.position;
		}

		//Lower limit of the scale near the overflow cup
		if (Lab3D.mouseState == 1 && gmeTHCLJ.layer == 8)
		{
			if (isXiaoTong)
			{
				theAddY = 0.01f;
			}
			else
			{
				theAddY = 0;
			}

			if (Mathf.Abs(gmeTHCLJ.transform.position.x - gmeYiShuiBei.transform.position.x) <= 0.059)
			{
				// Within 0.03 the scale is over the opening and may drop to the lower limit.
				// Between 0.03 and 0.059 it is beside the rim: it is held at 0.335, and the cup
				// colliders turn into triggers.
				if (Mathf.Abs(gmeTHCLJ.transform.position.x - gmeYiShuiBei.transform.position.x) <= 0.03)
				{
					tcTHCLj.min = new Vector3(tcTHCLj.min.x, tcMinDownY + theAddY, 0);
					IsNearYiShuiBei = false;
				}
				else
				{
					tcTHCLj.min = new Vector3(tcTHCLj.min.x, tcMinUpY, 0);
					colliderYiShuiBei1.isTrigger = true;
					colliderYiShuiBei2.isTrigger = true;
					IsNearYiShuiBei = true;
				}
				tcTHCLj.Refresh();
			}
			else
			{
				tcTHCLj.min = new Vector3(tcTHCLj.min.x, tcMinDownY + theAddY, 0);
				tcTHCLj.Refresh();
				isAddFouce = false;
				IsNearYiShuiBei = false;
			}
		}
	}

	/// <summary>
	/// Stops both overflow particle systems after the given number of seconds.
	/// </summary>
	IEnumerator lateTime(float time)
	{
		yield return new WaitForSeconds(time);

		psWater1.Stop();
		psWater2.Stop();
	}

	/// <summary>
	/// Waits 0.16 s in VR or 0.1 s otherwise. If the cup is still held, it is tilted to 300° around
	/// z and the tilted inner liquid is shown; a click released sooner does not tilt the cup.
	/// </summary>
	IEnumerator lateClick()
	{
		if (CameraMain_S.IsChange && CameraMain_S.IsVR)
		{
			yield return new WaitForSeconds(0.16f);
		}
		else
		{
			yield return new WaitForSeconds(0.1f);
		}

		if (isClickOrState)
		{
			gmeShaoBei.transform.GetChild(0).localEulerAngles = new Vector3(0, 0, 300);
			gmeShaoBeiNeiDan.SetActive(false);
			gmeShaoBeiQingXieNeiDan.SetActive(true);
		}
	}

	/// <summary>
	/// The collider named "01ShaoBai" starts a pour. If the last pour has already ended, the cup is
	/// returned to its home instead. If the overflow cup is being held, the trigger is ignored.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		if (other.transform.name == "01ShaoBai")
		{
			if (isAddWaterOver)
			{
				ShowLine.UseObj = null;
				gmeShaoBei.transform.position = new Vector3(0.22f, 0.17f, 0);
				gmeShaoBei.transform.GetChild(0).localEulerAngles = new Vector3(0, 0, 0);
				gmeShaoBei.layer = 0;
				ShowLine.IsResUse = true;
				gmeShaoBeiNeiDan.SetActive(true);
				gmeShaoBeiQingXieNeiDan.SetActive(false);
				return;
			}

			if (gmeYiShuiBei.layer == 8)
			{
				return;
			}

			isPushWater = true;
			ShowLine.IsResUse = true;
			gmeShaoBei.layer = 0;
			theLoseWater = 0;
			gmeDaoShui.SetActive(true);
			gmeDaoShui.layer = 0;
			colliderYiShuiBei1.isTrigger = true;
			colliderYiShuiBei2.isTrigger = true;
			// The cup is moved to x = 10 and replaced by the pour object at gmeDaoShuiPos.
			gmeShaoBei.transform.position = new Vector3(10, 0, 0);
			gmeDaoShui.transform.position = gmeDaoShuiPos.transform.position;
			waterYiShuiBei.transform.localScale = new Vector3(1, waterYiShuiBei.transform.localScale.y, 1);
			Lab3D.UpdatePlayerAndPlayerControl();
			gmeYiShuiBei.transform.position = new Vector3(gmeYiShuiBei.transform.position.x, 0, gmeYiShuiBei.transform.position.z);
			// Setting min and max to the same position pins the overflow cup during the pour; the
			// end-of-pour code unpins it.
			tcYiShuiBei.min = gmeYiShuiBei.transform.position;
			tcYiShuiBei.max = gmeYiShuiBei.transform.position;
			tcYiShuiBei.Refresh();
		}

		// Collider names are matched exactly; each name sets one of the two in-cup flags used by
		// FixedUpdate.
		if (other.transform.name == "04YiShuiBei")
		{
			isCuInShaoBei = true;
		}

		if (other.transform.name == "0Mo")
		{
			isMetalInShaoBei = true;
		}
	}

	/// <summary>
	/// Clears the same flags that OnTriggerEnter set, using the same names.
	/// </summary>
	public void OnTriggerExit(Collider other)
	{
		if (other.name == "0Mo")
		{
			isMetalInShaoBei = false;
		}

		if (other.name == "04YiShuiBei")
		{
			isCuInShaoBei = false;
		}
	}

	/// <summary>
	/// Refills the cup to 0.045 and resets the pour script, which allows another pour. It does
	/// nothing while pouring.
	/// </summary>
	public void RecoverShaoBei()
	{
		if (isPushWater)
		{
			return;
		}

		isAddWaterOver = false;
		gmeShaoBei.layer = 0;
		waterShaoBei.transform.localScale = Vector3.one * 0.045f;
		scaleValue = 0.045f;
		waterShaoBeiDaoShui.GetComponent<shaobeileidandaoshui>().ResetState();
		gmeShaoBei.transform.GetChild(0).localEulerAngles = Vector3.zero;
		gmeCanvasShaoBei.SetActive(false);
	}

	/// <summary>
	/// Empties the bucket and resets its force to 1. If displacement had pushed theMaxScale above
	/// 0.55, the bucket's water is first subtracted from maxy. A bucket hanging on the scale passes
	/// its new force to the scale.
	/// </summary>
	public void ClearXiaoTong()
	{
		if (isPushWater)
		{
			return;
		}

		if (theMaxScale != 0.55f)
		{
			maxy -= waterXiaoTong.transform.localScale.y;
		}
		theMaxScale = 0.55f;
		theXiaoTongStartScale = 0;
		waterXiaoTong.transform.localScale = Vector3.zero;
		gmeXiaoTong.GetComponent<MeasureGmeCtrl>().force = 1;
		gmeCanvasXiaoTong.SetActive(false);
		if (isXiaoTong)
		{
			force = gmeXiaoTong.GetComponent<MeasureGmeCtrl>().force;
		}
	}

	/// <summary>
	/// Clearing isHaveAddWater stops FixedUpdate from computing overflow-cup displacement until the
	/// cup is filled again.
	/// </summary>
	public void ClearYiShuiBei()
	{
		if (isPushWater)
		{
			return;
		}
		isHaveAddWater = false;
		waterYiShuiBei.transform.localScale = Vector3.zero;
		gmeCanvasYiShuiBei.SetActive(false);
	}

	/// <summary>
	/// Records the pressed panel control in Lab3D; MouseUp clears only isPanelControlDown.
	/// </summary>
	public void MouseDown(GameObject gme)
	{
		Lab3D.gmePanelControlDown = gme;
		Lab3D.isPanelControlDown = true;
		Lab3D.isMouseCtrlButton = true;
	}

	public void MouseUp()
	{
		Lab3D.isPanelControlDown = false;

	}

	/// <summary>
	/// Restart the experiment
	/// </summary>
	public void ResetScene()
	{
		//Restart current Scene
		UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}

	//Multi-language
	public void ChangeLanguage()
	{
		//Multi-language
		Lab3D.LoadLanguages(Lab3D.currentSceneName);

		// 新建
		textBtnReset.text = Lab3D.languagesDic["新 建"];

		// Keys are captured on the first call, before any text is replaced. listText must not grow
		// afterwards, or listTextKey[i] goes out of range.
		if (listTextKey == null)
		{
			listTextKey = new List<string>();
			for (int i = 0; i < listText.Count; i++)
				listTextKey.Add(listText[i].text);
		}

		//Multi-language
		for (int i = 0; i < listText.Count; i++)
		{
			// Each text's original content, captured on the first call, is used as its dictionary
			// key. A text with no entry throws KeyNotFoundException.
			listText[i].text = Lab3D.languagesDic[listTextKey[i]];
		}
	}
}
