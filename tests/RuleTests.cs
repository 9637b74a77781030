using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on, and the two slips mended in the scripts.
/// </summary>
public class RuleTests
{
	[Fact]
	public void Skids_ACarChosenAfterAGameOverStillSkids()
	{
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
		Play.Start(Play.Stats(100, 1000.0f));
		Play.Run("frames 1");
		Assert.False(Play.UI("Lock2").activeSelf);
		Assert.False(Play.UI("Lock3").activeSelf);

		Play.Run("frames 1 F2");
		Assert.Equal("Truck", Play.Car.name);
	}
}
