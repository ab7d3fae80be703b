/*
 * Handles the buttons of a match-lighting scene. buttonclick first resets the match object, the
 * materials, the bang cutoff and the text objects, and then lights h unless some hc item still
 * reports ran. Again reloads the active scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class yonghuocaimonilianshifanyin : MonoBehaviour
{
    public huocairanshaotexiao h;
    public Color c;
    public GameObject hcobj;
    public Transform[] hc;
    public Transform[] bang;

    public GameObject[] tex;

    void Start () {
      }

    public void buttonclick()
    {
        ResetState();

        bool fleg = false;
        Transform[] Objs = hc;

        for (var i = 0; i < Objs.Length; i++)
        {
            fleg = Objs[i].GetComponent<huocairanshaotexiao>().ran;
            // The scan stops at the first burning item, so dianhuo runs only when none of them
            // reports ran.
            if (fleg)
            {
                break;
            }
        }

        if (!fleg)
        {
            h.dianhuo();
        }

    }

    public void ResetState()
    {
        hcobj.transform.position = new Vector3(-0.176f, 0.073f, 0f);

        //实验材料复位
        for(int i=0;i<hc.Length;i++)
        {
            Transform child = hc[i];
            // Renderer.material gives each renderer its own material instance, so this color
            // change stays on that object.
            child.GetComponent<Renderer>().material.color = c;
            child.GetComponent<huocairanshaotexiao>().ran = false;
            iTween.Stop(child.gameObject);
        }

        for (int i = 0; i < bang.Length; i++)
        {
            bang[i].GetComponent<MeshRenderer>().material.SetFloat("_Cutoff", -0.5f);
        }

        for (int i1 = 0; i1 < tex.Length; i1++)
        {
            tex[i1].SetActive(false);
        }

    }

    public void Again()
    {
        // Reloading by name throws away every runtime change and rebuilds the scene as it was
        // saved.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }


}
