using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The start: does the engine's part. It loads a first scene holding LoadingScript, which loads
/// CityDrive, then runs one command a line from standard input and prints a status line after each.
/// </summary>
public static class Program
{
	static readonly string[] maPanels = { "_CarSelectUI", "_InGameUI", "FailureMessage", "Help_Background", "StatsDisplay" };

	public static void Main()
	{
		Start();
		string lLine;
		while((lLine = Console.ReadLine()) != null && Run(lLine))
		{
			Console.WriteLine(Status());
		}
	}

	// Registers the scenes, loads the loading scene and steps its frame, at whose end CityDrive loads.
	public static void Start()
	{
		Host.Register("CityDrive", CityDrive.Build);
		Host.Register("Loading", () => new GameObject("Loading").AddComponent<LoadingScript>());
		Host.Load("Loading");
		Host.Step();
	}

	// Runs one command of the start; false once the game quits.
	public static bool Run(string lLine)
	{
		string[] laWords = lLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(laWords.Length == 0)
		{
			return true;
		}
		GameObject lCar = GameObject.FindGameObjectWithTag("Player");
		GameObject lTarget = null;
		if(laWords[0] == "press" || laWords[0] == "release" || laWords[0] == "enter")
		{
			lTarget = GameObject.Find(laWords[1]);
			if(lTarget == null)
			{
				Console.WriteLine("No active object " + laWords[1]);
			}
		}
		switch(laWords[0])
		{
			case "frames":
				Host.Keys.UnionWith(laWords.Skip(2).Select(Enum.Parse<KeyCode>));
				Frames(int.Parse(laWords[1]), null, null);
				Host.Keys.Clear();
				break;
			case "press":
			case "release":
				lTarget?.SendMessage("OnPress", laWords[0] == "press");
				break;
			case "enter":
				Frames(int.Parse(laWords[2]), lTarget, lCar?.transform.Search("Body_Collider").GetComponent<Collider>());
				break;
			case "velocity":
				if(lCar != null)
				{
					lCar.rigidbody.velocity = new Vector3(Number(laWords[1]), Number(laWords[2]), Number(laWords[3]));
				}
				break;
			case "hit":
				Collision lHit = new Collision();
				lHit.relativeVelocity = new Vector3(Number(laWords[1]), 0, 0);
				lCar?.SendMessage("OnCollisionEnter", lHit);
				break;
			case "pause":
				SendToAll("OnApplicationPause", true);
				break;
			case "quit":
				SendToAll("OnApplicationQuit", null);
				return false;
			default:
				Console.WriteLine("commands: frames N [KEY...], press NAME, release NAME, enter NAME N, velocity X Y Z, hit X, pause, quit");
				break;
		}
		return true;
	}

	// Steps N frames; with a trigger, the body stays in it (OnTriggerStay) on each.
	static void Frames(int lnFrames, GameObject lTrigger, Collider lBody)
	{
		for(int i = 0; i < lnFrames; i++)
		{
			if(lTrigger != null && lBody != null)
			{
				lTrigger.SendMessage("OnTriggerStay", lBody);
			}
			Host.Step();
		}
	}

	static void SendToAll(string lMessage, object lValue)
	{
		foreach(GameObject go in Object.FindObjectsOfType(typeof(MonoBehaviour)).Select(c => ((Component)c).gameObject).Distinct())
		{
			go.SendMessage(lMessage, lValue);
		}
	}

	static float Number(string lText)
	{
		return float.Parse(lText, CultureInfo.InvariantCulture);
	}

	// The car, labels, fuel, drive, lit houses, music and panels shown, then what the devices and
	// scene helpers were asked to do.
	public static string Status()
	{
		Transform lUI = GameObject.Find("UI Root").transform;
		GameObject lCar = GameObject.FindGameObjectWithTag("Player");
		UILabel lStats = lUI.Search("StatsDisplay").GetComponent<UILabel>();
		AudioSource lSkid = GameObject.Find("CarSkidAudio").GetComponent<AudioSource>();
		AudioClip lImpact = GameObject.Find("CarImpactAudio").GetComponent<AudioSource>().lastOneShot;
		return string.Format(CultureInfo.InvariantCulture,
			"car={0} pizzas={1} cash={2} fuel={3:F2} torque={4:F2} steer={5:F2} lit={6} music={7} shown={8}{9}" +
			" impact={10} smoke={11} skid={12:F2} fog={13} sign={14:F0} viewport={15:F2} markers={16}",
			lCar == null ? "none" : lCar.name,
			lUI.Search("Pizza_Count_Label").GetComponent<UILabel>().text,
			lUI.Search("Cash_Amount_Label").GetComponent<UILabel>().text,
			GameplayManager.Fuel, AccelScript.mrTorque, SteerScript.mrSteer,
			Object.FindObjectsOfType(typeof(PizzaDeliveryDetection)).Length,
			AudioManager.instance == null ? "none" : AudioManager.instance.audio.clip.name,
			string.Join(",", maPanels.Where(p => lUI.Search(p).gameObject.activeSelf)),
			lStats.gameObject.activeSelf ? " stats=" + lStats.text.Replace("\n", " | ") : "",
			lImpact == null ? "none" : lImpact.name,
			GameObject.Find("SkidSmoke").particleSystem.particleCount,
			lSkid.isPlaying ? lSkid.volume : 0.0f,
			RenderSettings.fog,
			GameObject.Find("Pizza_Sign").transform.localEulerAngles.y,
			lUI.Search("Car_Viewport").GetComponent<Camera>().orthographicSize,
			Object.FindObjectsOfType(typeof(MarkNonStaticBatchAsRed)).Length);
	}
}
