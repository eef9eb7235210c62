/*
 * Opens the farm menu from a new save with the taxi owned and checks plot prices, buying water,
 * planting and harvest through Play commands and saved ES2 keys. Open sets the first plot's
 * ownership and the seed count, and lets a test write more keys before the menu opens. Due writes
 * a crop's due time as the string of DateTime.ToBinary, the form the planting test reads back.
 */
using System;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class FarmTests
{
	/// <summary>A first run with the taxi owned, plot 1 owned or not and some seeds, then the farm opened.</summary>
	static void Open(int field1, int seeds, Action save = null)
	{
		Play.FirstRun();
		ES2.Save(1, "CAR1");
		ES2.Save(field1, "FIELD1");
		ES2.Save(seeds, "PLAYER_SEED");
		save?.Invoke();
		Play.Run("tap MENU_MANAGER.OPEN_FERM", "wait 0.5");
		Assert.Equal("active", Play.Show("MENU_MANAGER.FARMMENU_UI"));
	}

	static string Due(DateTime time) { return time.ToBinary().ToString(); }

	[Fact]
	public void OpeningShowsTheStockAndTheLockedPlotsPrices()
	{
		Open(0, 4);
		// A new save opens with 3500 money and full water.
		Assert.Equal("3500", Play.Show("FARM_MANAGER.CURRENT_MONEY_TXT"));
		Assert.Equal("4", Play.Show("FARM_MANAGER.CURRENT_SEED_TXT"));
		Assert.Equal("1", Play.Show("FARM_MANAGER.WATER_LEVEL"));
		Assert.Equal("active", Play.Show("FARM_MANAGER.LOCKED_UI"));
		// Plot 1 costs 1000 and is affordable; plot 2 costs 7000, more than the 3500 held, so
		// BUY_BUTTON turns off.
		Assert.Equal("1000", Play.Show("FARM_MANAGER.COST_TXT"));
		Assert.Equal("True", Play.Show("BUY_BUTTON.interactable"));
		Play.Run("tap FARM_MANAGER.NEXT_FIELD");
		Assert.Equal("7000", Play.Show("FARM_MANAGER.COST_TXT"));
		Assert.Equal("False", Play.Show("BUY_BUTTON.interactable"));
		Assert.Equal("active", Play.Show("FARM_MANAGER.FIELD_2_OBJ"));
		Assert.Equal("inactive", Play.Show("FARM_MANAGER.FIELD_1_OBJ"));
		Play.Run("tap FARM_MANAGER.BACK_FIELD", "tap FARM_MANAGER.BACK_FIELD");
		// Two steps back from plot 2 pass plot 1 and land on a plot priced 12000.
		Assert.Equal("12000", Play.Show("FARM_MANAGER.COST_TXT"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void BuyingAPlotAndWaterTakesTheirPrices()
	{
		Open(0, 0, () => ES2.Save(.4f, "WATER"));
		Play.Run("tap FARM_MANAGER.BUY_FIELD");
		// Buying plot 1 takes 1000: 3500 - 1000 = 2500.
		Assert.Equal("2500", Play.Show("PLAYER_MONEY"));
		Assert.Equal("1", Play.Show("FIELD1"));
		Assert.Equal("inactive", Play.Show("FARM_MANAGER.LOCKED_UI"));
		Assert.Equal("active", Play.Show("FARM_MANAGER.WATER_UI"));
		Play.Run("tap FARM_MANAGER.ADD_WATER_");
		// One water purchase costs 10 and adds 0.2: 0.4 rises to 0.6 and money drops to 2490.
		Assert.Equal("2490", Play.Show("PLAYER_MONEY"));
		Assert.Equal("0.6", Play.Show("WATER"));

		// Left while viewing locked plot 2, the farm reopens on owned plot 1 with its water panel.
		ES2.Save(9, "PLAYER_MONEY");
		Play.Run("tap FARM_MANAGER.NEXT_FIELD", "tap MENU_MANAGER.CLOSE_FERM", "tap MENU_MANAGER.OPEN_FERM", "tap FARM_MANAGER.ADD_WATER_");
		Assert.Equal("inactive", Play.Show("FARM_MANAGER.LOCKED_UI"));
		Assert.Equal("active", Play.Show("FARM_MANAGER.WATER_UI"));
		// With 9 money the water tap buys nothing: money and water stay as they were.
		Assert.Equal("9", Play.Show("PLAYER_MONEY"));
		Assert.Equal("0.6", Play.Show("WATER"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PlantingTakesSeedsAndWaterAndTheCropTellsItsTimeLeft()
	{
		Open(1, 4);
		Play.Run("touch F1_S0");
		// One planting takes two seeds and 0.2 water: 4 seeds drop to 2, and water 1 drops to 0.8.
		Assert.Equal("2", Play.Show("PLAYER_SEED"));
		Assert.Equal("0.8", Play.Show("WATER"));
		Assert.Equal("2", Play.Show("FARM_MANAGER.CURRENT_SEED_TXT"));
		TimeSpan left = DateTime.FromBinary(long.Parse(ES2.Load<string>("F1_S0_TIME"))) - DateTime.Now;
		// The crop comes due 24 hours after planting.
		Assert.InRange(left.TotalHours, 23.9, 24);
		Assert.NotNull(GameObject.Find("SEED_LOW(Clone)"));
		Play.Run("touch F1_S0");
		// Touching a growing crop shows its time left in hours and minutes and takes no further
		// seeds.
		Assert.Equal("23:59", Play.Show("FARM_MANAGER.TIME_TXT"));
		Assert.Equal("active", Play.Show("FARM_MANAGER.INFO_UI"));
		Assert.Equal("2", Play.Show("PLAYER_SEED"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PlantingWithoutSeedsOrWaterWarnsAndSpendsNothing()
	{
		Open(1, 1);
		Assert.Equal("inactive", Play.Show("FARM_MANAGER.WARN_SEED"));
		Play.Run("touch F1_S0");
		// One seed is short of the two a planting needs, so the seed warning shows and nothing
		// changes; an unset key reads as an empty string.
		Assert.Equal("active", Play.Show("FARM_MANAGER.WARN_SEED"));
		Assert.Equal("inactive", Play.Show("FARM_MANAGER.WARN_WATER"));
		Assert.Equal("1", Play.Show("PLAYER_SEED"));
		Assert.Equal("1", Play.Show("WATER"));
		Assert.Equal("", Play.Show("F1_S0_TIME"));

		ES2.Save(6, "PLAYER_SEED");
		ES2.Save(.1f, "WATER");
		Play.Run("tap FARM_MANAGER.CLOSE_WARN", "tap MENU_MANAGER.CLOSE_FERM", "tap MENU_MANAGER.OPEN_FERM", "touch F1_S0");
		// With seeds enough but only 0.1 water, the water warning shows instead.
		Assert.Equal("active", Play.Show("FARM_MANAGER.WARN_WATER"));
		Assert.Equal("inactive", Play.Show("FARM_MANAGER.WARN_SEED"));
		Assert.Equal("6", Play.Show("PLAYER_SEED"));
		Assert.Equal("", Play.Show("F1_S0_TIME"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ARipeCropSellsForFiftyAndAWitheredOneIsClearedForFree()
	{
		Open(1, 0, () =>
		{
			// One crop due today, which is ripe, and one due a day earlier, which has withered.
			ES2.Save(Due(DateTime.Today), "F1_S1_TIME");
			ES2.Save(Due(DateTime.Today.AddDays(-1)), "F1_S2_TIME");
		});
		Assert.NotNull(GameObject.Find("SEED_MAX(Clone)"));
		Play.Run("touch F1_S1");
		// Selling a ripe crop pays 50, counts one sale in SALE_ALL and frees the slot.
		Assert.Equal("3550", Play.Show("PLAYER_MONEY"));
		Assert.Equal("1", Play.Show("SALE_ALL"));
		Assert.Equal("", Play.Show("F1_S1_TIME"));
		Assert.Equal("True", Play.Show("F1_S1.FREE"));
		Assert.Null(GameObject.Find("SEED_MAX(Clone)"));

		Assert.Equal("False", Play.Show("F1_S2.FREE"));
		// The withered crop is cleared through SF_OFF_ without pay.
		Play.Run("touch SF_OFF_");
		Assert.Equal("", Play.Show("F1_S2_TIME"));
		Assert.Equal("True", Play.Show("F1_S2.FREE"));
		Assert.Equal("3550", Play.Show("PLAYER_MONEY"));
		Assert.Null(GameObject.Find("SEED_OFF(Clone)"));
		Assert.Empty(Engine.Errors);
	}
}
