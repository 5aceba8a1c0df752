/*
 * Tests the cashier scripts: the calculator's tutorial and its digit-by-digit reading of prices
 * and payments, the scanner, and packing an item and sending a note, coin, receipt and card to
 * their places. Each test builds only the objects the scripts need and advances game time with
 * Engine.Run or Engine.Frame. It then checks positions, colours and sounds, and the messages a
 * Recorder collects in place of the level manager or the card machine.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CashierTests : SceneTest
{
	/// <summary>
	/// Stands in for the level manager and the card machine. Each message it receives by name is
	/// appended to log, so a test can assert which messages arrived and how often.
	/// </summary>
	public class Recorder : MonoBehaviour
	{
		public string log = "";
		void itemScanned () { log += "itemScanned;"; }
		void moneyPlaced (GameObject note) { log += "moneyPlaced " + note.name + ";"; }
		void CardCollidedToMachine () { log += "card;"; }
	}

	/// <summary>
	/// Makes an object called name that holds one component of type T, and returns that component.
	/// </summary>
	static T Add<T> (string name) where T : Component { return Make (name, null, typeof(T)).GetComponent<T> (); }

	[Fact]
	public void CalculatorSlidesInPromptsBlinksAndTakesDigits ()
	{
		var display = Make ("display", null, typeof(Text));
		foreach (var name in "0 1 2 3 4 5 6 7 8 9 point add RecieveCash Total Clear".Split ())
			Make (name, null, typeof(Button), typeof(Image), typeof(CalculatorScript)).GetComponent<CalculatorScript> ().text = display;
		GameObject price = Make ("EnterPrice"), total = Make ("EnterTotal");
		Make ("EnterCorrectPrice");
		AudioSource popIn1 = Add<AudioSource> ("gameplay_item_popin-out2 (1)"), popIn2 = Add<AudioSource> ("gameplay_item_popin-out2 (2)");
		var hand = Make ("Pointinghand", null, typeof(Image), typeof(Animator));
		hand.GetComponent<Image> ().enabled = false;
		var calc = Add<CalculatorScript> ("Calculator");
		calc.text = display;
		Engine.Frame ();

		calc.setTutorialMode (true);
		calc.setCurrentItemPrice (12.5f);
		calc.setVisible (true);
		Engine.Run (0.3f);
		// The blink colour is RGB 255, 39, 39 scaled to the 0..1 range. Button 1 is red 0.3 s
		// after the calculator is shown and white again 0.2 s later.
		var red = new Color (1, 39 / 255f, 39 / 255f);
		Image one = GameObject.Find ("1").GetComponent<Image> (), point = GameObject.Find ("point").GetComponent<Image> ();
		Assert.Equal (red, one.color);
		Engine.Run (0.2f);
		Assert.Equal (Color.white, one.color);
		Assert.True (hand.GetComponent<Image> ().enabled);
		Assert.Equal (new Vector3 (20.4f, -20.4f), hand.transform.position);
		// After 2.2 s in all, the calculator has slid to (17, 0), and the price prompt stands
		// above the total prompt.
		Engine.Run (1.7f);
		Assert.Equal (new Vector3 (17, 0), calc.transform.position);
		Assert.True (popIn1.isPlaying);
		Assert.Equal (new Vector3 (0, 300), price.transform.localPosition);
		Assert.Equal (new Vector3 (0, 60), total.transform.localPosition);

		foreach (var key in "1255559")
			GameObject.Find (key.ToString ()).GetComponent<CalculatorScript> ().buttonPressed ();
		// Seven keys are pressed, but only the first five digits, 12555, appear after the leading
		// 0. The last 5 and the 9 change nothing.
		Assert.Equal ("012555", display.GetComponent<Text> ().text);
		calc.continueTutorial (".");
		Engine.Run (0.3f);
		Assert.Equal (Color.white, one.color);
		Assert.Equal (red, point.color);
		calc.ShowEnterTotal ();
		Engine.Run (1.1f);
		Assert.True (popIn2.isPlaying);
		// ShowEnterTotal swaps the two prompts: the total now takes the upper place at y 300 and
		// the price the lower at y 60.
		Assert.Equal (new Vector3 (0, 300), total.transform.localPosition);
		Assert.Equal (new Vector3 (0, 60), price.transform.localPosition);
	}

	[Fact]
	public void TutorialDigitsEndWithLWhateverTheLocale ()
	{
		// German formatting writes 12.5 as 12,5, yet the digits read back must still use a point.
		CultureInfo.CurrentCulture = new CultureInfo ("de-DE");
		var calc = Add<CalculatorScript> ("calc");
		calc.setCurrentItemPrice (12.5f);
		var digits = "";
		for (int i = 0; i < 5; i++, calc.indexIncrement ())
			digits += calc.getCurrentIndexOfPrice () + (calc.isLastIndexOfPriceArray () ? "!" : "");
		// Trace for 12.5: indexes 0 to 3 give 1, 2, . and 5, with the last flagged by
		// isLastIndexOfPriceArray. Index 4, past the end, gives L.
		Assert.Equal ("12.5!L", digits);
		calc.setCurrentItemPrice (3);
		// A new price restarts the reading at its first character, even though the index was moved
		// five times above.
		Assert.Equal ('3', calc.getCurrentIndexOfPrice ());
		calc.setPaymentByCustomer (20);
		Assert.Equal ("20L", "" + calc.getCurrentIndexOfPayment (0) + calc.getCurrentIndexOfPayment (1) + calc.getCurrentIndexOfPayment (2));
		calc.setPaymentByCustomer (20.5f);
		Assert.Equal ('.', calc.getCurrentIndexOfPayment (2));
		// Puts the invariant culture back for the tests that run after this one.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
	}

	ScannerScript Scanner (out Recorder manager, out Image light)
	{
		manager = Add<Recorder> ("LevelManager");
		light = Add<Image> ("ScannerLight");
		light.enabled = false;
		Add<AudioSource> ("gameplay_price_detector");
		var scanner = Add<ScannerScript> ("Scanner");
		scanner.Price = Make ("Price");
		Engine.Frame ();
		return scanner;
	}

	[Fact]
	public void ScannerLightsAndTellsTheLevelManager ()
	{
		var scanner = Scanner (out Recorder manager, out Image light);
		scanner.itemScanned ();
		Assert.True (light.enabled);
		Assert.True (GameObject.Find ("gameplay_price_detector").GetComponent<AudioSource> ().isPlaying);
		Engine.Run (0.25f);
		Assert.False (light.enabled);
		Assert.Equal ("itemScanned;", manager.log);
		Engine.Run (0.6f);
		// By 0.85 s after the scan, the scanner stands at y 28, within 0.01.
		Assert.Equal (28, scanner.transform.position.y, 0.01f);
	}

	[Fact]
	public void ScannerScansOncePerItem ()
	{
		var scanner = Scanner (out Recorder manager, out Image light);
		// Each scan is followed by a full second of frames, so the scanner's timed reactions
		// finish before the next scan.
		Action scan = () => { scanner.itemScanned (); Engine.Run (1); };
		scan ();
		scanner.enableScanner (false);
		scan ();
		Assert.Equal ("itemScanned;", manager.log);
		scanner.resetCollision ();
		scan ();
		scanner.enableScanner (true);
		GameManager.Instance.isItemValueEntered = true;
		scan ();
		Assert.Equal ("itemScanned;itemScanned;", manager.log);
		GameManager.Instance.isItemValueEntered = false;
		scan ();
		scanner.Price = null;
		scanner.resetCollision ();
		scan ();
		// Of the six scans, the second and third add nothing, the fourth adds one, and the fifth
		// and sixth together add one.
		Assert.Equal ("itemScanned;itemScanned;itemScanned;", manager.log);
	}

	[Fact]
	public void ItemIsPackedAndNoteFliesToTheDrawer ()
	{
		var manager = Add<Recorder> ("LevelManager");
		AudioSource click = Add<AudioSource> ("Btn_sound1"), cash = Add<AudioSource> ("Cash_Note");
		var canvas = Make ("Canvas", null, typeof(Canvas));
		GameObject racks = Make ("Racks"), tag = Make ("PriceTag", canvas.transform), drawer = Make ("Drawer", canvas.transform);
		var item = Body ("item", canvas.transform, 0, 0, 100, typeof(ItemPackedScript));
		// The bag sits 500 to the right of the item, the point the item is then dragged to.
		item.GetComponent<ItemPackedScript> ().toCollideWith = Body ("Bag", canvas.transform, 500, 0);
		var note = Body ("ten", canvas.transform, -500, 0, 100, typeof(DollarNoteScript), typeof(RotationEffectScript), typeof(MoveItemScript));
		note.GetComponent<RotationEffectScript> ().rotationAxis = "z";
		note.GetComponent<RotationEffectScript> ().rotationValue = 10;
		// Col_ten sits 500 above the note, where the note is dragged next.
		Body ("Col_ten", canvas.transform, -500, 500);
		GameManager.Instance.isItemValueEntered = true;
		Engine.Frame ();
		Drag (item, new Vector3 (500, 0));
		Assert.False (GameManager.Instance.isItemValueEntered);
		Assert.Same (racks.transform, tag.transform.parent);
		Assert.Null (item.GetComponent<ItemPackedScript> ());
		Assert.Null (item.GetComponent<IEventSystemItemDrag> ());

		var console = Console.Out;
		var log = new System.IO.StringWriter ();
		Console.SetOut (log);
		Drag (note, new Vector3 (-500, 500));
		Engine.Run (0.5f);
		Console.SetOut (console);
		// Split leaves two pieces only when the text occurs exactly once: "a Money Collided b"
		// gives "a " and " b".
		Assert.Equal (2, log.ToString ().Split ("Money Collided").Length);
		note.GetComponent<MoveItemScript> ().moveItem (drawer, false);
		Assert.Same (drawer.transform, note.transform.parent);
		Assert.True (click.isPlaying);
		Engine.Run (0.6f);
		Assert.Equal (Vector3.zero, note.transform.position);
		Assert.Equal (Vector3.zero, note.transform.eulerAngles);
		Assert.Null (note.GetComponent<RotationEffectScript> ());
		Assert.Equal ("moneyPlaced ten;", manager.log);
		Assert.True (cash.isPlaying);
	}

	[Fact]
	public void CoinReceiptAndCardFinishTheirMoves ()
	{
		var manager = Add<Recorder> ("LevelManager");
		var machine = Add<Recorder> ("CCMachineObj");
		Add<AudioSource> ("Btn_sound1");
		Add<AudioSource> ("Cash_Note");
		GameObject gameplay = Make ("Gameplay"), drawer = Make ("Drawer"), card = Make ("card", null, typeof(MoveItemScript));
		GameObject coin = Make ("coin", null, typeof(CoinsMovingeffect), typeof(MoveItemScript)), receipt = Make ("receipt", null, typeof(Image), typeof(MoveItemScript));
		Engine.Run (0.3f);
		coin.GetComponent<MoveItemScript> ().moveItem (drawer, true);
		receipt.GetComponent<MoveItemScript> ().moveReciept (drawer, false);
		card.GetComponent<MoveItemScript> ().moveCard (drawer);
		Engine.Frame ();
		Assert.Null (coin.GetComponent<CoinsMovingeffect> ());
		Assert.Equal (new Vector3 (1.2f, 1.2f), coin.transform.localScale);
		Assert.Equal (Vector3.zero, coin.transform.eulerAngles);
		Engine.Run (0.6f);
		// Destroyed objects compare equal to null, so this checks that the coin and the card were
		// removed once their moves ended.
		Assert.True (coin == null && card == null);
		Assert.Equal ("moneyPlaced coin;", manager.log);
		Assert.Equal ("card;", machine.log);
		Assert.Same (gameplay.transform, receipt.transform.parent);
		Assert.False (receipt.GetComponent<Image> ().enabled);
		Assert.Null (receipt.GetComponent<MoveItemScript> ());
	}
}
