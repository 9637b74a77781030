using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game, run through the CityDrive scene and the stand-in's frames
/// with the example's commands.
/// </summary>
public class JobTests
{
	[Fact]
	public void Loading_ShowsProgressThenCityDriveReplacesTheLoadingScene()
	{
		Play.Start();

		Assert.Contains("Loaded : 0.00", Play.Log);
		Assert.Null(GameObject.Find("Loading"));
		Assert.NotNull(GameObject.Find("GameplayManager"));
	}

	[Fact]
	public void Menu_HidesTheGameUIShowsDefaultStatsAndPlaysMenuMusic()
	{
		Play.Start();
		Vector3 lCameraStart = Camera.main.transform.position;
		Play.Run("frames 1");

		Assert.Equal("$0015", Play.UI("Cash_Amount_Label").GetComponent<UILabel>().text);
		Assert.Equal(50.0f, GameplayManager.Fuel);
		Assert.All(new[] { "_InGameUI", "FailureMessage", "Help_Background", "Delivery_Arrow" }, n => Assert.False(Play.UI(n).activeSelf));
		Assert.Empty(Object.FindObjectsOfType(typeof(PizzaDeliveryDetection)));
		Assert.Equal("Pizzas Delivered : 0\nDistance Travelled : 0.00 miles.\nGas Bought : 0\nCash Earned : 0", Play.UI("StatsDisplay").GetComponent<UILabel>().text);
		Assert.Equal("Menu_Music", AudioManager.instance.audio.clip.name);
		Assert.True(AudioManager.instance.audio.isPlaying);
		Assert.True(Play.UI("Logo").GetComponent<UISprite>().alpha < 1.0f);

		Play.Run("frames 50");
		Assert.False(Play.UI("Logo").activeSelf);
		Assert.NotEqual(lCameraStart, Camera.main.transform.position);
	}
}
