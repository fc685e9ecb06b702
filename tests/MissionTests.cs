/*
 * Follows a mission from start to end. Keeping the car in a numbered zone fills the level bar,
 * then a passenger is picked up and a level starts. Parking with the passenger wins 50 coins for
 * 20 fuel, and running out of time fails the level and takes fuel and coins. "enter" and "exit"
 * move an object into or out of a zone, and "wait" advances game time, so the tests pin down when
 * each bar and panel changes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : SceneTest
{
	public MissionTests() : base("SmallCity (Touch)") { }

	static string Objective => Get<Text>("Objective").text;

	[Fact]
	public void OnFootAZoneAsksForAVehicleAndTheParkingForTheCar()
	{
		Run("enter 1 Player");
		Assert.True(Obj("ObjectivePanel").activeSelf);
		Assert.Contains("You should choose a vehicle", Objective);
		Run("enter CarParking Player");
		Assert.Contains("Came here within your Car", Objective);
	}

	[Fact]
	public void TheCarWithNoFuelCanNotStartAMission()
	{
		// Starting fuel is 60, so this empties the tank.
		GameManager.AddFuel(-60);
		Run("enter 1 Car", "wait 1");
		Assert.Contains("Out of fuel!!!", Objective);
		// With an empty tank the car never starts the loading bar.
		Assert.False(Obj("LevelLoading").activeSelf);
	}

	[Fact]
	public void TheCarStayingInAZoneFillsTheBarThenPicksUpThePassengerAndStartsALevel()
	{
		// The cut-scene point is moved to a known spot so the passenger's placement there can be
		// checked exactly.
		Obj("CutScenePoint2").transform.position = new Vector3(5f, 0f, 5f);
		Run("enter 2 Car", "wait 2.5");
		Assert.True(Obj("LevelLoading").activeSelf);
		// At 2.5 seconds the bar is about half full (checked to one decimal place), so it takes
		// roughly five seconds to fill. The passenger appears within the following 2.7 seconds.
		Assert.Equal(0.5f, Get<Image>("LevelBar").fillAmount, 1);
		Assert.Null(Obj("PassengerPrefab(Clone)"));
		Run("wait 2.7");
		Transform passenger = Obj("PassengerPrefab(Clone)").transform;
		Assert.Equal((5f, 0f, 5f), (passenger.position.x, passenger.position.y, passenger.position.z));
		Assert.Equal("Car", passenger.parent.gameObject.name);
		// The zone's number, 2, is saved as Levelnumber.
		Assert.Equal(2, PlayerPrefs.GetInt("Levelnumber"));
		Assert.True(Obj("LevelsIndication").activeSelf);
		Run("wait 2");
		Assert.False(Obj("LevelsIndication").activeSelf);
		// Single demands that exactly one of Level0 and Level1 is active. Its last character minus
		// '0' gives the digit, for example '1' - '0' = 1, and the StandingPoint with that number
		// must be on.
		int level = new[] { "Level0", "Level1" }.Single(name => Obj(name).activeSelf).Last() - '0';
		Assert.True(Obj("StandingPoint" + level).activeSelf);
	}

	[Fact]
	public void LeavingTheZoneResetsTheBar()
	{
		Run("enter 1 Car", "wait 2", "exit 1 Car");
		Assert.False(Obj("LevelLoading").activeSelf);
		// Leaving the zone drops the bar to 0, and a further second must not refill it.
		Assert.Equal(0f, Get<Image>("LevelBar").fillAmount);
		Run("wait 1");
		Assert.Equal(0f, Get<Image>("LevelBar").fillAmount);
	}

	[Fact]
	public void ParkingAfterAPickUpWinsWithFiftyCoinsForTwentyFuel()
	{
		// The pick-up finishes within 8.2 seconds. After parking, the win panel is still hidden at
		// 0.1 seconds and shown by 4.1.
		Run("enter 1 Car", "wait 8.2", "exit 1 Car", "enter CarParking Car", "wait 0.1");
		Assert.Equal("Car", Obj("PassengerPrefab(Clone)").transform.parent.gameObject.name);
		Assert.False(Obj("WinPoint").activeSelf);
		Assert.False(Obj("WinPanel").activeSelf);
		Run("wait 4");
		Assert.True(Obj("WinPanel").activeSelf);
		// The win takes 20 fuel and gives 50 coins: 60 - 20 = 40 and 0 + 50 = 50, and both labels
		// match.
		Assert.Equal(40, GameManager.GetFuel());
		Assert.Equal(50, GameManager.GetCoin());
		Assert.Equal("Fuel left: 40%", Get<Text>("FuelText").text);
		Assert.Equal("50", Get<Text>("CashText").text);
	}

	[Fact]
	public void AWinOnAFullTankSpendsNoFuelAndStopsTheTimer()
	{
		// 60 + 40 fills the tank to 100. The win then takes no fuel, and 100 seconds later the
		// level has still not failed.
		GameManager.AddFuel(40);
		Run("enter CarParking Car", "wait 4.2");
		Assert.True(Obj("WinPanel").activeSelf);
		Assert.Equal(100, GameManager.GetFuel());
		Assert.Equal(50, GameManager.GetCoin());
		Run("wait 100");
		Assert.False(Obj("FailPanel").activeSelf);
	}

	[Fact]
	public void LeavingTheParkingResetsTheWinBar()
	{
		Run("enter CarParking Car", "wait 0.04", "exit CarParking Car");
		Assert.False(Obj("WinLoading").activeSelf);
		Assert.Equal(0f, Get<Image>("WinBar").fillAmount);
		Assert.Equal(0, Get<LevelHandler>("LevelHandler").a);
	}

	[Fact]
	public void TheObjectiveOpensTwoSecondsIntoTheLevelAndOkClosesIt()
	{
		Run("wait 1.9");
		Assert.False(Obj("ObjectivePanel").activeSelf);
		Run("wait 0.2");
		Assert.True(Obj("ObjectivePanel").activeSelf);
		Assert.Equal(Get<Text>("ObjectiveText").text, Objective);
		Run("LevelHandler ObjecOkClicked");
		Assert.False(Obj("ObjectivePanel").activeSelf);
	}

	[Fact]
	public void WhenTheTimerRunsOutTimeStopsAndFuelAndCoinsAreTaken()
	{
		// The timer runs out between 99 and 101 seconds. The fail stops time and takes 20 fuel and
		// 50 coins, and coins may go below zero: 0 - 50 = -50.
		Run("wait 99");
		Assert.False(Obj("FailPanel").activeSelf);
		Run("wait 2");
		Assert.True(Obj("FailPanel").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(40, GameManager.GetFuel());
		Assert.Equal(-50, GameManager.GetCoin());
	}

	[Fact]
	public void AFailWithNoFuelTakesOnlyCoins()
	{
		GameManager.AddFuel(-60);
		// With an empty tank the fail takes only coins, so fuel stays at 0 rather than dropping to
		// -20.
		Run("LevelHandler FailCall");
		Assert.True(Obj("FailPanel").activeSelf);
		Assert.Equal(0, GameManager.GetFuel());
		Assert.Equal(-50, GameManager.GetCoin());
	}

	[Fact]
	public void AnimationEventsStartALevelAndOpenTheWinPanel()
	{
		Run("Passenger GameWinAnimEvent");
		Assert.True(Obj("WinPanel").activeSelf);
		Obj("MainCamera").SetActive(false);
		// MissionStartEvent hides the Passenger object, turns the main camera back on, hides the
		// level indication and turns on one of the two levels.
		Run("Passenger MissionStartEvent");
		Assert.False(Obj("Passenger").activeSelf);
		Assert.True(Obj("MainCamera").activeSelf);
		Assert.False(Obj("LevelsIndication").activeSelf);
		Assert.True(Obj("Level0").activeSelf || Obj("Level1").activeSelf);
	}
}
