// Stand-in for the VRX player SDK (in namespace Baidu.VR): pause, lock and play status of the running scene, set by the device service.
using UnityEngine;

namespace Baidu.VR
{
	public enum PauseStatus { Playing, Pause, Lock }

	public enum VRXNotify { PlayProcessing, PlayFinished, TaskPreloadFinish }

	public class VRXExecParam { }

	public class VRXTarget
	{
		public string sceneName;
	}

	public class VRX : MonoBehaviour
	{
		public VRXExecParam ExecParam = new VRXExecParam();
	}

	/// <summary>
	/// The scene's pause handler. The service sets Status; leaving Playing calls OnStatusUpToPause, coming back
	/// calls OnStatusDownFromPause, then the Enter hook of the new status runs.
	/// </summary>
	public abstract class IVRXPause : MonoBehaviour
	{
		public enum SolveStartPlayerResult { OK, Block, Dump }

		PauseStatus status = PauseStatus.Playing;
		protected PauseStatus _lastStatus = PauseStatus.Playing;
		protected bool mPaused;

		public PauseStatus Status
		{
			get { return status; }
			set
			{
				if (value == status) return;
				_lastStatus = status;
				status = value;
				mPaused = value == PauseStatus.Pause;
				Debug.Log("VRX status " + _lastStatus + " -> " + value);
				if (_lastStatus == PauseStatus.Playing) OnStatusUpToPause();
				else if (value == PauseStatus.Playing) OnStatusDownFromPause();
				if (value == PauseStatus.Playing) OnPlayingEnter();
				else if (value == PauseStatus.Pause) OnPauseEnter();
				else OnLockEnter();
			}
		}

		/// <summary>Locks unless already locked; a lock replaces a pause.</summary>
		protected bool TryLock()
		{
			if (status == PauseStatus.Lock) return false;
			Status = PauseStatus.Lock;
			return true;
		}

		protected bool TryUnlock()
		{
			if (status != PauseStatus.Lock) return false;
			Status = PauseStatus.Playing;
			return true;
		}

		protected virtual void OnStatusUpToPause() { }
		protected virtual void OnStatusDownFromPause() { }
		protected virtual void OnPlayingEnter() { }
		protected virtual void OnPauseEnter() { }
		protected virtual void OnLockEnter() { }

		/// <summary>The service asks before it starts playing a target.</summary>
		public virtual SolveStartPlayerResult OnStartPlay(VRXTarget target) { return SolveStartPlayerResult.OK; }
	}
}
