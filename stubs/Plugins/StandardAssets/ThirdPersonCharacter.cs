// Stand-in for Unity Standard Assets' ThirdPersonCharacter: Move walks the character at the given velocity and turns it to face where it goes.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	public class ThirdPersonCharacter : MonoBehaviour
	{
		public void Move(Vector3 move, bool crouch, bool jump)
		{
			transform.position += new Vector3(move.x, 0f, move.z) * Time.deltaTime;
			if (move.x != 0f || move.z != 0f) transform.rotation = Quaternion.LookRotation(new Vector3(move.x, 0f, move.z));
		}
	}
}
