/*
 * Drives the touch city scene's button handlers through commands and checks what they change:
 * which panels are shown, the time scale, the timer bar, scene loads and which camera scripts are
 * on. Each test starts from a freshly loaded scene and its own preferences file, set up by the
 * base class constructor.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ButtonTests : SceneTest
{
	public ButtonTests() : base("SmallCity (Touch)") { }

	[Fact]
	public void PlayClosesTheObjectiveAndPauseStopsTimeUntilResume()
	{
		// The 2.1-second wait lets the objective panel open, which happens two seconds into the
		// level, before Play closes it.
		Run("wait 2.1", "Buttons PlayButtonClicked");
		Assert.False(Obj("ObjectivePanel").activeSelf);
		Run("Buttons PauseButtonClicked");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Obj("PausePanel").activeSelf);
		float timer = Get<Image>("TimerBar").fillAmount;
		// With the time scale at zero, a second of waiting must leave the timer bar exactly where
		// it was.
		Run("wait 1");
		Assert.Equal(timer, Get<Image>("TimerBar").fillAmount);
		Run("Buttons ResumeButtonClicked");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Obj("PausePanel").activeSelf);
	}

	[Theory]
	[InlineData("RestartButtonClicked", "SmallCity (Touch)")]
	[InlineData("NextButtonClicked", "SmallCity (Touch)")]
	[InlineData("HomeButtonClicked", "Main_Menu")]
	public void SceneButtonsLoadTheirScene(string button, string scene)
	{
		GameObject before = Obj("Buttons");
		// The reference taken before the load must compare equal to null afterwards, so the load
		// has to destroy the old scene's Buttons object.
		Run("Buttons " + button, "wait 0.1");
		Assert.Equal(scene, Engine.scene);
		Assert.True(before == null);
	}

	[Fact]
	public void AfterARestartTheScriptsFindTheNewScene()
	{
		// A restart followed by entering zone 1 on foot must still show the vehicle prompt, so the
		// handlers reach the new scene's objects and not the unloaded ones.
		Run("Buttons RestartButtonClicked", "wait 0.1", "enter 1 Player");
		Assert.True(Obj("ObjectivePanel").activeSelf);
		Assert.Contains("choose a vehicle", Get<Text>("Objective").text);
	}

	[Fact]
	public void GettingInTurnsTheCameraScriptsOffAndGettingOutTurnsFollowOn()
	{
		Run("Buttons GetInVehicle");
		Assert.False(Get<PlayerCamera>("MainCamera").enabled);
		Assert.False(Get<SmoothFollow>("MainCamera").enabled);
		// After getting out, only SmoothFollow comes back on, and PlayerCamera stays off.
		Run("Buttons GetOutVehicle");
		Assert.False(Get<PlayerCamera>("MainCamera").enabled);
		Assert.True(Get<SmoothFollow>("MainCamera").enabled);
	}
}
