/*
 * Exercises the main menu: Play loads the city through a loading panel, the exit panel can be
 * closed or used to quit, and the link buttons open their pages. It also checks the camera
 * circling the player with a reflection probe mirroring it, and the frame-rate label and cap.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : SceneTest
{
	public MainMenuTests() : base("Main_Menu") { }

	[Fact]
	public void PlayLoadsTheCityThroughTheLoadingPanel()
	{
		Run("MainMenu PlayButtonClicked");
		// The loading panel is created under Canvas before the scene changes, and the load
		// completes within 0.1 seconds.
		Assert.Equal("Canvas", Obj("LoadingPanel(Clone)").transform.parent.gameObject.name);
		Run("wait 0.1");
		Assert.Equal("SmallCity (Touch)", Engine.scene);
		Assert.NotNull(Obj("FuelSystem"));
	}

	[Fact]
	public void ExitPanelOpensClosesAndYesQuits()
	{
		Run("MainMenu ExitButtonClicked");
		Assert.True(Obj("ExitPanel").activeSelf);
		Run("MainMenu ExitNoClicke");
		Assert.False(Obj("ExitPanel").activeSelf);
		Run("MainMenu ExitYesClicked");
		Assert.True(Engine.quitting);
	}

	[Fact]
	public void LinksOpenTheirAddresses()
	{
		// Each opened page is written to the console as an "OpenURL:" line, and Output captures
		// that text so it can be matched here.
		string output = Output("MainMenu MoreButtonClicked", "MainMenu RateUsButtonClicked", "MainMenu PrivacyPolicy");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=", output);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=" + Application.identifier, output);
		Assert.Contains("OpenURL: https://privacy-policy.example", output);
	}

	[Fact]
	public void CameraCirclesThePlayerAndTheProbeMirrorsIt()
	{
		Transform camera = Obj("MenuCamera").transform;
		Vector3 start = camera.position;
		Run("wait 3");
		// A quarter turn around the player at the origin takes (x, y, z) to (z, y, -x).
		Assert.Equal(start.z, camera.position.x, 3);
		Assert.Equal(start.y, camera.position.y, 3);
		Assert.Equal(-start.x, camera.position.z, 3);
		Vector3 probe = Obj("Reflection").transform.position;
		// The probe mirrors the camera across y = 0: x and z are the same, and y is negated.
		Assert.Equal((camera.position.x, -camera.position.y, camera.position.z), (probe.x, probe.y, probe.z));
	}

	[Fact]
	public void FpsLabelCountsTheLastSecondAndTheFrameRateIsHeld()
	{
		Run("wait 2.5");
		// After 2.5 seconds exactly one label is drawn, and it reports the 30 frames counted over
		// the last second.
		Assert.Equal(new[] { "FPS: 30" }, Engine.Labels);
		Assert.Equal(0, QualitySettings.vSyncCount);
		// A target of 60 set from outside is back at 30 within 0.1 seconds, so the menu keeps
		// putting its cap back rather than setting it only once.
		Application.targetFrameRate = 60;
		Run("wait 0.1");
		Assert.Equal(30, Application.targetFrameRate);
	}
}
