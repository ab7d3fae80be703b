/*
 * Builds a box-shaped enclosure around this object when it starts, using one ground template and
 * one light template. Start clones the ground five times, parents each clone to this transform,
 * then positions and turns it into the front, back, left, right and top faces. It then fills a
 * three-by-three grid of ceiling light positions from gmeCubeLight.
 */
using UnityEngine;
using vJiGl01UUJfXfNWas3;

public class _EnvironmentBoxA_S : MonoBehaviour
{
    /// <summary>
    /// Template for every face; Start only copies it, and the ground object itself is never moved.
    /// </summary>
    public GameObject gmeGround;
    public GameObject gmeTop;
    public GameObject gmeLeft;
    public GameObject gmeRight;
    /// <summary>
    /// The face fields are overwritten in Start with fresh clones, so values set in the Inspector
    /// are replaced.
    /// </summary>
    public GameObject gmeFront;
    public GameObject gmeBack;
    /// <summary>
    /// Only this object's rotation is read, as the starting rotation of each face clone.
    /// </summary>
    public GameObject gmeLines_H;
    public GameObject gmeCubeLight;

    void Awake()
    {
    }

    void Start()
    {
        // SetParent keeps the world pose, so the localPosition set next decides where the face
        // sits; Rotate then turns the copied rotation about the face's own axes.
        gmeFront = GameObject.Instantiate(gmeGround, Vector3.zero, gmeLines_H.transform.rotation);
        gmeFront.transform.SetParent(transform);
        gmeFront.transform.localPosition = new Vector3(0, 30, 30);
        gmeFront.transform.Rotate(-90, 0, 0);
        gmeFront.name = DyyVDbaRvM1YfIq9il.KX0HrYNeb(2310);

        gmeBack = GameObject.Instantiate(gmeGround, Vector3.zero, gmeLines_H.transform.rotation);
        gmeBack.transform.SetParent(transform);
        gmeBack.transform.localPosition = new Vector3(0, 30, -30);
        gmeBack.transform.Rotate(90, 0, 0);
        gmeBack.name = DyyVDbaRvM1YfIq9il.KX0HrYNeb(2188);

        gmeLeft = GameObject.Instantiate(gmeGround, Vector3.zero, gmeLines_H.transform.rotation);
        gmeLeft.transform.SetParent(transform);
        gmeLeft.transform.localPosition = new Vector3(-30, 30, 0);
        gmeLeft.transform.Rotate(0, 0, -90);
        gmeLeft.name = DyyVDbaRvM1YfIq9il.KX0HrYNeb(2324);

        gmeRight = GameObject.Instantiate(gmeGround, Vector3.zero, gmeLines_H.transform.rotation);
        gmeRight.transform.SetParent(transform);
        gmeRight.transform.localPosition = new Vector3(30, 30, 0);
        gmeRight.transform.Rotate(0, 0, 90);
        gmeRight.name = DyyVDbaRvM1YfIq9il.KX0HrYNeb(2336);

        // The top sits at height 50, with the face turned 180 degrees about x.
        gmeTop = GameObject.Instantiate(gmeGround, Vector3.zero, gmeLines_H.transform.rotation);
        gmeTop.transform.SetParent(transform);
        gmeTop.transform.localPosition = new Vector3(0, 50, 0);
        gmeTop.transform.Rotate(180, 0, 0);
        gmeTop.name = DyyVDbaRvM1YfIq9il.KX0HrYNeb(2350);

        // The template light itself is moved here and fills the grid's front-centre cell, so only
        // eight clones follow.
        gmeCubeLight.transform.localPosition = new Vector3(0, 49.8f, 19.5f);

        // Each clone lies 0.2 below the top face, on the grid x and z values -19.5, 0 and 19.5.
        var cb6 = GameObject.Instantiate(gmeCubeLight, Vector3.zero, Quaternion.identity);
        cb6.transform.SetParent(transform);
        cb6.transform.localPosition = new Vector3(-19.5f, 49.8f, 19.5f);

        var cb8 = GameObject.Instantiate(gmeCubeLight, Vector3.zero, Quaternion.identity);
        cb8.transform.SetParent(transform);
        cb8.transform.localPosition = new Vector3(19.5f, 49.8f, 19.5f);

        var cb7 = GameObject.Instantiate(gmeCubeLight, Vector3.zero, Quaternion.identity);
        cb7.transform.SetParent(transform);
        cb7.transform.localPosition = new Vector3(0, 49.8f, -19.5f);

        var cb1 = GameObject.Instantiate(gmeCubeLight, Vector3.zero, Quaternion.identity);
        cb1.transform.SetParent(transform);
        cb1.transform.localPosition = new Vector3(-19.5f, 49.8f, -19.5f);

        var cb2 = GameObject.Instantiate(gmeCubeLight, Vector3.zero, Quaternion.identity);
        cb2.transform.SetParent(transform);
        cb2.transform.localPosition = new Vector3(19.5f, 49.8f, -19.5f);

        var cb4 = GameObject.Instantiate(gmeCubeLight, Vector3.zero, Quaternion.identity);
        cb4.transform.SetParent(transform);
        cb4.transform.localPosition = new Vector3(0, 49.8f, 0);

        var cb3 = GameObject.Instantiate(gmeCubeLight, Vector3.zero, Quaternion.identity);
        cb3.transform.SetParent(transform);
        cb3.transform.localPosition = new Vector3(-19.5f, 49.8f, 0);

        var cb5 = GameObject.Instantiate(gmeCubeLight, Vector3.zero, Quaternion.identity);
        cb5.transform.SetParent(transform);
        cb5.transform.localPosition = new Vector3(19.5f, 49.8f, 0);
    }

}
