/*
 * A plain class, not a component, that holds one shared set of session state: coins, lives, the
 * chosen character and level, checkout amounts and UI flags. It is created on the first read of
 * Instance and, being static, outlives scene loads.
 */
using UnityEngine;

public class GameManager
{
	public enum SortingOrder
	{
		WindowOutside = 0,
		Background = 3,
		Racks = 4,
		RackItem = 7,
		Customer = 9,
		Counter = 10,
		CounterItems = 11,
		Machines = 13,
		UI = 16,
		Dialogs = 18
	}

	public enum SceneName
	{
		MainMenu=0,
		Upgrade=1,
		PowerUp=2,
		Special=3,
		Gameplay=4,
		Store=5,
		CarScene = 6,
	}

	private static GameManager instance;
	public int coinsEarned ;
	public int autoServe=0;
	public int relaxAvailable=0;
	public int lives=0;
	public int lastCustomerImage;
	public string CurrentLevelRack;

	public bool isRackOnCarShown;
	/// <summary>
	/// HairManagerScript reads this: 1 or 3 shows the boy hair, 2 the girl hair.
	/// </summary>
	public int charectorSeletion =1;
	public int currentlevel=1;
	public int selectedLevel;
	public string[] currentLevelUpdates;

	public float totalBill;
	public float paymentByCustomer;
	public bool isCustomerPmtReceived=false;
	public bool isItemValueEntered=false;
	public float balance;
	public bool isReturningBalance = false;

	public int returnedNotes; // count to show balance value
	public int totalNotes;
	//reward for video Button pressed. 
		public bool isrewardedvideobuttonpress;
	public bool isrewardedVideoAvailable;

	public SceneName comingFromScene;
	public bool isGamePause;
	public string lastPowerUpDialogFor="Scanner";
	public float xPosOfBalancePmt=-33f;
	public int PATIENCE_TIME = 60;
	public bool isHandAssistanceActivated = true;

	private GameManager ()
	{
		
	}

	/// <summary>
	/// Created on first read, so the field defaults above hold until other code overwrites them;
	/// nothing here saves them between runs.
	/// </summary>
	public static GameManager Instance {
		get {
			if (instance == null)
				instance = new GameManager ();
			return instance;
		}
	}
}
