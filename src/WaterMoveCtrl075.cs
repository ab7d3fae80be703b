/*
 * At start, passes waterMoveSpeed and waterScaleSpeed to the SphereDotMove075 on each direct
 * child, so every child needs that component.
 */
using UnityEngine;

public class WaterMoveCtrl075 : MonoBehaviour
{
    public float waterMoveSpeed;

    public float waterScaleSpeed;

	private void Start ()
	{
        foreach (Transform item in transform)
        {
            item.GetComponent<SphereDotMove075>().InitSpeed(waterMoveSpeed, waterScaleSpeed);
        }
	}
}
