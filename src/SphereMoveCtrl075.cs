/*
 * Spawns Spherecount sphere copies one at a time under this object, places each in a thin box
 * around CreateSpherePos, adds its renderer to the shared listDotMesh and sets its speeds. While
 * time stays non-negative, Update lowers CreateSpherePos, so later spheres get a lower spawn
 * height ceiling.
 */
using System.Collections;
using UnityEngine;

public class SphereMoveCtrl075 : MonoBehaviour
{
    public GameObject perfabSphere;

    public float Spherecount;

    public float SphereMoveSpeed;

    public float SphereSpeedScale;

    public GameObject CreateSpherePos;

    public float time;

    private void Start ()
	{
        StartCoroutine(CreateSphere());
	}

	private void Update ()
	{
        if (time < 0)
        {
            return;
        }
        time -= Time.deltaTime;
        CreateSpherePos.transform.Translate(Vector3.down * 0.03f * Time.deltaTime);
	}
    private IEnumerator CreateSphere()
    {
        int a = 0;
        // Comparing against a float count makes a fraction round up, e.g. 3.5 spawns four spheres.
        for (int i = 0; i < Spherecount; i++)
        {
            GameObject temp = Instantiate(perfabSphere, this.transform);
            temp.transform.position = new Vector3(UnityEngine.Random.Range(CreateSpherePos.transform.position.x - 0.0068f, CreateSpherePos.transform.position.x + 0.0068f),
                UnityEngine.Random.Range(0.06f, CreateSpherePos.transform.position.y),
                 UnityEngine.Random.Range(-0.01f, 0.01f));
            yield return new WaitForSeconds(0.05f);
            yingxiangkuosankuaimandeyingsu.instance.listDotMesh.Add(temp.GetComponent<MeshRenderer>());
            temp.GetComponent<SphereDotMove075>().InitSpeed(SphereMoveSpeed, SphereSpeedScale);
            // a still holds the previous index here, so the extra one-frame wait happens at i = 0,
            // 1, 6, 11 and so on.
            if (a % 5 == 0)
            {
                yield return 1;
            }
            a = i;
        }
    }
}
