/*
 * Runs a pizza-delivery round. Pizzas carried, cash and fuel are static values that trigger
 * scripts such as GasDetectionScript also change, and delivery slots are switched on up to a
 * difficulty level. Start finds scene objects by name, hides most of them, resets the round values
 * and then loads lifetime stats from a binary file. Update begins play once the camera is
 * tracking, spawns slots and eases the fuel needle; when fuel reaches zero it shows the failure
 * message, saves, and five seconds later returns to car selection. Per-round Game_ totals are
 * added into the lifetime Stat_ totals at game over and on quit.
 */
using UnityEngine;
using System.IO;

public class GameplayManager : MonoBehaviour
{
	public GameObject DeliveryArrow;
	public static GameplayManager instance;
	/// <summary>
	/// Pizzas carried. AddPizza and RemovePizza keep it between 0 and MaxPizzas, and it indexes
	/// maSliceObjects.
	/// </summary>
	public static int CurrentPizzas;
	bool mbGameOver;
	float mrGameEndTimer;
	
	/// <summary>
	/// Filled in Start with every PizzaDeliveryDetection in the scene; an active slot is an open
	/// delivery.
	/// </summary>
	public PizzaDeliveryDetection[] maDeliverySlots;
	/// <summary>
	/// Eight slice objects; slice i is shown while i is below CurrentPizzas.
	/// </summary>
	GameObject[] maSliceObjects;
	
	/// <summary>
	/// How many slots Update keeps active; RemovePizza raises it by one on every fifth delivery, so
	/// 5 deliveries give 2 and 10 give 3.
	/// </summary>
	int mnDifficulty = 1;
	
	/// <summary>
	/// ActivateCar overwrites this per car with 4, 8 or 6.
	/// </summary>
	public static int MaxPizzas = 8;
	
	UILabel Pizza_Count_Label;
	public static int Cash;
	public static float Fuel;
	public GameObject CarSelection;
	public GameObject FuelNeedle;
	public UILabel Cash_Amount_Label;
	public UILabel StatsDisplay;
	public GameObject HelpObject;
	GameObject UIObject;
	GameObject Lock2;
	GameObject Lock3;
	
	public UISprite GameLogo;
	float mrLogoFade = 1.0f;
	
	/// <summary>
	/// Last pizza count Update checked; when CurrentPizzas differs, it is clamped to MaxPizzas.
	/// </summary>
	int mnVisualPizzas;
	public static float MaxFuel = 100.0f;
	
	public static float FuelEfficiency = 1.0f;
	
	public GameObject NGUICam;
	GameObject FailureMessage;
	int PizzasDelivered;
	
	/// <summary>
	/// Round totals, added into the Stat_ fields at game over and on quit, and zeroed at game over.
	/// </summary>
	public static int Game_PizzasDelivered;
	public static float Game_DistanceTravelled;
	public static float Game_GallonsBought;
	public static float Game_CashEarned;
	/// <summary>
	/// Lifetime totals, stored in the file as one Int32 followed by three Singles.
	/// </summary>
	public int Stat_PizzasDelivered;
	public float Stat_DistanceTravelled;
	public float Stat_GallonsBought;
	public float Stat_CashEarned;
	
	string mFileName = string.Empty;
	
	/// <summary>
	/// The arrow scripts subtract these from a screen position centred on (0,0) in a 1920x1080
	/// space before taking the arrow angle.
	/// </summary>
	public float lrXMod = 1920.0f / 2.0f;
	public float lrYMod = -1080.0f / 2.0f;
	
	int mnUpdates;
	
	bool GameStarted;
	
	/// <summary>
	/// Needle value that moves 10% of the way toward Fuel on each needle update.
	/// </summary>
	float LerpFuel;
	
	/// <summary>
	/// While positive, Update refreshes the slots and needle every frame instead of every 30th; a
	/// fuel purchase sets it to 0.25.
	/// </summary>
	public static float NeedleUpdateForce = 0.0f;
	
	public void AddCash(int lnAmount)
	{
		Cash += lnAmount;
		// D4 pads to four digits, so 15 shows as "$0015".
		Cash_Amount_Label.text = '$' + Cash.ToString("D4");
		Game_CashEarned += lnAmount;
	}
	
	public bool RemovePizza()
	{
		// With nothing carried the delivery trigger gets false and does nothing.
		if(CurrentPizzas <= 0)
		{
			return false;
		}

		PizzasDelivered++;
		if(PizzasDelivered % 5 == 0)
		{
			mnDifficulty++;	
		}
		
		CurrentPizzas--;
		Pizza_Count_Label.text = CurrentPizzas + "/" + MaxPizzas;
		// The count is decremented before hiding, so with 3 carried index 2 is hidden and slices 0
		// and 1 stay visible.
		maSliceObjects[CurrentPizzas].SetActive(false);
		return true;
	}
	
	public void AddPizza()
	{
		if(CurrentPizzas >= MaxPizzas)
		{
			return;
		}
		
		// Index before increment: with 3 carried slice 3 is shown and the count becomes 4.
		maSliceObjects[CurrentPizzas].SetActive(true);
		CurrentPizzas++;
		Pizza_Count_Label.text = CurrentPizzas + "/" + MaxPizzas;		
	}
	
	void SavePlayerData()
	{
		// Only LoadPlayerData sets the file name, so nothing is written before it has run.
		if(mFileName == string.Empty)
		{
			return;
		}
		
		// The record is a fixed 16 bytes written from the start, so it overwrites the previous
		// record in place.
		FileStream file = System.IO.File.Open(mFileName, FileMode.OpenOrCreate);
		BinaryWriter writer = new BinaryWriter(file);
		
		writer.Write(Stat_PizzasDelivered);
		writer.Write(Stat_DistanceTravelled);
		writer.Write(Stat_GallonsBought);
		writer.Write(Stat_CashEarned);
		
		writer.Close();
		file.Close();
	}
	
	void LoadPlayerData()
	{
		mFileName = Application.persistentDataPath + "/PlayerStats.txt";
		Debug.Log("**** Loading Player Data [" + mFileName + "]****");
		
		string lStats;
		
		// With no file the lifetime totals stay at zero, are shown as they are, and both locks
		// stay visible.
		if(!File.Exists(mFileName))
		{
			lStats = "Pizzas Delivered : " + Stat_PizzasDelivered.ToString();
			lStats += "\nDistance Travelled : " + Stat_DistanceTravelled.ToString("F2") + " miles.";
			lStats += "\nGas Bought : " + Stat_GallonsBought.ToString();
			lStats += "\nCash Earned : " + Stat_CashEarned.ToString();
	
			StatsDisplay.text = lStats;
			Debug.Log("No data loaded - showing stats of " + lStats);
			return;
		}
		
		FileStream file = System.IO.File.Open(mFileName, FileMode.Open);
		BinaryReader reader = new BinaryReader(file);
		
		try
		{
			Stat_PizzasDelivered = reader.ReadInt32();
			Stat_DistanceTravelled = reader.ReadSingle();
			Stat_GallonsBought = reader.ReadSingle();
			Stat_CashEarned = reader.ReadSingle();
		
			// A NaN distance is reset to 0 so that the display and the 1000-mile check work.
			if(float.IsNaN(Stat_DistanceTravelled))
			{
				Stat_DistanceTravelled = 0;	
			}
		}
		catch(System.Exception ex)
		{
			// On a short or unreadable file, any fields read so far keep their values, but the
			// label and locks are not updated.
			Debug.Log("Error reading stats file. Did the version just change?" + ex.Message);
			reader.Close();
			file.Close();
			return;
		}
		
		reader.Close();
		file.Close();
		
		lStats = "Pizzas Delivered : " + Stat_PizzasDelivered.ToString();
		lStats += "\nDistance Travelled : " + Stat_DistanceTravelled.ToString("F2") + " miles.";
		lStats += "\nGas Bought : " + Stat_GallonsBought.ToString();
		lStats += "\nCash Earned : " + Stat_CashEarned.ToString();
	
		StatsDisplay.text = lStats;
		
		Debug.Log("Loaded data and showing stats of " + lStats);
		
		// These thresholds match the checks in ActivateCar for the truck (100 deliveries) and the
		// muscle car (1000 distance).
		if(Stat_PizzasDelivered >= 100)
		{
			Lock2.SetActive(false);
		}
		
		if(Stat_DistanceTravelled >= 1000)
		{
			Lock3.SetActive(false);
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		// A second instance only logs an error and still replaces instance.
		if(instance != null)
		{
			Debug.LogError("Re-entrancy?");
		}
		
		instance = this;
		
		StatsDisplay = GameObject.Find("StatsDisplay").GetComponent<UILabel>();
		FailureMessage = GameObject.Find("FailureMessage");
		FailureMessage.SetActive(false);
		
		DeliveryArrow = GameObject.Find("Delivery_Arrow");
		DeliveryArrow.SetActive(false);
		
		FuelNeedle = GameObject.Find("Needle");
		NGUICam = GameObject.Find("NGUI Cam");
		
		HelpObject = GameObject.Find("Help_Background");
		HelpObject.SetActive(false);
		
		CarSelection = GameObject.Find("_CarSelection");
		
		Lock2 = GameObject.Find("Lock2");
		Lock3 = GameObject.Find("Lock3");
		
		// Slots start inactive; Update activates them once play begins.
		maDeliverySlots = (PizzaDeliveryDetection[])FindObjectsOfType(typeof(PizzaDeliveryDetection));
		Debug.Log ("Found " + maDeliverySlots.Length + " delivery slots!");
		if(maDeliverySlots.Length == 0) {Debug.LogError("Could not find any delivery points");}
		
		for(int i = 0; i < maDeliverySlots.Length; i++)
			{maDeliverySlots[i].gameObject.SetActive(false);}
		
		maSliceObjects = new GameObject[8];
		maSliceObjects[0] = GameObject.Find("Slice_1");
		maSliceObjects[1] = GameObject.Find("Slice_2");
		maSliceObjects[2] = GameObject.Find("Slice_3");
		maSliceObjects[3] = GameObject.Find("Slice_4");
		maSliceObjects[4] = GameObject.Find("Slice_5");
		maSliceObjects[5] = GameObject.Find("Slice_6");
		maSliceObjects[6] = GameObject.Find("Slice_7");
		maSliceObjects[7] = GameObject.Find("Slice_8");
		for(int i = 0; i < 8; i++)
		{
			maSliceObjects[i].SetActive(false);	
		}
		
		GameLogo = GameObject.Find("Logo").GetComponent<UISprite>();
		
		Pizza_Count_Label = GameObject.Find("Pizza_Count_Label").GetComponent<UILabel>();
		Pizza_Count_Label.text = CurrentPizzas + "/" + MaxPizzas;
		
		Cash_Amount_Label = GameObject.Find("Cash_Amount_Label").GetComponent<UILabel>();
		
		UIObject = GameObject.Find("_InGameUI");
		UIObject.SetActive(false);

		// ResetVars must come after the labels are found, because AddCash writes to
		// Cash_Amount_Label.
		ResetVars();
		
		LoadPlayerData();
	}
	
	void ResetVars()
	{
		Debug.Log("*** Resetting Game Vars ***");
		mrGameEndTimer = 0.0f;
		MaxFuel = 100.0f;
		// Each round starts with a half tank: 50 of 100.
		Fuel = 50.0f;
		LerpFuel = Fuel;

		Cash = 0;
		// Going through AddCash also adds the starting 15 to Game_CashEarned.
		AddCash(15);
	}
	
	void OnApplicationQuit()
	{
		Debug.Log("Application quitting!");
		Stat_CashEarned += Game_CashEarned;
		Stat_DistanceTravelled += Game_DistanceTravelled;
		Stat_GallonsBought += Game_GallonsBought;
		Stat_PizzasDelivered += Game_PizzasDelivered;

		SavePlayerData();
	}
	
	void OnApplicationPause()
	{
		// A pause saves the lifetime fields as they stand, without adding the current round.
		SavePlayerData();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(mbGameOver)
		{
			// After game over the timer runs once up to 5 seconds; the frame that crosses 5
			// returns everything to car selection.
			if(mrGameEndTimer <= 5.0f)
			{
				mrGameEndTimer += Time.deltaTime;
				
				if(mrGameEndTimer > 5.0f)
				{
					PlayerSelectionScript.instance.Reset();
					CamFollowScript.instance.Reset();
					FailureMessage.SetActive(false);
					
					AudioManager.instance.StartMenuMusic();
					
					GameStarted = false;
					mbGameOver = false;
					ResetVars();
					return;
				}
			}
		}
		else if(Fuel <= 0)
		{
			// mbGameOver stops this branch from running again on the following frames.
			AudioManager.mbWindDown = true;
			mbGameOver = true;
			
			FailureMessage.SetActive(true);
			
			Stat_CashEarned += Game_CashEarned;
			Stat_DistanceTravelled += Game_DistanceTravelled;
			Stat_GallonsBought += Game_GallonsBought;
			Stat_PizzasDelivered += Game_PizzasDelivered;
			SavePlayerData();
			
			string lStats = "Pizzas Delivered : " + Stat_PizzasDelivered.ToString();
			lStats += "\nDistance Travelled : " + Stat_DistanceTravelled.ToString("F2") + " miles.";
			lStats += "\nGas Bought : " + Stat_GallonsBought.ToString();
			lStats += "\nCash Earned : " + Stat_CashEarned.ToString();
	
			StatsDisplay.text = lStats;
			
			Game_CashEarned = 0.0f;
			Game_DistanceTravelled = 0.0f;
			Game_GallonsBought = 0.0f;
			Game_PizzasDelivered = 0;
			
			UIObject.SetActive(false);
			StatsDisplay.gameObject.SetActive(true);
		}
		
		// The logo fades from alpha 1 to 0 over one second of play time.
		if(mrLogoFade > 0.0f)
		{
			mrLogoFade -= Time.deltaTime;
			GameLogo.alpha = mrLogoFade;
			
			if(mrLogoFade <= 0.0f)
			{
				GameLogo.gameObject.SetActive(false);
			}
		}
		
		// Nothing below runs until the camera is tracking a car, that is, while the player is
		// still selecting one.
		if(!CamFollowScript.Tracking)
		{
			return;	
		}
		
		if(!GameStarted)
		{
			GameStarted = true;
			UIObject.SetActive(true);
			StatsDisplay.gameObject.SetActive(false);
			
			AudioManager.instance.StartGameMusic();
			
			Debug.Log("** Game starting! **");
		}
		
		// Clamps a count left above a smaller car's MaxPizzas, for example 8 carried over into a
		// compact with a limit of 4.
		if(mnVisualPizzas != CurrentPizzas)
		{
			if(CurrentPizzas > MaxPizzas)
			{
				CurrentPizzas = MaxPizzas;	
			}
			
			mnVisualPizzas = CurrentPizzas;
		}
		
		mnUpdates++;	
		
		NeedleUpdateForce -= Time.deltaTime;
		if((NeedleUpdateForce > 0.0f) || ((mnUpdates % 30) == 0))
		{
			int lnSetSlots = 0;
			for(int i = 0; i < maDeliverySlots.Length; i++)
			{
				if(maDeliverySlots[i].gameObject.activeSelf)
				{
					lnSetSlots++;	
				}
			}
			
			// Opens at most one random slot per pass; if the slot picked is already active,
			// nothing changes until the next pass.
			if(lnSetSlots < mnDifficulty)
			{
				int lnSlot = Random.Range(0, maDeliverySlots.Length);
				maDeliverySlots[lnSlot].gameObject.SetActive(true);
			}
			
			// With Fuel 100 and LerpFuel 50, the needle value becomes 55.
			LerpFuel += (Fuel - LerpFuel) * 0.1f; 
			
			float lrRange = LerpFuel / MaxFuel;
			// An empty tank gives +45°, half gives 0° and full gives −45°.
			Vector3 lLocalAngle = new Vector3(0.0f, 0.0f, (lrRange - 0.5f) * -90.0f);
			FuelNeedle.transform.localEulerAngles = lLocalAngle;
		}
	}
	
	/// <summary>
	/// Draws IMGUI debug boxes for pizzas, fuel, cash, torque and speed.
	/// </summary>
	void xOnGUI()
	{
		GUI.TextArea(new Rect(256.0f, 16.0f, 64.0f, 24.0f), CurrentPizzas.ToString() + "/" + MaxPizzas.ToString());
		GUI.TextArea(new Rect(256.0f, 32.0f, 64.0f, 24.0f), "Gas:" + Fuel.ToString("F0"));
		GUI.TextArea(new Rect(256.0f, 48.0f, 64.0f, 24.0f), "Cash:" + Cash.ToString());
		GUI.TextArea(new Rect(256.0f, 64.0f, 64.0f, 24.0f), "T:" + AccelScript.mrTorque.ToString("F2"));
		GUI.TextArea(new Rect(256.0f, 80.0f, 64.0f, 24.0f), "S:" + AccelScript.CurrentSpeed.ToString("F2"));
	}
}
