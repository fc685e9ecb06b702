/*
 * Checks buying and burning fuel. Each price buys a fixed amount, and a purchase is refused when
 * coins are short or the tank is already full. Driving burns fuel at the set rate, and the fuel
 * and cash labels follow the values saved through GameManager. A fresh profile starts with 60 fuel
 * and 0 coins.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FuelTests : SceneTest
{
	public FuelTests() : base("SmallCity (Touch)") { }

	[Theory]
	[InlineData(80, 20)]
	[InlineData(150, 40)]
	[InlineData(250, 60)]
	[InlineData(350, 80)]
	[InlineData(500, 100)]
	public void BuyingFuelSpendsItsPriceAndShowsBoth(int price, int amount)
	{
		// The 20 extra coins mean exactly 20 remain after paying, whatever the price.
		GameManager.AddCoin(price + 20);
		Run("FuelSystem BuyFuel " + price);
		// Stored fuel may exceed 100 while the label is capped: 60 + 100 = 160 is saved, yet the
		// label shows "Fuel left: 100%".
		Assert.Equal(60 + amount, GameManager.GetFuel());
		Assert.Equal(20, GameManager.GetCoin());
		Assert.Equal("Fuel left: " + System.Math.Min(100, 60 + amount) + "%", Get<Text>("FuelText").text);
		Assert.Equal("20", Get<Text>("CashText").text);
	}

	[Fact]
	public void ShortOfCoinsBuysNothing()
	{
		GameManager.AddCoin(50);
		// 50 coins is less than the price of 80, so the purchase is refused and nothing changes.
		Run("FuelSystem BuyFuel 80");
		Assert.True(Obj("ObjectivePanel").activeSelf);
		Assert.Contains("You are Out of Coins!!!", Get<Text>("Objective").text);
		Assert.Equal(60, GameManager.GetFuel());
		Assert.Equal(50, GameManager.GetCoin());
	}

	[Fact]
	public void AFullTankBuysNothing()
	{
		GameManager.AddCoin(300);
		// The first purchase takes fuel from 60 to exactly 100, so the second is refused and 300 -
		// 150 = 150 coins remain.
		Run("FuelSystem BuyFuel 150", "FuelSystem BuyFuel 80");
		Assert.Contains("Fuel tank is full!!!", Get<Text>("Objective").text);
		Assert.Equal(100, GameManager.GetFuel());
		Assert.Equal(150, GameManager.GetCoin());
	}

	[Fact]
	public void DrivingUsesUpTheSavedFuel()
	{
		// With the rate set to 5, one ReduceFuel takes the saved fuel from 60 to 55.
		Get<FuelSystem>("FuelSystem").fuelConsumptionRate = 5;
		Run("FuelSystem ReduceFuel");
		Assert.Equal(55, GameManager.GetFuel());
		Assert.Equal("Fuel left: 55%", Get<Text>("FuelText").text);
	}

	[Fact]
	public void FirstStartGivesSixtyFuelOncePerProfile()
	{
		Assert.Equal(60, GameManager.GetFuel());
		Assert.Equal("Fuel left: 60%", Get<Text>("FuelText").text);
		// A restart keeps the same preferences file, so fuel stays at 60 and is not raised to 120.
		Run("Buttons RestartButtonClicked", "wait 0.1");
		Assert.Equal(60, GameManager.GetFuel());
	}

	[Fact]
	public void FuelPanelOpensAndCloses()
	{
		Run("FuelSystem BuyFuelButtonClicked");
		Assert.True(Obj("FuelPanel").activeSelf);
		Run("FuelSystem FuelPanelExitClicked");
		Assert.False(Obj("FuelPanel").activeSelf);
	}
}
