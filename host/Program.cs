// The start: loads scene BeforeStart through the engine stand-in and runs frames, as the engine would.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static int Main(string[] args)
	{
		SceneManager.LoadScene("BeforeStart");
		PlayerLoop.Run(3000);
		// When the run ends, what the screen shows: the text of each active UI Text, one a line.
		foreach (Text text in Object.FindObjectsOfType<Text>())
			if (text.isActiveAndEnabled && text.text != "") System.Console.WriteLine(text.text);
		return 0;
	}
}
