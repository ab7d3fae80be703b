/*
 * Turns pointer input on this object into C# events that each pass this GameObject to their
 * subscribers. Unity calls the OnMouse callbacks when the pointer interacts with the object's
 * collider, and each callback forwards to the matching event. Mouse-down is the exception: it is
 * gated by shared static state in Lab3D, sets a flag there, and also sends a message to this
 * object and its parents. In VR mode, Update feeds a controller trigger press on this object into
 * the same mouse-down path, so the same gates apply to both.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class ElectricsDeviceHotArea : MonoBehaviour
{
	/// <summary>
	/// Handlers receive the GameObject that raised the event, so one handler can serve many hot
	/// areas.
	/// </summary>
	public delegate void EventHandler(GameObject e);

	/// <summary>
	/// Backing delegate for MouseOver; null while nobody is subscribed, which is why every raise
	/// checks for null first.
	/// </summary>
	private EventHandler mouseOverHandler;

	private EventHandler mouseEnterHandler;

	private EventHandler mouseExitHandler;

	private EventHandler mouseDownHandler;

	private EventHandler mouseUpHandler;

	private EventHandler mouseDragHandler;

	/// <summary>
	/// The add and remove accessors for all six events follow the same lock-free pattern, so
	/// subscribing from several threads cannot lose a handler.
	/// </summary>
	public event EventHandler MouseOver
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			EventHandler eventHandler = mouseOverHandler;
			while (true)
			{
				EventHandler expected = eventHandler;
				// Combine returns a new delegate and leaves the stored one unchanged, so the swap
				// below can compare against the snapshot.
				EventHandler updated = (EventHandler)System.Delegate.Combine(expected, value);
				// Stores the new delegate only if the field still holds the snapshot, and in
				// either case returns what the field held at that moment.
				eventHandler = System.Threading.Interlocked.CompareExchange(ref mouseOverHandler, updated, expected);
				// If another thread changed the field first, the returned value becomes the next
				// snapshot and the combine is retried on it.
				if ((object)eventHandler == expected)
				{
					break;
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			EventHandler eventHandler = mouseOverHandler;
			while (true)
			{
				EventHandler expected = eventHandler;
				// Removing a handler that was never added leaves the delegate unchanged, so the
				// loop still ends after one pass.
				EventHandler updated = (EventHandler)System.Delegate.Remove(expected, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref mouseOverHandler, updated, expected);
				if ((object)eventHandler == expected)
				{
					break;
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnMouseOver()
	{
		if (mouseOverHandler != null)
		{
			// Unity calls OnMouseOver every frame while the pointer stays over the collider, so
			// subscribers are invoked repeatedly, not once.
			mouseOverHandler(base.gameObject);
		}
	}

	public event EventHandler MouseEnter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			EventHandler eventHandler = mouseEnterHandler;
			while (true)
			{
				EventHandler expected = eventHandler;
				EventHandler updated = (EventHandler)System.Delegate.Combine(expected, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref mouseEnterHandler, updated, expected);
				if ((object)eventHandler == expected)
				{
					break;
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			EventHandler eventHandler = mouseEnterHandler;
			while (true)
			{
				EventHandler expected = eventHandler;
				EventHandler updated = (EventHandler)System.Delegate.Remove(expected, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref mouseEnterHandler, updated, expected);
				if ((object)eventHandler == expected)
				{
					break;
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnMouseEnter()
	{
		if (mouseEnterHandler != null)
		{
			mouseEnterHandler(base.gameObject);
		}
	}

	public event EventHandler MouseExit
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			EventHandler eventHandler = mouseExitHandler;
			while (true)
			{
				EventHandler expected = eventHandler;
				EventHandler updated = (EventHandler)System.Delegate.Combine(expected, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref mouseExitHandler, updated, expected);
				if ((object)eventHandler == expected)
				{
					break;
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			EventHandler eventHandler = mouseExitHandler;
			while (true)
			{
				EventHandler expected = eventHandler;
				EventHandler updated = (EventHandler)System.Delegate.Remove(expected, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref mouseExitHandler, updated, expected);
				if ((object)eventHandler == expected)
				{
					break;
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnMouseExit()
	{
		if (mouseExitHandler != null)
		{
			mouseExitHandler(base.gameObject);
		}
	}

	public event EventHandler MouseDown
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			EventHandler eventHandler = mouseDownHandler;
			while (true)
			{
				EventHandler expected = eventHandler;
				EventHandler updated = (EventHandler)System.Delegate.Combine(expected, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref mouseDownHandler, updated, expected);
				if ((object)eventHandler == expected)
				{
					break;
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			EventHandler eventHandler = mouseDownHandler;
			while (true)
			{
				EventHandler expected = eventHandler;
				EventHandler updated = (EventHandler)System.Delegate.Remove(expected, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref mouseDownHandler, updated, expected);
				if ((object)eventHandler == expected)
				{
					break;
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnMouseDown()
	{
		Debug.Log("<unreadable>");
		// Any positive modal level blocks the click, so an open dialog keeps clicks from reaching
		// the device behind it.
		if (Lab3D.iShowModalLevel > 0)
		{
			return;
		}
		// Only the first press gets through while this shared flag is set; nothing in this class
		// sets it back to false, so other code must clear it.
		if (Lab3D.isMouseCtrlButton)
		{
			return;
		}
		// The flag is set before the handlers run, so a handler that triggers another press sees
		// it already set and returns.
		Lab3D.isMouseCtrlButton = true;
		if (mouseDownHandler != null)
		{
			mouseDownHandler(base.gameObject);
		}
		// Sends the object's name to a LabMenuCtr method on this object or any parent;
		// DontRequireReceiver avoids an error when none of them has one.
		base.SendMessageUpwards("LabMenuCtr", base.name, SendMessageOptions.DontRequireReceiver);
	}

	public event EventHandler MouseUp
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			EventHandler eventHandler = mouseUpHandler;
			while (true)
			{
				EventHandler expected = eventHandler;
				EventHandler updated = (EventHandler)System.Delegate.Combine(expected, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref mouseUpHandler, updated, expected);
				if ((object)eventHandler == expected)
				{
					break;
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			EventHandler eventHandler = mouseUpHandler;
			while (true)
			{
				EventHandler expected = eventHandler;
				EventHandler updated = (EventHandler)System.Delegate.Remove(expected, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref mouseUpHandler, updated, expected);
				if ((object)eventHandler == expected)
				{
					break;
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnMouseUp()
	{
		if (mouseUpHandler != null)
		{
			mouseUpHandler(base.gameObject);
		}
	}

	public event EventHandler MouseDrag
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			EventHandler eventHandler = mouseDragHandler;
			while (true)
			{
				EventHandler expected = eventHandler;
				EventHandler updated = (EventHandler)System.Delegate.Combine(expected, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref mouseDragHandler, updated, expected);
				if ((object)eventHandler == expected)
				{
					break;
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			EventHandler eventHandler = mouseDragHandler;
			while (true)
			{
				EventHandler expected = eventHandler;
				EventHandler updated = (EventHandler)System.Delegate.Remove(expected, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref mouseDragHandler, updated, expected);
				if ((object)eventHandler == expected)
				{
					break;
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnMouseDrag()
	{
		if (mouseDragHandler != null)
		{
			mouseDragHandler(base.gameObject);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// Outside VR, or when the ray has no target, Unity's own mouse callbacks handle the input,
		// so this method does nothing.
		if (!CameraMain_S.IsVR || !(bool)ShowLine.ShotObj)
		{
			return;
		}
		// Calling OnMouseDown instead of raising the event directly keeps the modal and flag
		// checks and the upward message for trigger presses too.
		if (ShowLine.ShotObj == base.gameObject && ShowLine.TriggerPressedThisFrame)
		{
			OnMouseDown();
		}
	}

}
