// Stand-in for Unity's audio: sources and the listener hold their settings; no sound is made and the spectrum is silent.
namespace UnityEngine
{
	public enum FFTWindow { BlackmanHarris = 5 }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool mute { get; set; }
		public float time { get; set; }
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; time = 0f; }
		public void Stop() { isPlaying = false; time = 0f; }
		public void Pause() => isPlaying = false;
		public void UnPause() => isPlaying = clip != null;
		public void PlayOneShot(AudioClip clip) { }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
		public static float[] GetSpectrumData(int numSamples, int channel, FFTWindow window) => new float[numSamples];
	}
}
