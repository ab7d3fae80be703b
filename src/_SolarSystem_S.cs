/*
 * Caches the main camera, widens its field of view to 120 degrees and looks up a scene object by
 * name in Awake; Start and Update do nothing.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using vJiGl01UUJfXfNWas3;

public class _SolarSystem_S : MonoBehaviour
{
    GameObject OutSide;
    Camera MainCam;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        MainCam = Camera.main;

        MainCam.fieldOfView = 120;

        OutSide = GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(27274));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {

    }

}
