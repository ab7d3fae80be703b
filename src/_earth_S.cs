/*
 * Each frame, nudges two pivot transforms along their local x axis by whether this object's
 * distance to a found child grew or shrank since the last frame. It then orbits one child around
 * each pivot about this object's up axis.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class _earth_S : MonoBehaviour
{
  public Transform RotZero_Earth;
  public GameObject SolarSystem;
  public GameObject RotZero_Moon;
  public float RotSpeed;
  public float MoonSpeed;
  private float Max_Distance;
  private float Min_Distance;
  private float MaDistance_sun;
  private float MiDistance_sun;
  private Camera MoonCam;
  private GameObject Sun;
  private GameObject Moon;
  private GameObject Earth_Moon;

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void Awake()
  {
    // Finds the three children of SolarSystem by name prefix.
    this.Sun = Lab3D.GetChildGameObjectStartsWith(this.SolarSystem, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(19456));
    this.Moon = Lab3D.GetChildGameObjectStartsWith(this.SolarSystem, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(19468));
    this.Earth_Moon = Lab3D.GetChildGameObjectStartsWith(this.SolarSystem, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(19482));
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void Start()
  {
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void Update()
  {
    float moonDistance = Vector3.Distance(this.gameObject.transform.position, this.Moon.transform.position);
    this.Max_Distance = moonDistance;
    // Both branches store the current distance, so Min_Distance holds last frame's distance;
    // starting at 0, the first frame takes this branch.
    if (this.Max_Distance >= this.Min_Distance)
    {
      this.Min_Distance = this.Max_Distance;
      // Translate defaults to local space; a grown or unchanged distance moves the pivot +3E-05 on
      // x.
      this.RotZero_Moon.transform.Translate(3E-05f, 0.0f, 0.0f);
    }
    else
    {
      this.Min_Distance = moonDistance;
      this.RotZero_Moon.transform.Translate(-3E-05f, 0.0f, 0.0f);
    }
    this.Moon.transform.RotateAround(this.RotZero_Moon.transform.position, this.transform.up, this.MoonSpeed * Time.deltaTime);
    float sunDistance = Vector3.Distance(this.gameObject.transform.position, this.Sun.transform.position);
    this.MaDistance_sun = sunDistance;
    if (this.MaDistance_sun >= this.MiDistance_sun)
    {
      this.MiDistance_sun = this.MaDistance_sun;
      this.RotZero_Earth.Translate(3E-05f, 0.0f, 0.0f);
    }
    else
    {
      this.MiDistance_sun = sunDistance;
      this.RotZero_Earth.Translate(-3E-05f, 0.0f, 0.0f);
    }
    // Angle grows with distance: RotSpeed 5, distance 20, deltaTime 0.02 gives -0.5 degrees this
    // frame.
    this.Earth_Moon.transform.RotateAround(this.RotZero_Earth.position, this.transform.up, -(this.RotSpeed + sunDistance) * Time.deltaTime);
  }
}
