using UnityEngine;
using Xunit;

public class MainMenuTests : SceneTest
{
	public MainMenuTests() : base("Main_Menu") { }

	[Fact]
	public void PlayLoadsTheCityThroughTheLoadingPanel()
	{
		Run("MainMenu PlayButtonClicked");
		Assert.Equal("Canvas", Obj("LoadingPanel(Clone)").transform.parent.gameObject.name);
		Run("wait 0.1");
		Assert.Equal("SmallCity (Touch)", Engine.scene);
		Assert.NotNull(Obj("FuelSystem"));
	}
}
