/*
 * Sets up the scene camera and language texts, then each frame keeps a lamp light and two
 * alternating sets of arrow renderers in step with the switch state read from an OpenOffCtrl.
 * Three UI handlers change the shared state: buttonclick flips the direction flag isChange,
 * Button2 shows or hides the arrows, and buttonclick2 reloads the scene. Update and the handlers
 * apply the same pattern, where isChange picks which renderer list and object group is visible and
 * which way every SplineWalkerDistance runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class tanjiutongdianluocianguandewaibucichang : MonoBehaviour
{
    public Text ButtonTest;
    /// <summary>
    /// IsShowD decides whether the arrow renderers and the listGme objects are shown at all;
    /// Button2 toggles it.
    /// </summary>
    public bool IsShowD;
    public GameObject gmeDengPaoLight;

    /// <summary>
    /// When true, listCylinderMesh1 and listGme2 are shown and the walkers run forward; when false,
    /// listCylinderMesh2 and listGme1 are shown instead.
    /// </summary>
    public bool isChange = false;
    public OpenOffCtrl script;
    public MeshRenderer gmeLine1;
    public MeshRenderer gmeLine2;
    public MeshRenderer gmeLine11;
    public MeshRenderer gmeLine22;
    public GameObject gmeCylinder1;
    public GameObject gmeCylinder2;
    public GameObject gmeCylinder3;

    public GameObject gmeJianTouParent;
    private List<SplineWalkerDistance> listSplineWalker = new List<SplineWalkerDistance>();

    /// <summary>
    /// Both lists get two entries per walker, so they have equal length, which lets the loops index
    /// listCylinderMesh2 with listCylinderMesh1.Count.
    /// </summary>
    private List<MeshRenderer> listCylinderMesh1 = new List<MeshRenderer>();
    private List<MeshRenderer> listCylinderMesh2 = new List<MeshRenderer>();
    public List<GameObject> listGme1;
    public List<GameObject> listGme2;

    public Text txtChangeDir;
    public Text txtReset;

    private string strWord1;
    private string strWord2;

    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
        Lab3D.currentSceneName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(25556);
        Lab3D.currentSceneTitleName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55624);
        Lab3D.currentSceneNotesName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55656);
        Lab3D.titleNamePY = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55742);

        Lab3D.labScene.iniTCamrea(GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(570)).GetComponent<Camera>(), 1);


        // Only direct children of gmeJianTouParent are collected, in hierarchy order, and each is
        // expected to carry a SplineWalkerDistance.
        foreach(var i in gmeJianTouParent.transform){
            listSplineWalker.Add(((Transform)i).GetComponent<SplineWalkerDistance>());

        }
        for (int i = 0; i < listSplineWalker.Count; i++)
        {
            // Each walker needs at least two children, each with its own first child holding a
            // MeshRenderer; for example, three walkers give six renderers in each list.
            listCylinderMesh1.Add(listSplineWalker[i].transform.GetChild(0).GetComponent<MeshRenderer>());
            listCylinderMesh1.Add(listSplineWalker[i].transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>());
            listCylinderMesh2.Add(listSplineWalker[i].transform.GetChild(1).GetComponent<MeshRenderer>());
            listCylinderMesh2.Add(listSplineWalker[i].transform.GetChild(1).GetChild(0).GetComponent<MeshRenderer>());
        }

        // Runs after currentSceneName is set above, because ChangeLanguage loads the texts for
        // that scene.
        ChangeLanguage();
    }
    void Update()
    {
        gmeDengPaoLight.SetActive(script.IsOpen);

        if (script.IsOpen)
        {
            // While the switch is on, the arrow pattern is reapplied whenever the second renderer
            // of listCylinderMesh1 is hidden, which also covers the first frame after switching
            // on.
            if (IsShowD && !listCylinderMesh1[1].enabled)
            {
                for (int i = 0; i < listCylinderMesh1.Count; i++)
                {
                    listCylinderMesh1[i].enabled = isChange;
                    listCylinderMesh2[i].enabled = !isChange;
                }
                for (int i = 0; i < listSplineWalker.Count; i++)
                {
                    listSplineWalker[i].Forward = isChange;
                }
                for (int i = 0; i < listGme1.Count; i++)
                {
                    listGme1[i].SetActive(!isChange);
                }
                for (int i = 0; i < listGme2.Count; i++)
                {
                    listGme2[i].SetActive(isChange);
                }
            }
        }else{
            // Checking only the first renderer of each list means the hiding loops run once after
            // switching off rather than every frame.
            if (listCylinderMesh1[0].enabled || listCylinderMesh2[0].enabled)
            {
                for (int i = 0; i < listCylinderMesh1.Count; i++)
                {
                    listCylinderMesh1[i].enabled = false;
                    listCylinderMesh2[i].enabled = false;
                }
                for (int i = 0; i < listGme1.Count; i++)
                {
                    listGme1[i].SetActive(false);
                }
                for (int i = 0; i < listGme2.Count; i++)
                {
                    listGme2[i].SetActive(false);
                }
            }
        }
        
    }

   
    public void buttonclick()
    {
        isChange = !isChange;

        // These four renderers are flipped rather than set from isChange, so they stay in step
        // with the direction only if their starting enabled states match it.
        gmeLine1.enabled = !gmeLine1.enabled;
        gmeLine2.enabled = !gmeLine2.enabled;
        gmeLine11.enabled = !gmeLine11.enabled;
        gmeLine22.enabled = !gmeLine22.enabled;
        gmeCylinder1.SetActive(!isChange);
        gmeCylinder2.SetActive(!isChange);
        gmeCylinder3.SetActive(!isChange);

        if (IsShowD)
        {
            for (int i = 0; i < listCylinderMesh1.Count; i++)
            {
                listCylinderMesh1[i].enabled = isChange;
                listCylinderMesh2[i].enabled = !isChange;
            }
            for (int i = 0; i < listGme1.Count; i++)
            {
                listGme1[i].SetActive(!isChange);
            }

            for (int i = 0; i < listGme2.Count; i++)
            {
                listGme2[i].SetActive(isChange);
            }
        }

        // Walker direction is updated even when the arrows are hidden, so they already move the
        // right way when Button2 shows them.
        for (int i = 0; i < listSplineWalker.Count; i++)
        {
            listSplineWalker[i].Forward = isChange;
        }
    }
    public void buttonclick2()
    {
        // Stops running iTween animations, then reloads the active scene by name, which rebuilds
        // its objects and runs Start again, restoring every default.
        iTween.Stop();
        Scene s = SceneManager.GetActiveScene();
        SceneManager.LoadScene(s.name);

    }
    /// <summary>
    /// Showing applies the current isChange pattern and puts strWord2 on the button; hiding
    /// disables both renderer lists and both object groups and restores strWord1.
    /// </summary>
    public void Button2()
    {
        IsShowD = !IsShowD;
        if (IsShowD)
        {
            ButtonTest.text = strWord2;

            for (int i = 0; i < listCylinderMesh1.Count; i++)
            {
                listCylinderMesh1[i].enabled = isChange;
                listCylinderMesh2[i].enabled = !isChange;
            }
            for (int i = 0; i < listGme1.Count; i++)
            {
                listGme1[i].SetActive(!isChange);
            }
            for (int i = 0; i < listGme2.Count; i++)
            {
                listGme2[i].SetActive(isChange);
            }
        }
        else
        {
            ButtonTest.text = strWord1;

            for (int i = 0; i < listCylinderMesh1.Count; i++)
            {
                listCylinderMesh1[i].enabled = false;
                listCylinderMesh2[i].enabled = false;
            }
            for (int i = 0; i < listGme1.Count; i++)
            {
                listGme1[i].SetActive(false);
            }
            for (int i = 0; i < listGme2.Count; i++)
            {
                listGme2[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Loads the dictionary for the current scene, then reads four texts; the button label is set
    /// to strWord1, the one Button2 uses for the hidden state.
    /// </summary>
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        txtChangeDir.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42998)];
        txtReset.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33746)];
        strWord1 = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42952)];
        strWord2 = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42968)];
        ButtonTest.text = strWord1;
    }

}
