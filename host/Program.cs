// The start: loads scene BeforeStart through the engine stand-in and runs frames, as the engine would.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static int Main(string[] args)
	{
		SceneManager.LoadScene("BeforeStart");
		PlayerLoop.Run(3000);
		return 0;
	}
}
