/*
 * Drives the whole game through Play. Each test restarts the scene and feeds text commands: frames
 * with a held key, presses and releases of named buttons, stays at a named place, and set velocity
 * or hit strength. It then checks statics, interface objects and components. Most expected numbers
 * trace from the default start of $15 and 50 fuel.
 */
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

		// The log must show loading progress from 0.00, and once started the loading objects are
		// gone while the game's manager exists.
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

		// One menu frame is enough for the defaults: $15 shown with four digits, 50 fuel, the
		// in-game panels hidden and no house lit.
		Assert.Equal("$0015", Play.UI("Cash_Amount_Label").GetComponent<UILabel>().text);
		Assert.Equal(50.0f, GameplayManager.Fuel);
		Assert.All(new[] { "_InGameUI", "FailureMessage", "Help_Background", "Delivery_Arrow" }, n => Assert.False(Play.UI(n).activeSelf));
		Assert.Empty(Object.FindObjectsOfType(typeof(PizzaDeliveryDetection)));
		Assert.Equal("Pizzas Delivered : 0\nDistance Travelled : 0.00 miles.\nGas Bought : 0\nCash Earned : 0", Play.UI("StatsDisplay").GetComponent<UILabel>().text);
		Assert.Equal("Menu_Music", AudioManager.instance.audio.clip.name);
		Assert.True(AudioManager.instance.audio.isPlaying);
		// Alpha below 1 after one frame means the logo is fading; 50 frames later it is off and
		// the menu camera has moved.
		Assert.True(Play.UI("Logo").GetComponent<UISprite>().alpha < 1.0f);

		Play.Run("frames 50");
		Assert.False(Play.UI("Logo").activeSelf);
		Assert.NotEqual(lCameraStart, Camera.main.transform.position);
	}

	[Fact]
	public void CarChoice_LockedCarsAreIgnoredAndTheCompactIsChosen()
	{
		Play.Start();
		// With default stats the second and third cars are locked, so neither F2, F3 nor the truck
		// button chooses a car, and both lock icons stay shown.
		Play.Run("frames 1 F2", "frames 1 F3", "press Button_Select_Truck");

		Assert.Null(Play.Car);
		Assert.True(Play.UI("Lock2").activeSelf && Play.UI("Lock3").activeSelf);

		Play.Run("frames 1 F1");
		// F1 picks the compact, with fuel efficiency 2.0 and room for 4 pizzas.
		Assert.Equal("Compact", Play.Car.name);
		Assert.Equal(2.0f, GameplayManager.FuelEfficiency);
		Assert.Equal(4, GameplayManager.MaxPizzas);
		Assert.False(Play.UI("_CarSelectUI").activeSelf);
	}

	[Fact]
	public void CarChoice_ButtonsChooseTheUnlockedCars()
	{
		// 150 pizzas and 1500 miles pass both unlock thresholds (RuleTests shows 100 and 1000
		// suffice), so both locks hide.
		Play.Start(Play.Stats(150, 1500.0f));
		Play.Run("frames 1");
		Assert.False(Play.UI("Lock2").activeSelf || Play.UI("Lock3").activeSelf);

		Play.Run("press Button_Select_Muscle");
		Assert.Equal("Muscle", Play.Car.name);
		Assert.Equal(1.0f, GameplayManager.FuelEfficiency);
		Assert.Equal(6, GameplayManager.MaxPizzas);

		// The selection is reset between the two presses so the truck can be tried after the
		// muscle car.
		PlayerSelectionScript.instance.Reset();
		Play.Run("press Button_Select_Truck");
		Assert.Equal("Truck", Play.Car.name);
		Assert.Equal(1.5f, GameplayManager.FuelEfficiency);
		Assert.Equal(8, GameplayManager.MaxPizzas);
	}

	[Fact]
	public void GameStart_CameraFollowsTheCarAndTheGameUIAndMusicStart()
	{
		GameObject lCar = Play.Drive();
		// The camera-to-car distance at start is the baseline that must shrink over the next 30
		// frames.
		float lrDistance = (Camera.main.transform.position - lCar.transform.position).magnitude;
		Play.Run("frames 30");

		Assert.True(CamFollowScript.Tracking);
		Assert.Same(lCar, CamFollowScript.instance.FollowObject);
		Assert.True((Camera.main.transform.position - lCar.transform.position).magnitude < lrDistance);
		Assert.True(Play.UI("_InGameUI").activeSelf);
		Assert.False(Play.UI("StatsDisplay").activeSelf);
		Assert.Equal("Game_Music", AudioManager.instance.audio.clip.name);
		Assert.Single(Object.FindObjectsOfType(typeof(PizzaDeliveryDetection)));
	}

	[Fact]
	public void Driving_KeysSetTheDriveTorqueAndUseFuelByTheCarsEfficiency()
	{
		GameObject lCar = Play.Drive();
		AccelScript lAccel = lCar.GetComponent<AccelScript>();

		Play.Run("frames 2 W");
		Assert.Equal(6.25f, AccelScript.mrTorque);
		Assert.All(lAccel.maDriveWheels, w => Assert.Equal(-6.25f, w.motorTorque));
		// Expected fuel is 50 - 2 × 0.02 / 2.0 = 49.98: two frames of 0.02 each, divided by the
		// compact's efficiency.
		Assert.Equal(50.0f - 2 * 0.02f / 2.0f, GameplayManager.Fuel, 4);
		Assert.Equal(-2.56f, lCar.rigidbody.velocity.z, 4);
		Assert.True(GameplayManager.Game_DistanceTravelled > 0.0f);

		// Velocity is zeroed first; one frame of Q raises torque from 6.25 to 6.375, and a frame
		// with no key multiplies it by 0.9995, about 6.3718.
		Play.Run("velocity 0 0 0", "frames 1 Q");
		Assert.Equal(6.375f, AccelScript.mrTorque);
		Play.Run("frames 1");
		Assert.Equal(6.375f * 0.9995f, AccelScript.mrTorque, 4);
		Play.Run("frames 2 S");
		Assert.Equal(-0.25f, AccelScript.mrTorque);

		float lrFuel = GameplayManager.Fuel;
		Play.Run("frames 3 Z");
		// Z burns a fixed 1.0 fuel a frame, so three frames cost exactly 3.0.
		Assert.Equal(lrFuel - 3.0f, GameplayManager.Fuel, 4);
	}

	[Fact]
	public void Driving_SteeringKeysTurnTheWheelsAndAutoSteerStraightens()
	{
		GameObject lCar = Play.Drive();
		SteerScript lSteer = lCar.GetComponent<SteerScript>();

		Play.Run("frames 5 A");
		// Five frames of A steer past -40 degrees; every steered wheel takes that angle and the
		// car yaws left.
		Assert.True(SteerScript.mrSteer < -40.0f);
		Assert.All(lSteer.maSteerWheels, w => Assert.Equal(SteerScript.mrSteer, w.steerAngle));
		// The y angle reads in 0 to 360, so 346 to 350 means the steering wheel model is turned 10
		// to 14 degrees left.
		Assert.InRange(lSteer.SteeringWheel.transform.localEulerAngles.y, 360.0f - 14.0f, 360.0f - 10.0f);
		Assert.True(lCar.rigidbody.angularVelocity.y < 0.0f);

		Play.Run("frames 5 D");
		Assert.True(SteerScript.mrSteer > 40.0f);

		// After 20 idle frames the car is yawed 5 degrees right by hand; one frame later the
		// steering must oppose that, below -5.
		Play.Run("frames 20");
		lCar.transform.Rotate(0.0f, 5.0f, 0.0f);
		Play.Run("frames 1");
		Assert.True(SteerScript.mrSteer < -5.0f);
	}

	[Fact]
	public void Driving_OnScreenButtonsAccelerateReverseAndSteer()
	{
		Play.Drive();

		// Each on-screen button is held two frames after the previous one is released, mirroring
		// the W, S, A and D checks.
		Play.Run("press Button_AccelerateDetect", "frames 2");
		Assert.True(AccelScript.mrTorque >= 6.0f);
		Play.Run("release Button_AccelerateDetect", "press Button_DecelerateDetect", "frames 2");
		Assert.True(AccelScript.mrTorque < 0.0f);
		Play.Run("release Button_DecelerateDetect", "press Button_SteerLeft", "frames 2");
		Assert.True(SteerScript.mrSteer < -40.0f);
		Play.Run("release Button_SteerLeft", "press Button_SteerRight", "frames 2");
		Assert.True(SteerScript.mrSteer > 40.0f);
	}

	[Fact]
	public void Pickup_AddsAPizzaASecondWithItsSliceWhileTheArrowShowsOnlyWhenEmpty()
	{
		Play.Drive();
		Transform lArrow = Play.UI("Pizza_Arrow").transform;
		Assert.True(lArrow.gameObject.activeSelf);
		// The arrow's z angle is the direction from Play.ArrowAngle with a pull of 96, turned by
		// 270; a direction of 90 would give 0.
		Assert.Equal((Play.ArrowAngle(lArrow, 96.0f) + 270.0f) % 360.0f, lArrow.localEulerAngles.z, 1);

		// Staying 52 frames loads two of the compact's four pizzas, so Slice_2 shows and Slice_3
		// does not.
		Play.Run("enter Pizza_Shop 52");
		Assert.Equal(2, GameplayManager.CurrentPizzas);
		Assert.Equal("2/4", Play.UI("Pizza_Count_Label").GetComponent<UILabel>().text);
		Assert.True(Play.UI("Slice_2").activeSelf);
		Assert.False(Play.UI("Slice_3").activeSelf);
	}

	[Fact]
	public void Delivery_ALitHouseShowsItsArrowAndPaysTenInTheTipWindow()
	{
		Play.Drive();
		// One pizza is picked up, 30 frames let a house light, and 8 more bring up its arrow.
		Play.Run("enter Pizza_Shop 1", "frames 30");
		PizzaDeliveryDetection lHouse = Play.LitHouse();
		Play.Run("frames 8");
		Assert.True(lHouse.UIArrow.activeInHierarchy);
		Assert.Equal((Play.ArrowAngle(lHouse.UIArrow.transform, 48.0f) + 270.0f) % 360.0f, lHouse.UIArrow.transform.localEulerAngles.z, 1);
		// The tip window is already draining while the delivery window is still full.
		Assert.True(lHouse.TipOverlay.fillAmount < 1.0f);
		Assert.Equal(1.0f, lHouse.DeliveryOverlay.fillAmount);

		// Delivering inside the tip window adds 10 to the starting 15, giving 25.
		Play.Run("enter " + lHouse.name + " 1");
		Assert.Equal(0, GameplayManager.CurrentPizzas);
		Assert.Equal(25, GameplayManager.Cash);
		Assert.False(lHouse.gameObject.activeSelf || lHouse.UIArrow.activeSelf);
		Assert.Equal(1, GameplayManager.Game_PizzasDelivered);
	}

	[Fact]
	public void Fuel_StandingInThePumpBuysFuelUpToTheMaximumAndTheNeedleAndArrowFollow()
	{
		GameObject lCar = Play.Drive();
		// Two frames of Z leave 48 fuel and bring up the gas arrow, whose direction child uses a
		// pull of 48 and no 270 offset.
		Play.Run("frames 2 Z", "frames 1");
		Transform lArrow = GameObject.Find("Gas_Arrow(Clone)").transform;
		Assert.Equal(Play.ArrowAngle(lArrow, 48.0f), lArrow.Search("Gas_Arrow_Direction").localEulerAngles.z, 1);
		float lrNeedle = Play.UI("Needle").transform.localEulerAngles.z;

		// 14 frames at the pump cost 2 dollars for 24 gallons, 12 a dollar, taking fuel from 48 to
		// 72 and removing the gas arrow.
		Play.Run("enter Gas_Station 14");
		Assert.Equal(13, GameplayManager.Cash);
		Assert.Equal(48.0f + 24.0f, GameplayManager.Fuel);
		Assert.Equal(24.0f, GameplayManager.Game_GallonsBought);
		Assert.NotEqual(lrNeedle, Play.UI("Needle").transform.localEulerAngles.z);
		Assert.Null(GameObject.Find("Gas_Arrow(Clone)"));

		// A 40-frame stay fills to MaxFuel; another stay at full charges nothing and buys no
		// gallons.
		Play.Run("enter Gas_Station 40");
		Assert.Equal(GameplayManager.MaxFuel, GameplayManager.Fuel);
		int lnCash = GameplayManager.Cash;
		float lrGallons = GameplayManager.Game_GallonsBought;
		Play.Run("enter Gas_Station 40");
		Assert.Equal(lnCash, GameplayManager.Cash);
		Assert.Equal(lrGallons, GameplayManager.Game_GallonsBought);
	}

	[Fact]
	public void GameOver_ShowsTheFailureAndStatsThenReturnsToCarChoice()
	{
		GameObject lCar = Play.Drive();
		Vector3 lStart = lCar.transform.position;
		// Three frames of W cover some distance; 50 frames of Z at 1.0 each empty the roughly 50
		// fuel and end the game.
		Play.Run("frames 3 W", "frames 50 Z", "frames 2");
		Assert.True(Play.UI("FailureMessage").activeSelf && Play.UI("StatsDisplay").activeSelf);
		Assert.False(Play.UI("_InGameUI").activeSelf);
		Assert.DoesNotContain("Distance Travelled : 0.00", Play.UI("StatsDisplay").GetComponent<UILabel>().text);
		Assert.True(AudioManager.instance.audio.pitch < 1.0f);
		Assert.True(File.Exists(Path.Combine(Play.Folder, "PlayerStats.txt")));

		// The car is moved 10 units away so the later check proves the reset puts it back at its
		// start.
		lCar.transform.position = lStart + new Vector3(10.0f, 0.0f, 0.0f);
		Play.Run("frames 250");
		Assert.False(lCar.activeSelf);
		Assert.Equal(lStart, lCar.transform.position);
		Assert.Equal(Vector3.zero, lCar.rigidbody.velocity);
		Assert.False(CamFollowScript.Tracking);
		Assert.True(Play.UI("_CarSelectUI").activeSelf);
		Assert.False(Play.UI("FailureMessage").activeSelf);
		Assert.Equal("Menu_Music", AudioManager.instance.audio.clip.name);
		Assert.Equal("$0015", Play.UI("Cash_Amount_Label").GetComponent<UILabel>().text);
		Assert.Equal(50.0f, GameplayManager.Fuel);
	}

	[Fact]
	public void LifetimeStats_AreSavedOnPauseAndQuitAndReadBackAtStart()
	{
		Play.Drive();
		string lFile = Path.Combine(Play.Folder, "PlayerStats.txt");
		Play.Run("pause");
		// Pausing writes 16 bytes, the four 4-byte fields of Play.Stats.
		Assert.Equal(16, File.ReadAllBytes(lFile).Length);

		Play.Run("velocity 50 0 0", "frames 100", "quit");
		// The restart reuses the same folder, so the file written on quit is read back.
		Play.Start(null, Play.Folder);
		Play.Run("frames 1");
		Assert.Contains("Distance Travelled : 2.00 miles.", Play.UI("StatsDisplay").GetComponent<UILabel>().text);
		Assert.Equal(2.0f, GameplayManager.instance.Stat_DistanceTravelled, 3);
	}

	[Fact]
	public void Impacts_PlayARandomClipOnlyAboveTheThreshold()
	{
		Play.Drive();
		AudioSource lAudio = CarImpactAudio.instance.audio;
		// An impact of 3 plays nothing; 3.2 plays one of the impact clips at a pitch from 0.8 to
		// 1.2.
		Play.Run("hit 3");
		Assert.Null(lAudio.lastOneShot);

		Play.Run("hit 3.2");
		Assert.Contains(lAudio.lastOneShot, CarImpactAudio.instance.maImpacts);
		Assert.InRange(lAudio.pitch, 0.8f, 1.2f);
	}

	[Fact]
	public void Skids_SlidingEmitsSmokeAndRaisesTheSkidSoundWhichFadesAfter()
	{
		Play.Drive();
		AudioSource lSound = GameObject.Find("CarSkidAudio").GetComponent<AudioSource>();
		// Sliding sideways for four frames leaves four smoke particles and the skid sound on; 200
		// frames driving straight let it stop.
		Play.Run("velocity 3 0 -3", "frames 4");
		Assert.Equal(4, GameObject.Find("SkidSmoke").particleSystem.particleCount);
		Assert.True(CarSkidAudio.mrSkidValue > 0.0f && lSound.isPlaying);

		Play.Run("velocity 0 0 -3", "frames 200");
		Assert.False(lSound.isPlaying);
	}

	[Fact]
	public void Help_TheButtonTogglesThePanelOnPress()
	{
		Play.Start();
		// The release must not toggle back: press then release leaves help shown, and the next
		// press hides it.
		Play.Run("frames 1", "press ToggleHelp", "release ToggleHelp");
		Assert.True(Play.UI("Help_Background").activeSelf);
		Play.Run("press ToggleHelp");
		Assert.False(Play.UI("Help_Background").activeSelf);
	}

	[Fact]
	public void SceneHelpers_DoTheirWorkAtStartAndEachFrame()
	{
		Play.Start();
		Play.Run("frames 3");

		// Three frames are enough for the helpers: fog off, the sign turned 6 degrees, every
		// MarkNonStaticBatchAsRed removed and the car viewport fitted to the screen.
		Assert.False(RenderSettings.fog);
		Assert.Equal(6.0f, GameObject.Find("Pizza_Sign").transform.localEulerAngles.y, 3);
		Assert.Empty(Object.FindObjectsOfType(typeof(MarkNonStaticBatchAsRed)));
		Camera lViewport = Play.UI("Car_Viewport").GetComponent<Camera>();
		Assert.InRange(lViewport.rect.x, 0.3f, 0.5f);
		Assert.Equal(lViewport.rect.height, lViewport.orthographicSize);
		Assert.True(lViewport.rect.width > lViewport.rect.height);

		Play.Run("frames 1 F1");
		Assert.Equal(new Vector3(0.0f, -0.5f, 0.0f), Play.Car.rigidbody.centerOfMass);
	}
}
