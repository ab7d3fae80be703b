/*
 * An Interactable subclass that only declares four translation-limit modes.
 */
using UnityEngine;
using Valve.VR.InteractionSystem;

namespace ExtraTK_HTC_SDK
{
	public class GrabHandle : Interactable
	{
		public enum TranslateLimitType
		{
			FREE,
			CUBE,
			LINE,
			SEGMENT
		}
	}
}
