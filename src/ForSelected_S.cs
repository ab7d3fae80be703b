/*
 * Attaches a single public float N to a GameObject.
 */
using UnityEngine;
public class ForSelected_S : MonoBehaviour
{
	
	public float N;
}
