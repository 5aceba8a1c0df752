/*
 * Moves a UI item onto a target. Each public method reparents the object under moveTo, then tweens
 * it to x 0, y 0 over 0.5 s with an oncomplete callback on itself. moneyPlaced plays a cash sound
 * and reports the object to LevelManager. destroy removes the object, then does the same report.
 * recieptGiven reparents to Gameplay, hides the image and removes this script. cardReached
 * destroys the object and notifies CCMachineObj.
 */
using UnityEngine;

public class MoveItemScript : MonoBehaviour {
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void moveItem(GameObject moveTo, bool isDestroy)
    {
        this.gameObject.transform.parent = moveTo.transform;
        // A running rotation or coin effect is stopped and removed first so its tween does not
        // fight the move; at most one of the two is removed because of the else-if.
        if (this.gameObject.GetComponent<RotationEffectScript>() != null)
        {
            iTween.Stop(this.gameObject);
            Destroy(this.gameObject.GetComponent<RotationEffectScript>());
            this.gameObject.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        }
        else if (this.gameObject.GetComponent<CoinsMovingeffect>() != null)
        {
            iTween.Stop(this.gameObject);
            Destroy(this.gameObject.GetComponent<CoinsMovingeffect>());
            this.gameObject.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            this.gameObject.transform.localScale = new Vector2(1.2f, 1.2f);
        }
        if (!isDestroy)
        {
            iTween.MoveTo(this.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "easeType", iTween.EaseType.easeInBack, "oncomplete", "moneyPlaced","oncompletetarget",this.transform.gameObject));
        }
        else
        {
            iTween.MoveTo(this.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "easeType", iTween.EaseType.easeInBack, "oncomplete", "destroy", "oncompletetarget", this.transform.gameObject));
        }


        GameObject.Find("Btn_sound1").GetComponent<AudioSource>().Play();

    }
    public void moveReciept(GameObject moveTo, bool isDestroy)
    {
        this.gameObject.transform.parent = moveTo.transform;

        iTween.MoveTo(this.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "easeType", iTween.EaseType.easeInBack, "oncomplete", "recieptGiven", "oncompletetarget", this.transform.gameObject));

    }
    void recieptGiven()
    {
        this.gameObject.transform.parent = GameObject.Find("Gameplay").transform;
        gameObject.GetComponent<UnityEngine.UI.Image>().enabled= false;
        Destroy(this.gameObject.GetComponent<MoveItemScript>());
    }
    /// <summary>
    /// Destroy takes effect at the end of the frame, so moneyPlaced still runs and can pass this
    /// object in its message.
    /// </summary>
    void destroy()
    {
        Destroy(this.gameObject);
        moneyPlaced();
    }
    void moneyPlaced()
    {
        GameObject.Find("Cash_Note").GetComponent<AudioSource>().Play();
        // SendMessage calls every moneyPlaced method on LevelManager's components and logs an
        // error if none exists.
        GameObject.Find("LevelManager").SendMessage("moneyPlaced", this.gameObject);
    }

    public void moveCard(GameObject moveTo)
    {
        this.gameObject.transform.parent = moveTo.transform;

        iTween.MoveTo(this.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "easeType", iTween.EaseType.easeInBack, "oncomplete", "cardReached", "oncompletetarget", this.transform.gameObject));

    }

    void cardReached()
    {
        Destroy(this.gameObject);
        // Runs after Destroy is requested, which is safe because the object lives until the frame
        // ends.
        GameObject.Find("CCMachineObj").SendMessage("CardCollidedToMachine");
    }


}
