/*
 * Pushes the same Play commands into edge cases and checks cash, fuel, pizza counts and how many
 * houses are lit.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on: a full car, late and unserved deliveries, the
/// pump's refusals, the rising difficulty, an unreadable stats file, the skid wheels and the locks.
/// </summary>
public class RuleTests
{
	static int Lit()
	{
		return Object.FindObjectsOfType(typeof(PizzaDeliveryDetection)).Length;
	}

	[Fact]
	public void Pickup_AFullCarIgnoresMorePizzas()
	{
		Play.Drive();
		// 300 frames in the shop would load far more, but the compact holds 4.
		Play.Run("enter Pizza_Shop 300");

		Assert.Equal(4, GameplayManager.CurrentPizzas);
		Assert.Equal("4/4", Play.UI("Pizza_Count_Label").GetComponent<UILabel>().text);
	}

	[Fact]
	public void Delivery_NeedsAPizzaPaysFiveLateAndAnUnservedHouseTurnsOff()
	{
		Play.Drive();
		Play.Run("frames 30");
		PizzaDeliveryDetection lHouse = Play.LitHouse();
		// A lit house entered with no pizza stays lit and pays nothing.
		Play.Run("enter " + lHouse.name + " 1");
		Assert.True(lHouse.gameObject.activeSelf);
		Assert.Equal(15, GameplayManager.Cash);

		// 1510 frames, 30.2 seconds at 0.02 each, pass the tip window, so the late delivery pays
		// only 5.
		Play.Run("enter Pizza_Shop 1", "frames 1510", "enter " + lHouse.name + " 1");
		Assert.Equal(20, GameplayManager.Cash);
		Assert.False(lHouse.gameObject.activeSelf);

		Play.Run("frames 30");
		PizzaDeliveryDetection lUnserved = Play.LitHouse();
		int lnFrames = 0;
		// The loop stops when the unserved house turns off or after 3000 frames; it must have
		// stayed lit 44 to 45.1 seconds.
		for(; lUnserved.gameObject.activeSelf && lnFrames < 3000; lnFrames++)
		{
			Play.Run("frames 1");
		}
		Assert.InRange(lnFrames * Time.deltaTime, 44.0f, 45.1f);
		Assert.False(lUnserved.UIArrow.activeSelf);
	}

	[Fact]
	public void Fuel_ThePumpSellsNothingToAMovingCarOrToOneHoldingOneDollar()
	{
		Play.Drive();
		// A car moving at 1 on x buys nothing, so cash stays 15 and fuel stays at 40 after ten
		// frames of Z.
		Play.Run("frames 10 Z", "velocity 1 0 0", "enter Gas_Station 20");
		Assert.Equal(15, GameplayManager.Cash);
		Assert.Equal(40.0f, GameplayManager.Fuel);

		GameplayManager.Cash = 2;
		// With 2 dollars the pump sells one dollar's worth, 12 gallons, and leaves the last
		// dollar.
		Play.Run("velocity 0 0 0", "enter Gas_Station 300");
		Assert.Equal(1, GameplayManager.Cash);
		Assert.Equal(52.0f, GameplayManager.Fuel);
	}

	[Fact]
	public void Delivery_TheDifficultyRisesAfterFiveDeliveries()
	{
		Play.Drive();
		for(int i = 0; i < 5; i++)
		{
			// Each pass picks up one pizza and delivers it to the single lit house; after five,
			// 300 frames light two at once.
			Play.Run("enter Pizza_Shop 51");
			Assert.Equal(1, Lit());
			Play.Run("enter " + Play.LitHouse().name + " 1");
		}
		Assert.Equal(5, GameplayManager.Game_PizzasDelivered);

		Play.Run("frames 300");
		Assert.Equal(2, Lit());
	}

	[Fact]
	public void LifetimeStats_AnUnreadableFileIsLoggedAndTheDefaultsStay()
	{
		// Two bytes are too short for the 16-byte layout, so the error is logged, the defaults
		// stay and the file is left as it was.
		Play.Start(new byte[] { 1, 2 });
		Play.Run("frames 1");

		Assert.Contains("Error reading stats file", Play.Log);
		Assert.Equal(0, GameplayManager.instance.Stat_PizzasDelivered);
		Assert.True(Play.UI("Lock2").activeSelf);
		Assert.Equal(2, File.ReadAllBytes(Path.Combine(Play.Folder, "PlayerStats.txt")).Length);
	}

	[Fact]
	public void Skids_ACarChosenAfterAGameOverStillSkids()
	{
		// 100 pizzas unlock the truck; the run plays one game to failure, waits out the failure
		// screen, then picks the truck with F2.
		Play.Start(Play.Stats(100, 0.0f));
		Play.Run("frames 1 F1", "frames 2", "frames 60 Z", "frames 250", "frames 1 F2", "frames 2");
		Assert.Equal("Truck", Play.Car.name);

		Play.Run("velocity 3 0 -3", "frames 8");
		Assert.True(GameObject.Find("SkidSmoke").particleSystem.particleCount > 0);
		Assert.True(CarSkidAudio.mrSkidValue > 0.0f);
	}

	[Fact]
	public void CarChoice_LocksHideAtTheThresholdsThatUnlockTheCars()
	{
		// Exactly 100 pizzas and 1000 miles hide both locks.
		Play.Start(Play.Stats(100, 1000.0f));
		Play.Run("frames 1");
		Assert.False(Play.UI("Lock2").activeSelf);
		Assert.False(Play.UI("Lock3").activeSelf);

		Play.Run("frames 1 F2");
		Assert.Equal("Truck", Play.Car.name);
	}
}
