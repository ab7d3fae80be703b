/*
 * Copies the vertices and triangles of the scene object named "Cylinder" into this object's mesh
 * once at start, then each frame moves the live particles of pars onto those vertices.
 */
using UnityEngine;


public class SingleParticleControl : MonoBehaviour
{
    public ParticleSystem.Particle[] parry ;
    public ParticleSystem pars ;

    Vector3[] vertices;
    void Start ()
    {

        Mesh mesh = GetComponent<MeshFilter>().mesh;
        vertices = GameObject.Find("Cylinder").GetComponent<MeshFilter> ().mesh.vertices;
        int[] triangles = GameObject.Find("Cylinder").GetComponent<MeshFilter>().mesh.triangles;
        mesh.vertices = vertices ;
        mesh.triangles = triangles ;

        mesh.RecalculateNormals ();
        

    }
	

	void Update ()
    {
        
        parry = new ParticleSystem.Particle[pars.maxParticles];
        
        int count ;
        

        count = pars.GetParticles(parry);

        for (int i = 0; i < count; i++)
        {
            // Particle i sits on vertex i, pushed 10% further from the mesh origin, e.g. (1,0,2)
            // becomes (1.1,0,2.2).
            parry[i].position = vertices[i] * 1.1f ;
        }

        pars.SetParticles(parry, parry.Length);

    }
}//class
