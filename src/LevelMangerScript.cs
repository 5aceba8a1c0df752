/*
 * Drives a level's tool sequence. moveMakerDown starts a tool's animator and a fill coroutine
 * chosen by the tool's name. Each fill coroutine raises an image's fillAmount and, once it is
 * full, sends the finished tool off with iTween and enables dragging and the scale effect on the
 * next tool and its target point. The Tools and ToolsPoint arrays, indexed by step, are the shared
 * state. moveDownlevelComplate shows an interstitial unless ads were removed, records progress in
 * PlayerPrefs and slides the completion dialog in.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelMangerScript : MonoBehaviour
{
    public GameObject[] Tools;
    public GameObject[] DummyTools;
    public GameObject[] ToolsPoint;
    public GameObject particles;
    public Image DotedImage, CutedImage;
    public GameObject DamageBrainImage;
    public GameObject peeledSkin, CutPatch;
    public GameObject Tray, TrayPeeledSkin;
    public Image Blood;
    public GameObject Nuts, Timer;
    public GameObject[] Stiches;
    public GameObject ZoomedBrain;
    public GameObject Lazer;
    public GameObject levelCompletedDialog;
    int stichcount;
    public GameObject[] InsectBlood;
    public GameObject CleanInsectBlood;
    public GameObject sounds;

    void Start()
    {

    }

    public void showParticals()
    {
        particles.GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Only objects named exactly Marker or Cutter start anything; any other name leaves the method
    /// with no effect.
    /// </summary>
    public void moveMakerDown(GameObject obj)
    {
        if (obj.name == "Marker")
        {
            Debug.Log("move marker");
            obj.GetComponent<Animator>().enabled = true;
            StartCoroutine(fillDot());
        }
        if (obj.name == "Cutter")
        {
            Debug.Log("move cutterr");
            obj.GetComponent<Animator>().enabled = true;
            StartCoroutine(fillCut());
        }
    }

    /// <summary>
    /// Each pass waits 0.03 s and adds 0.01, then starts a fresh copy of itself rather than
    /// looping, so an empty image fills in about 100 passes, at least 3 s.
    /// </summary>
    public IEnumerator fillDot()
    {
        yield return new WaitForSeconds(0.03f);
        DotedImage.fillAmount += 0.01f;
        // Image clamps fillAmount to 1, so float drift cannot skip the full branch.
        if (DotedImage.fillAmount < 1.0f)
        {
            StartCoroutine(fillDot());
        }
        else
        {
            Debug.Log("Image full ");
            // Ends the Tools[1] step by stopping its animator, pausing its tween and removing its
            // scale effect, then makes Tools[2] draggable and shows ToolsPoint[2].
            Tools[1].GetComponent<Animator>().enabled = false;
            iTween.Pause(Tools[1]);
            iTween.MoveTo(Tools[1], iTween.Hash("x", -245, "y", -991, "delay", 0.0f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
            Destroy(Tools[1].GetComponent<ScaleEffectScript>());
            Tools[2].GetComponent<Z.DragableItem>().enabled = true;
            Tools[2].GetComponent<ScaleEffectScript>().enabled = true;
            ToolsPoint[2].SetActive(true);

        }
    }

    public IEnumerator fillCut()
    {
        yield return new WaitForSeconds(0.03f);
        CutedImage.fillAmount += 0.01f;
        if (CutedImage.fillAmount < 1.0f)
        {
            StartCoroutine(fillCut());
        }
        else
        {
            Debug.Log("Image full ");
            Tools[2].GetComponent<Animator>().enabled = false;
            iTween.Pause(Tools[2]);
            // Same hand-over for Tools[2], which also loses dragging; it additionally reveals the
            // damage image and peeled skin before enabling Tools[3] and ToolsPoint[3].
            iTween.MoveTo(Tools[2], iTween.Hash("x", 313.4948, "y", -796.9064, "delay", 0.0f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
            Tools[2].GetComponent<Z.DragableItem>().enabled = false;
            Tools[2].GetComponent<ScaleEffectScript>().enabled = false;
            Destroy(Tools[2].GetComponent<ScaleEffectScript>());
            DamageBrainImage.SetActive(true);
            peeledSkin.SetActive(true);
            Tools[3].GetComponent<Z.DragableItem>().enabled = true;
            Tools[3].GetComponent<ScaleEffectScript>().enabled = true;
            ToolsPoint[3].SetActive(true);
        }
    }

    /// <summary>
    /// All completion work runs at once when the coroutine starts; the single yield only ends it.
    /// </summary>
    public IEnumerator Stichesoff()
    {
        Debug.Log("Stiches called");
        Debug.Log("Stiches called 2");
        moveDownlevelComplate();
        yield return 0;
    }

    public void moveDownlevelComplate()
    {
        ShowAds(3);
        Debug.Log("Level complete Called.");
        // Selections 1 and 2 write a fixed 100 to level2 or level3; selection 3 and any other
        // value write nothing here.
        if (GameManager.Instance.charectorSeletion == 1)
        {
            PlayerPrefs.SetInt("level2", 100);
        }
        if (GameManager.Instance.charectorSeletion == 2)
        {
            PlayerPrefs.SetInt("level3", 100);
        }
        if (GameManager.Instance.charectorSeletion == 3)
        {
        }
        // The chosen character's progress rises to the level after this one, never lower and
        // never past the selection's five levels.
        string progressKey = "CURRENT_LEVEL" + GameManager.Instance.charectorSeletion;
        // Example: currentlevel 2 with stored 1 gives max(1, min(3, 5)) = 3; currentlevel 5 gives
        // min(6, 5) = 5. A missing key reads as 0.
        PlayerPrefs.SetInt(progressKey, Mathf.Max(PlayerPrefs.GetInt(progressKey), Mathf.Min(GameManager.Instance.currentlevel + 1, 5)));
        // The dialog starts moving after a 1 s delay; when it arrives, iTween sends
        // enableAortaScript to this object.
        iTween.MoveTo(levelCompletedDialog, iTween.Hash("x", 437f, "y", 1236f, "delay", 1f, "time", 0.7f, "easetype", iTween.EaseType.linear, "oncomplete", "enableAortaScript", "oncompletetarget", this.gameObject));
        sounds.GetComponent<mySounds>().celebrationSound(true);
    }

    /// <summary>
    /// REMOVEADS_LOCKED defaults to true when never stored, so interstitials show until it is
    /// explicitly set false.
    /// </summary>
    void ShowAds(int sequence)
    {
         
        if (PlayerPrefsX.GetBool("REMOVEADS_LOCKED", true))
        {
            ConsoliAds.Instance.ShowInterstitial(sequence);
        }
    }
}
