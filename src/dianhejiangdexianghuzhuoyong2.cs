/*
 * Tilts the gouzi object when rods enter this trigger and turns it back when anything leaves.
 * blbang1 and blbang2 count only while their b flag is set. If boli is inactive when one of them
 * enters, that entry activates boli, hides the rod and shows gmeDianhe according to the shared
 * phy_velverio_037_S.IsShow. Entries after that rotate gouzi one way. xjbang rotates it the
 * opposite way, and only once boli is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Valve.VR;
using Debug = UnityEngine.Debug;

public class dianhejiangdexianghuzhuoyong2 : MonoBehaviour
{

    public Transform gouzi;
    public Transform boli;
    public dianhejiangdexianghuzhuoyong1 blbang1;
    public dianhejiangdexianghuzhuoyong1 blbang2;
    public dianhejiangdexianghuzhuoyong1 xjbang;
    public float flg;
    public GameObject gmeDianhe;
    // 物体的初始坐标
    private Vector3 point_pos, point_pos2, point_pos3;

    void Start()
    {

        // The starting world positions of the three rods are captured once, before any trigger
        // event.
        point_pos = blbang1.transform.position;


        point_pos2 = blbang2.transform.position;

        point_pos3 = xjbang.transform.position;
    }




    void OnTriggerEnter(Collider other)
    {


        if (other.transform == blbang1.transform && blbang1.b)
        {

            if (!boli.gameObject.activeSelf)
            {
                boli.gameObject.SetActive(true);
                other.gameObject.SetActive(false);
                gmeDianhe.SetActive(phy_velverio_037_S.instance.IsShow);
                return;
            }

            // The Euler target is (270, 20*flg, 0) over 3 seconds: with flg = 1 the yaw goes to 20
            // degrees, and with flg = -1 it goes to -20.
            iTween.RotateTo(gouzi.gameObject, new Vector3(270, 20 * flg, 0), 3);
        }


        if (other.transform == blbang2.transform && blbang2.b)
        {

            if (!boli.gameObject.activeSelf)
            {
                boli.gameObject.SetActive(true);
                other.gameObject.SetActive(false);
                gmeDianhe.SetActive(phy_velverio_037_S.instance.IsShow);
                return;
            }

            iTween.RotateTo(gouzi.gameObject, new Vector3(270, 20 * flg, 0), 3);
        }


        // Any collider other than xjbang stops here, including blbang1 and blbang2 after their
        // blocks above have run.
        if (other.transform != xjbang.transform)
        {

            return;
        }


        if (xjbang.b == false)
        {
            return;
        }

        if (!boli.gameObject.activeSelf)
        {

            return;
        }

        // The negative sign turns the hook the opposite way from the glass rods; with flg = 1 the
        // yaw goes to -20 degrees.
        iTween.RotateTo(gouzi.gameObject, new Vector3(270, -20 * flg, 0), 3);


    }

    void OnTriggerExit(Collider other)
    {
        // This runs for any collider that leaves, so the hook returns to yaw 0 over 1 second
        // whichever object exits.
        iTween.RotateTo(gouzi.gameObject, new Vector3(270, 0, 0), 1);
    }


    public void buttonclick()
    {
        // Reloading the active scene by its name resets every object to its state as loaded.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
