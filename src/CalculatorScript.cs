/*
 * Runs an on-screen cash-register keypad and a guided tutorial for it. Digit buttons append to a
 * display that holds at most six characters. enableCalculator switches every keypad and action
 * button on or off, and setVisible slides the panel in or out, raising the enter-price popup once
 * it arrives. For the tutorial, the item price and the customer's payment are kept as strings that
 * callers step through one character at a time, while a coroutine blinks the button for the next
 * expected character. initializeCalculator clears the display and the GameManager totals, and
 * resetCalculator clears only the tutorial cursors and strings.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CalculatorScript : MonoBehaviour
{


	public GameObject text;
	/// <summary>
	/// The price the tutorial walks through. Its first character picks the first button that
	/// setVisible blinks.
	/// </summary>
	private string currentItemPrice = "0";
	private string firstItemPriceEntered = string.Empty;

	/// <summary>
	/// The button now blinking. stopBlinkBtnEffect restores its colour, so it must already be set
	/// when that runs.
	/// </summary>
	private GameObject blinkingBtn;
	public float total;
	public bool isReceiveCashPressed;
	public int receivedCash;
	public bool isDecimalPressed;
	public bool tutorialMode;
	public string tutorialSequence = string.Empty;
	public bool isNewValue = true;

	public int paymentIndex;
	private int currentIndex;
	private string totalPaymentByCustomer = string.Empty;

	void Start ()
	{
		
		initializeCalculator ();
		enableCalculator (false);
	}

	void Update ()
	{
		

	}

	/// <summary>
	/// Appends the digit whose button is this object: the loop finds which of the objects named "0"
	/// to "9" matches, so pressing 3 turns "12" into "123". Once the display holds six characters,
	/// further presses are ignored.
	/// </summary>
	public void buttonPressed ()
	{
		for (int i = 0; i <= 9; i++) {
			if (this.gameObject == GameObject.Find (string.Empty + i) && text.GetComponent<Text> ().text.Length < 6) {
				text.GetComponent<Text> ().text = text.GetComponent<Text> ().text + i.ToString ();
			}
		}
	
	}

	public void initializeCalculator ()
	{
		text.GetComponent<Text> ().text = "0";
		total = 0;
		receivedCash = 0;
		isReceiveCashPressed = false;
		isDecimalPressed = false;
		// These totals live on GameManager.Instance, so clearing them here also clears them for
		// every other script that reads them.
		GameManager.Instance.totalBill = 0;
		GameManager.Instance.totalNotes = 0;
		GameManager.Instance.balance = 0;
		GameManager.Instance.paymentByCustomer = 0;
		GameManager.Instance.isItemValueEntered = false;
		tutorialMode = false;
		tutorialSequence = string.Empty;
	}

	public void resetCalculator ()
	{
		tutorialSequence = string.Empty;
		isDecimalPressed = false;
		paymentIndex = 0;
		currentIndex = 0;
	
		currentItemPrice = "0";
		firstItemPriceEntered = string.Empty;
		totalPaymentByCustomer = string.Empty;
		
	}

	/// <summary>
	/// Disables the Button component rather than the object, so the keys stay visible.
	/// GameObject.Find returns only active objects, so the digit objects and "point" must be active
	/// when this runs.
	/// </summary>
	private void enableKeypad (bool e)
	{
		
		for (int i = 0; i <= 9; i++) {
			GameObject.Find (string.Empty + i).GetComponent<Button> ().enabled = e;
		}
		GameObject.Find ("point").GetComponent<Button> ().enabled = e;
	}

	public void enableCalculator (bool e)
	{
		enableKeypad (e);
		GameObject.Find ("add").GetComponent<Button> ().enabled = e;
		GameObject.Find ("RecieveCash").GetComponent<Button> ().enabled = e;
		GameObject.Find ("Total").GetComponent<Button> ().enabled = e;
		GameObject.Find ("Clear").GetComponent<Button> ().enabled = e;
		

	}

	public void setVisible (bool isVisible)
	{

		// Stopping the popup tweens and snapping them to local (0,0) discards any half-finished
		// show or hide before the panel moves.
		iTween.Stop (GameObject.Find ("EnterPrice"));
		iTween.Stop (GameObject.Find ("EnterCorrectPrice"));
		iTween.Stop (GameObject.Find ("EnterTotal"));
		
		GameObject.Find ("EnterPrice").transform.localPosition = new Vector2 (0, 0);
		GameObject.Find ("EnterCorrectPrice").transform.localPosition = new Vector2 (0, 0);
		GameObject.Find ("EnterTotal").transform.localPosition = new Vector2 (0, 0);
		Debug.Log ("Set cal visible");
		if (isVisible) {
			// iTween calls ShowEnterThePrice by name on this object, so renaming that method
			// breaks the callback. x 17 is the shown position and -292 the hidden one.
			iTween.MoveTo (this.gameObject, iTween.Hash ("x", 17f, "time", 1f, "oncomplete", "ShowEnterThePrice", 
				"easeType", iTween.EaseType.easeInOutBack, "oncompletetarget", transform.gameObject));
		} else {

			iTween.MoveTo (this.gameObject, iTween.Hash ("x", -292f, "time", 1f, "easeType", iTween.EaseType.easeInOutBack));
		
		}
	

		// The blink starts on the first character of the price, so 12.5 blinks button "1". It
		// starts at once, while the panel is still sliding.
		if (isVisible && tutorialMode && tutorialSequence == firstItemPriceEntered) {
			print ("tutorisl mofr");
			blinkingBtn = GameObject.Find (currentItemPrice [0].ToString ());       
			StartCoroutine (blinkBtn (blinkingBtn));
		}
		
	}

	/// <summary>
	/// Only one popup stands raised at a time, because each Show method lowers the other two to
	/// local y 60 before raising its own to y 300.
	/// </summary>
	public void ShowEnterThePrice ()
	{

		Debug.Log ("Inside show enter the price dialog");
		GameObject.Find ("gameplay_item_popin-out2 (1)").GetComponent<AudioSource> ().Play ();
		HideEnterCorrectPrice ();
		HideEnterTotal ();
		iTween.MoveTo (GameObject.Find ("EnterPrice"), iTween.Hash ("y", 300f, "isLocal", true, 
			"easeType", iTween.EaseType.easeInOutBack, "time", 1f, "oncomplete", string.Empty, "oncompletetarget", transform.gameObject));
	}

	public void HideEnterThePrice ()
	{

		GameObject.Find ("gameplay_item_popin-out2 (1)").GetComponent<AudioSource> ().Play ();

		iTween.MoveTo (GameObject.Find ("EnterPrice"), iTween.Hash ("y", 60f, "isLocal", true, 
			"easeType", iTween.EaseType.easeInOutBack, "time", 1f, "oncomplete", string.Empty, "oncompletetarget", transform.gameObject));
	}

	public void ShowEnterCorrectPrice ()
	{
		
		HideEnterTotal ();
		HideEnterThePrice ();

		GameObject.Find ("gameplay_item_popin-out").GetComponent<AudioSource> ().Play ();

		iTween.MoveTo (GameObject.Find ("EnterCorrectPrice"), iTween.Hash ("y", 300f, "isLocal", true, 
			"easeType", iTween.EaseType.easeInOutBack, "time", 1f, "oncomplete", string.Empty, "oncompletetarget", transform.gameObject));
	}

	public void HideEnterCorrectPrice ()
	{

		GameObject.Find ("gameplay_item_popin-out2 (1)").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("EnterCorrectPrice"), iTween.Hash ("y", 60f, "isLocal", true, 
			"easeType", iTween.EaseType.easeInOutBack, "time", 1f, "oncomplete", string.Empty, "oncompletetarget", transform.gameObject));
	}

	public void ShowEnterTotal ()
	{
		
		GameObject.Find ("gameplay_item_popin-out2 (2)").GetComponent<AudioSource> ().Play ();
		HideEnterThePrice ();
		HideEnterCorrectPrice ();
		iTween.MoveTo (GameObject.Find ("EnterTotal"), iTween.Hash ("y", 300f, "isLocal", true, "easeType", 
			iTween.EaseType.easeInOutBack, "time", 1f, "oncomplete", string.Empty, "oncompletetarget", transform.gameObject));
	}

	public void HideEnterTotal ()
	{
		GameObject.Find ("gameplay_item_popin-out2 (2)").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("EnterTotal"), iTween.Hash ("y", 60f, "isLocal", true, "easeType", 
			iTween.EaseType.easeInOutBack, "time", 1f, "oncomplete", string.Empty, "oncompletetarget", transform.gameObject));
	}

	
	/// <summary>
	/// Turns the button red for 0.2 s, then white for 0.2 s, then starts a fresh copy of itself, so
	/// the blink repeats every 0.4 s until StopAllCoroutines ends it. After the first cycle, the
	/// pointing hand is placed 20.4 units right of and below the button and shown.
	/// </summary>
	IEnumerator blinkBtn (GameObject btn)
	{

		yield return new WaitForSeconds (.2f);
		btn.GetComponent<Image> ().color = new Color (255.0f / 255.0f, 39.0f / 255.0f, 39.0f / 255.0f, 255.0f / 255.0f);
		yield return new WaitForSeconds (.2f);
		btn.GetComponent<Image> ().color = new Color (255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
		print (string.Empty + btn.name);
	
		
		StartCoroutine (blinkBtn (btn)); 
		GameObject.Find ("Pointinghand").transform.position = new Vector2 (btn.transform.position.x + 20.4f, btn.transform.position.y - 20.4f);

		GameObject.Find ("Pointinghand").GetComponent<Image> ().enabled = true;
		GameObject.Find ("Pointinghand").GetComponent<Animator> ().enabled = true;

	}

	public void continueTutorial (string nextNumber)
	{
		
		stopBlinkBtnEffect ();
		if (nextNumber != ".")
			blinkingBtn = GameObject.Find (nextNumber);
		else
			blinkingBtn = GameObject.Find ("point");
		StartCoroutine (blinkBtn (blinkingBtn));
	}

	public void stopBlinkBtnEffect ()
	{
		Debug.Log ("Inside stop blink tutorial");
		// This stops every coroutine on this component, not only the blink. The colour is reset
		// afterwards because the stop can land while the button is red.
		StopAllCoroutines ();
		blinkingBtn.GetComponent<Image> ().color = new Color (255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
		
	}

	public void wrongPriceEntered ()
	{
		stopBlinkBtnEffect ();
		blinkingBtn = GameObject.Find ("Clear");
		StartCoroutine (blinkBtn (blinkingBtn));
	}

	public void setTutorialMode (bool e)
	{
		tutorialMode = e;
	}

	public bool isTutorialMode ()
	{
		return tutorialMode;
	}

	public void setCurrentItemPrice (float price)
	{
		// float.ToString gives the digits the tutorial walks through, e.g. 12.5f becomes "12.5"
		// and 3f becomes "3" with no decimal part, with a point whatever the device's locale.
		currentItemPrice = price.ToString (System.Globalization.CultureInfo.InvariantCulture);
		currentIndex = 0;
		print ("item price" + currentItemPrice);
	}

	public string getCurrentItemPrice ()
	{

		return currentItemPrice;
	}

	/// <summary>
	/// Returns the character at the cursor, or 'L' once past the end. For "12.5", calls with
	/// indexIncrement between them give '1', '2', '.', '5', then 'L'.
	/// </summary>
	public char getCurrentIndexOfPrice ()
	{
		print ("item price" + currentItemPrice);
		if (currentIndex < currentItemPrice.Length) {
			print ("digit" + currentItemPrice [currentIndex]);
			return currentItemPrice [currentIndex];
		}

		return 'L';
	}

	public void indexIncrement ()
	{
		currentIndex++;
	
	}

	public bool isLastIndexOfPriceArray ()
	{
		if (currentIndex == currentItemPrice.Length - 1) {
			
			return true;
		} else
			return false;

	}

	public void setFirstItemPriceString (string s)
	{
		firstItemPriceEntered = s;
	}

	public string getFirstItemPriceString ()
	{
		
		return firstItemPriceEntered;

	}

	public void setPaymentByCustomer (float payment)
	{
		totalPaymentByCustomer = payment.ToString (System.Globalization.CultureInfo.InvariantCulture);
		
	}

	public string getTotalAmountGivenByCustomer ()
	{

		return totalPaymentByCustomer;
	}

	/// <summary>
	/// The caller passes the index, and 'L' comes back past the end or before any payment is set.
	/// For a payment of 20, index 0 gives '2', index 1 gives '0', and index 2 gives 'L'.
	/// </summary>
	public char getCurrentIndexOfPayment (int indexNum)
	{
		print ("payment");

		if (indexNum < totalPaymentByCustomer.Length) {
			print ("digit" + totalPaymentByCustomer [indexNum]);
			return totalPaymentByCustomer [indexNum];
		}
		return 'L';
	}

}
