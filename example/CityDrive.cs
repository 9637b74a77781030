/*
 * Creates every object of the driving scene in one pass, as the scene registered by name that the
 * host loads. Each new object joins the host's list in its constructor, so the order of the Make
 * calls is the order in which Start and each per-frame pass reach them; the comments below mark
 * where that matters. Make places an object under an optional parent at a local offset, Car
 * assembles one inactive player vehicle, and Clip names empty audio clips.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the CityDrive scene, the part that the engine's scene file would hold: the objects that
/// the scripts look up or are wired to, each script where its code implies. Clips and art are blank
/// placeholders.
/// </summary>
public static class CityDrive
{
	public static void Build()
	{
		// Made first, so its components come first in every frame pass; the MainCamera tag is what
		// Camera.main searches for.
		GameObject lCamera = Make("Main Camera", null, 0, 8, -20);
		lCamera.tag = "MainCamera";
		lCamera.AddComponent<Camera>();
		lCamera.AddComponent<CamFollowScript>().mCamPosOffset = new Vector3(0, 2, 6);
		lCamera.AddComponent<CamDetail>();

		Transform lUI = Make("UI Root").transform;
		Camera lNGUICam = Make("NGUI Cam", lUI, 0, 0, -10).AddComponent<Camera>();
		Make("StatsDisplay", lUI).AddComponent<UILabel>();
		Make("FailureMessage", lUI);
		Make("Logo", lUI).AddComponent<UISprite>();
		// The help button finds the panel before GameplayManager.Start hides it.
		Make("Help_Background", lUI);
		Make("ToggleHelp", lUI).AddComponent<ToggleHelp>();

		Transform lSelectUI = Make("_CarSelectUI", lUI).transform;
		Make("Button_Select_Compact", lSelectUI).AddComponent<Button_Select_Compact>();
		Make("Button_Select_Truck", lSelectUI).AddComponent<Button_Select_Truck>();
		Make("Button_Select_Muscle", lSelectUI).AddComponent<Button_Select_Muscle>();
		Make("Lock2", lSelectUI);
		Make("Lock3", lSelectUI);
		GameObject lViewport = Make("Car_Viewport", lSelectUI);
		lViewport.AddComponent<Camera>();
		UIViewport lFit = lViewport.AddComponent<UIViewport>();
		lFit.sourceCamera = lNGUICam;
		lFit.topLeft = Make("Viewport_TopLeft", lSelectUI, -2, 1, 0).transform;
		lFit.bottomRight = Make("Viewport_BottomRight", lSelectUI, 2, -1, 0).transform;

		Transform lGameUI = Make("_InGameUI", lUI).transform;
		Make("Needle", lGameUI);
		Make("Pizza_Count_Label", lGameUI).AddComponent<UILabel>();
		Make("Cash_Amount_Label", lGameUI).AddComponent<UILabel>();
		// Eight objects, named Slice_1 to Slice_8 rather than from zero.
		for(int i = 1; i <= 8; i++)
		{
			Make("Slice_" + i, lGameUI);
		}
		Make("Pizza_Arrow", lGameUI);
		Transform lDeliveryArrow = Make("Delivery_Arrow", lGameUI).transform;
		Make("Delivery_Arrow_Fill_Green", lDeliveryArrow).AddComponent<UISprite>();
		Make("Delivery_Arrow_Fill_Yellow", lDeliveryArrow).AddComponent<UISprite>();
		Make("Button_AccelerateDetect", lGameUI).AddComponent<Button_AccelerateDetect>();
		Make("Button_DecelerateDetect", lGameUI).AddComponent<Button_DecelerateDetect>();
		Make("Button_SteerLeft", lGameUI).AddComponent<Button_SteerLeft>();
		Make("Button_SteerRight", lGameUI).AddComponent<Button_SteerRight>();
		// An ordinary object under the UI root, handed to FuelArrow as its prefab; Instantiate
		// copies it together with its child Gas_Arrow_Direction and its component fields.
		GameObject lFuelArrowPrefab = Make("Gas_Arrow", lUI);
		Make("Gas_Arrow_Direction", lFuelArrowPrefab.transform);

		Make("SkidSmoke").AddComponent<ParticleSystem>();
		Make("_CarSelection");

		// Before GameplayManager, so that PizzaArrow finds Pizza_Arrow before _InGameUI hides.
		GameObject lShop = Make("Pizza_Shop", null, -20, 0, 10);
		lShop.AddComponent<PizzaCollectionDetection>();
		lShop.AddComponent<PizzaArrow>();
		Make("Pizza_Sign", lShop.transform, 0, 4, 0).AddComponent<RotateConstantlyScript>().YRot = 2.0f;

		GameObject lGasStation = Make("Gas_Station", null, 20, 0, 10);
		lGasStation.AddComponent<GasDetectionScript>();
		lGasStation.AddComponent<FuelArrow>().FuelArrowPrefab = lFuelArrowPrefab;

		Make("GameplayManager").AddComponent<GameplayManager>();
		PlayerSelectionScript lSelection = Make("PlayerSelection").AddComponent<PlayerSelectionScript>();
		Make("MobileInput").AddComponent<MobileInput>();
		AudioManager lMusic = Make("AudioManager").AddComponent<AudioManager>();
		lMusic.gameObject.AddComponent<AudioSource>();
		lMusic.MenuMusic = Clip("Menu_Music");
		lMusic.GameMusic = Clip("Game_Music");
		CarImpactAudio lImpacts = Make("CarImpactAudio").AddComponent<CarImpactAudio>();
		lImpacts.gameObject.AddComponent<AudioSource>();
		lImpacts.maImpacts = new List<AudioClip> { Clip("Impact_1"), Clip("Impact_2"), Clip("Impact_3") };
		Make("CarSkidAudio").AddComponent<CarSkidAudio>().gameObject.AddComponent<AudioSource>();
		Make("MarkNonStaticBatchAsRed").AddComponent<MarkNonStaticBatchAsRed>();

		// After GameplayManager, so that a house that times out is not lit again in the same frame.
		Transform lHouses = Make("Houses").transform;
		for(int i = 0; i < 4; i++)
		{
			// House_1 lands at (-30, 0, 40), House_2 at (30, 0, 40), House_3 at (-30, 0, -40) and
			// House_4 at (30, 0, -40).
			Make("House_" + (i + 1), lHouses, i % 2 == 0 ? -30 : 30, 0, i < 2 ? 40 : -40).AddComponent<PizzaDeliveryDetection>();
		}

		// The cars stand side by side at x = -5, 0 and 5 and are made last, so they follow every
		// other object in each frame.
		lSelection.PlayerCompact = Car("Compact", -5);
		lSelection.PlayerTruck = Car("Truck", 0);
		lSelection.PlayerMuscle = Car("Muscle", 5);
	}

	// Inactive until chosen. The model's forward faces backward, so the steered wheels sit at -z.
	static GameObject Car(string lName, float lrX)
	{
		GameObject lCar = Make(lName, null, lrX, 0.5f, 0);
		// A tag search finds only active objects, so the status line shows car=none until a car is
		// activated.
		lCar.tag = "Player";
		Rigidbody lBody = lCar.AddComponent<Rigidbody>();
		WheelCollider[] laWheels = new WheelCollider[4];
		for(int i = 0; i < 4; i++)
		{
			// Even indices go to x = -1 and odd ones to x = 1; indices 0 and 1 sit at z = -1.2 and
			// 2 and 3 at z = 1.2, so Wheel_0 is at (-1, -0.3, -1.2).
			GameObject lWheel = Make("Wheel_" + i, lCar.transform, i % 2 == 0 ? -1 : 1, -0.3f, i < 2 ? -1.2f : 1.2f);
			laWheels[i] = lWheel.AddComponent<WheelCollider>();
			lWheel.AddComponent<WheelSkidParticles>();
		}
		AccelScript lAccel = lCar.AddComponent<AccelScript>();
		lAccel.AttachedBody = lBody;
		// The two +z wheels drive, while indices 0 and 1 steer.
		lAccel.maDriveWheels = new List<WheelCollider> { laWheels[2], laWheels[3] };
		SteerScript lSteer = lCar.AddComponent<SteerScript>();
		lSteer.maSteerWheels = new List<WheelCollider> { laWheels[0], laWheels[1] };
		lSteer.SteeringWheel = Make("Steering_Wheel", lCar.transform, 0, 0.5f, -0.5f);
		lCar.AddComponent<PlayerDriveScript>();
		lCar.AddComponent<AssignCentreOfMass>().CenterOfMass = Make("Centre_Of_Mass", lCar.transform, 0, -0.5f, 0);
		lCar.AddComponent<CarImpactDetection>();
		// GasDetectionScript looks for the rigidbody two levels above the body collider.
		Make("Body_Collider", Make("Body", lCar.transform).transform).AddComponent<Collider>();
		// Deactivated while the scene is still being built, so no OnEnable reaches it; the load
		// enables only active roots, so the car first gets OnEnable when it is set active.
		lCar.SetActive(false);
		return lCar;
	}

	static GameObject Make(string lName, Transform lParent = null, float lrX = 0, float lrY = 0, float lrZ = 0)
	{
		GameObject lObject = new GameObject(lName);
		// The parent is set first, so the coordinates are local to lParent, or world ones for a
		// root.
		lObject.transform.parent = lParent;
		lObject.transform.localPosition = new Vector3(lrX, lrY, lrZ);
		return lObject;
	}

	static AudioClip Clip(string lName)
	{
		// An empty clip whose only content is its name, which the status line prints for the music
		// and the last impact.
		AudioClip lClip = new AudioClip();
		lClip.name = lName;
		return lClip;
	}
}
