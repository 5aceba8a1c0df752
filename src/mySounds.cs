/*
 * Plays and stops a set of sound effects, each an AudioSource component on its own GameObject
 * assigned in the Inspector. Other scripts call one public method per sound, and most take a bool
 * where true starts playback and false stops it. Each call fetches the AudioSource again with
 * GetComponent, so the class keeps no state beyond the object references. The trimmer sound is
 * switched by enabling and disabling its component rather than by calling Stop.
 */
using UnityEngine;

public class mySounds : MonoBehaviour {

	/// <summary>
	/// Every field must be assigned and its object must carry an AudioSource, or the matching
	/// method fails when it is called.
	/// </summary>
	public GameObject click;
	public GameObject objectApear ;
    public GameObject allTaskDone;
    public GameObject bloodPresur;
    public GameObject celebration;
    public GameObject cleanWithTissue;
    public GameObject cottonBud;
    public GameObject dropPop;
    public GameObject EnterLevel;
    public GameObject eyeOpen;
    public GameObject eyeSpray;
    public GameObject heartBeat;
    public GameObject insect;
    public GameObject insectDead;
    public GameObject leaserCam;
    public GameObject leaserTool;
    public GameObject liquidDrop;
    public GameObject scanerMove;
    public GameObject tastComplate;
    public GameObject tweezer;
    public GameObject waterSpray;
    public GameObject Trimmer;

    // Use this for initialization
    void Start () {
		
	}
	/// <summary>
	/// Has no stop path, and calling Play while the clip is playing restarts it from the beginning,
	/// so rapid clicks cut each other off.
	/// </summary>
	public void clickSound(){
		Debug.Log ("isPlaying.......................");
			click.GetComponent<AudioSource>().Play ();
		
	}
	/// <summary>
	/// Each bool-driven method below follows this pattern: true plays from the start, false stops,
	/// and stopping a source that is not playing changes nothing.
	/// </summary>
	public void objectApearSound(bool check){
        if (check) {
            objectApear.GetComponent<AudioSource>().Play();
        }
        else
        {
            objectApear.GetComponent<AudioSource>().Stop();
        }
	}
    /// <summary>
    /// Play and Stop act only on this one source, so starting one sound never silences another and
    /// several can overlap.
    /// </summary>
    public void allTaskDoneSound(bool check)
    {
        if (check)
        {
            allTaskDone.GetComponent<AudioSource>().Play();
        }
        else
        {
            allTaskDone.GetComponent<AudioSource>().Stop();
        }
    }
    public void bloodPresureSound(bool check)
    {
        if (check)
        {
            bloodPresur.GetComponent<AudioSource>().Play();
        }
        else
        {
            bloodPresur.GetComponent<AudioSource>().Stop();
        }
    }
    public void celebrationSound(bool check)
    {
        if (check)
        {
            celebration.GetComponent<AudioSource>().Play();
        }
        else
        {
            celebration.GetComponent<AudioSource>().Stop();
        }
    }
    public void cleanWithTissueSound(bool check)
    {
        if (check)
        {
            cleanWithTissue.GetComponent<AudioSource>().Play();
        }
        else
        {
            cleanWithTissue.GetComponent<AudioSource>().Stop();
        }
    }
    public void cottonBudSound(bool check)
    {
        if (check)
        {
            cottonBud.GetComponent<AudioSource>().Play();
        }
        else
        {
            cottonBud.GetComponent<AudioSource>().Stop();
        }
    }
    /// <summary>
    /// Like clickSound, this takes no bool and cannot stop the clip, so it suits short one-shot
    /// effects.
    /// </summary>
    public void dropPopSound()
    {
        dropPop.GetComponent<AudioSource>().Play();
    }
    public void EnterLevelSound(bool check){
        if (check)
        {
            EnterLevel.GetComponent<AudioSource>().Play();
        }
        else
        {
            EnterLevel.GetComponent<AudioSource>().Stop();
        }
    }
    /// <summary>
    /// Drives the eyeOpen object, and callers must use the method name exactly as it is spelled
    /// here.
    /// </summary>
    public void eyeEpenSound(bool check)
    {
        if (check)
        {
            eyeOpen.GetComponent<AudioSource>().Play();
        }
        else
        {
            eyeOpen.GetComponent<AudioSource>().Stop();
        }
    }
    public void eyeSpraySound(bool check)
    {
        if (check)
        {
            eyeSpray.GetComponent<AudioSource>().Play();
        }
        else
        {
            eyeSpray.GetComponent<AudioSource>().Stop();
        }
    }
    public void heartBeatSound(bool check)
    {
        if (check)
        {
            // Logs on every start, so a caller that starts the heartbeat each frame floods the
            // console.
            Debug.Log("play...................");

            heartBeat.GetComponent<AudioSource>().Play();
        }
        else
        {
            heartBeat.GetComponent<AudioSource>().Stop();
        }

    }
    public void insectSound(bool check)
    {

        if (check)
        {
            insect.GetComponent<AudioSource>().Play();
        }
        else
        {
            insect.GetComponent<AudioSource>().Stop();
        }
    }
    public void insectDeadSound(bool check)
    {
        if (check)
        {
            insectDead.GetComponent<AudioSource>().Play();
        }
        else
        {
            insectDead.GetComponent<AudioSource>().Stop();
        }
    }
    public void leaserCamSound(bool check)
    {
        if (check)
        {
            leaserCam.GetComponent<AudioSource>().Play();
        }
        else
        {
            leaserCam.GetComponent<AudioSource>().Stop();
        }
    }
    public void leaserToolSound(bool check)
    {
        if (check)
        {
            leaserTool.GetComponent<AudioSource>().Play();
        }
        else
        {
            leaserTool.GetComponent<AudioSource>().Stop();
        }
    }
    public void liquidDropSound(bool check)
    {
        if (check)
        {
            liquidDrop.GetComponent<AudioSource>().Play();
        }
        else
        {
            liquidDrop.GetComponent<AudioSource>().Stop();
        }
    }
    /// <summary>
    /// Drives the scanerMove object, and the method name and field name are spelled differently.
    /// </summary>
    public void scannerMoveSound(bool check)
    {
        if (check)
        {
            scanerMove.GetComponent<AudioSource>().Play();
        }
        else
        {
            scanerMove.GetComponent<AudioSource>().Stop();
        }
    }
    public void tastComplateSound(bool check)
    {
        if (check)
        {
            tastComplate.GetComponent<AudioSource>().Play();
        }
        else
        {
            tastComplate.GetComponent<AudioSource>().Stop();
        }
    }
    public void tweezerSound(bool check)
    {
        if (check)
        {
            tweezer.GetComponent<AudioSource>().Play();
        }
        else
        {
            tweezer.GetComponent<AudioSource>().Stop();
        }
    }
    /// <summary>
    /// If the source is set to loop, the spray keeps sounding until a false call arrives.
    /// </summary>
    public void waterSpraySound(bool check)
    {
        if (check)
        {
            waterSpray.GetComponent<AudioSource>().Play();
        }
        else
        {
            waterSpray.GetComponent<AudioSource>().Stop();
        }
    }
    public void TrimmerSound(bool check)
    {
        if (check)
        {
            // This must come before Play, because Play has no effect on a disabled AudioSource. It
            // re-enables the component after a false call turned it off.
            Trimmer.GetComponent<AudioSource>().enabled = true;
            Trimmer.GetComponent<AudioSource>().Play();
        }
        else
        {
            Debug.Log("Sound off");
            // Disabling the component halts its playback in place of Stop. The source stays
            // disabled until the next true call, so it cannot be started by calling Play directly.
            Trimmer.GetComponent<AudioSource>().enabled = false;
        }
    }
    // Update is called once per frame
    void Update () {

	}
}
