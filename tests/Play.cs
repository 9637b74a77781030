using System.IO;
using UnityEngine;
using Xunit;

// The scripts' statics outlive a scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, with the statics that outlive a scene reset, the stats file
/// in a new folder and the console captured.
/// </summary>
static class Play
{
	static StringWriter mLog;

	public static string Folder { get; private set; }

	public static string Log { get { return mLog.ToString(); } }

	public static void Start(byte[] laStatsFile = null, string lFolder = null)
	{
		GameplayManager.CurrentPizzas = 0;
		GameplayManager.MaxPizzas = 8;
		GameplayManager.FuelEfficiency = 1.0f;
		GameplayManager.Game_PizzasDelivered = 0;
		GameplayManager.Game_DistanceTravelled = 0.0f;
		GameplayManager.Game_GallonsBought = 0.0f;
		GameplayManager.Game_CashEarned = 0.0f;
		GameplayManager.NeedleUpdateForce = 0.0f;
		AccelScript.mrTorque = 0.0f;
		SteerScript.mrSteer = 0.0f;
		CarSkidAudio.mrSkidValue = 0.0f;
		RenderSettings.fog = true;
		Folder = lFolder ?? Directory.CreateTempSubdirectory().FullName;
		Application.persistentDataPath = Folder;
		if(laStatsFile != null)
		{
			File.WriteAllBytes(Path.Combine(Folder, "PlayerStats.txt"), laStatsFile);
		}
		mLog = new StringWriter();
		System.Console.SetOut(mLog);
		Program.Start();
	}

	// A stats file as GameplayManager writes it: pizzas delivered, miles, gas bought, cash earned.
	public static byte[] Stats(int lnPizzas, float lrMiles)
	{
		MemoryStream lStream = new MemoryStream();
		BinaryWriter lWriter = new BinaryWriter(lStream);
		lWriter.Write(lnPizzas);
		lWriter.Write(lrMiles);
		lWriter.Write(0.0f);
		lWriter.Write(0.0f);
		return lStream.ToArray();
	}

	// Starts, then chooses the compact car and steps until the game has started.
	public static GameObject Drive()
	{
		Start();
		Run("frames 1 F1", "frames 2");
		return Car;
	}

	public static void Run(params string[] laCommands)
	{
		foreach(string lCommand in laCommands)
		{
			Program.Run(lCommand);
		}
	}

	public static GameObject Car { get { return GameObject.FindGameObjectWithTag("Player"); } }

	// An interface object by name, shown or not.
	public static GameObject UI(string lName)
	{
		return GameObject.Find("UI Root").transform.Search(lName).gameObject;
	}

	// The angle, 0 to 360 degrees, from the point (lrXMod, lrYMod) of the 1920x1080 frame to the
	// spot that an arrow stands for, before it was pulled lrPull units toward the centre.
	public static float ArrowAngle(Transform lArrow, float lrPull)
	{
		Vector3 lSpot = lArrow.localPosition + lArrow.localPosition.normalized * lrPull;
		float lrAngle = Mathf.Atan2(lSpot.y - GameplayManager.instance.lrYMod, lSpot.x - GameplayManager.instance.lrXMod);
		return (lrAngle * Mathf.Rad2Deg + 360.0f) % 360.0f;
	}

	public static PizzaDeliveryDetection LitHouse()
	{
		return (PizzaDeliveryDetection)Object.FindObjectsOfType(typeof(PizzaDeliveryDetection))[0];
	}
}
