/*
 * On start, bends four fingers of the hand controller on the same GameObject once, leaving any
 * other finger as it was.
 */
using UnityEngine;

public class HandPhysicsControllerInput : MonoBehaviour
{
    private HandPhysicsController _handController;

    private void Start()
    {
        // Needs a HandPhysicsController on this same GameObject; otherwise this is null and the
        // BendFinger calls below throw.
        _handController = GetComponent<HandPhysicsController>();
        _handController.BendFinger(FingersType.Pinky);
        _handController.BendFinger(FingersType.Ring);
        _handController.BendFinger(FingersType.Middle);
        _handController.BendFinger(FingersType.Thumb);
    }
}
