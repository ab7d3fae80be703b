using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
	[Fact]
	public void Start_PastHalfASecond_ShowsTheExpiryAndLoadsNoScene()
	{
		PlayerLoop.Reset();
		SceneManager.LoadScene("BeforeStart");
		PlayerLoop.Run(10);
		Assert.Null(GameObject.Find("Notice"));

		PlayerLoop.Run(100);

		GameObject notice = GameObject.Find("Notice");
		Assert.NotNull(notice);
		Assert.Equal("软件已到期，请重新购买", notice.transform.Find("Message").GetComponent<Text>().text);
		Assert.Equal("BeforeStart", SceneManager.GetActiveScene().name);
		// The box cannot be closed: its Exit button quits, and no frame runs after that.
		notice.transform.Find("Exit").GetComponent<Button>().onClick.Invoke();
		Assert.NotNull(GameObject.Find("Notice"));
		Assert.Equal(0, PlayerLoop.Run(10));
	}
}
