/*
 * Passes the event system's per-frame Process to each VRPointer on this object; the pointers are
 * cached on first use, so any added later are not picked up.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class VRInputModule : BaseInputModule
{
	private VRPointer[] _Controllers;

	private VRPointer[] m_Controllers
	{
		get
		{
			if (this._Controllers == null)
			{
				this._Controllers = base.GetComponents<VRPointer>();
			}
			return this._Controllers;
		}
	}

	public override void Process()
	{
		VRPointer[] m_Controllers = this.m_Controllers;
		for (int i = 0; i < m_Controllers.Length; i++)
		{
			m_Controllers[i].Process();
		}
	}
}
