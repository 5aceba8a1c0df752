/*
 * Plays a scan when itemScanned is called. The scan runs only if Price is set, no scan is in
 * progress and the manager's isItemValueEntered is false. It lifts the scanner to y 78, flashes
 * ScannerLight with a sound for 0.2 s, drops the scanner to y 28, and tells LevelManager
 * itemScanned. isCollided then blocks further scans until resetCollision or enableScanner(true)
 * clears it.
 */
using UnityEngine;
using System.Collections;

public class ScannerScript : MonoBehaviour
{
    public GameObject Price;
    public GameObject text;
    public bool isCollided;

    void Start()
    {
        isCollided = false;
    }

    void Update()
    {

    }
    public void itemScanned()
    {
        if (Price != null && !isCollided && !(GameManager.Instance.isItemValueEntered))
        {
            isCollided = true;
            StartCoroutine(showScanningEffect());
        }
    }

    IEnumerator showScanningEffect()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("y", 78, "time", 0.2, "easeType", iTween.EaseType.linear));
        StartCoroutine(showLaserEffect());
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(this.gameObject, iTween.Hash("y", 28, "time", 0.5, "easeType", iTween.EaseType.linear));
        GameObject.Find("LevelManager").SendMessage("itemScanned");
    }
    public void resetCollision()
    {
        isCollided = false;
    }
    /// <summary>
    /// Passing false leaves isCollided unchanged; only true re-arms the scanner.
    /// </summary>
    public void enableScanner(bool e)
    {
        if (e)
        {
            isCollided = false;
        }
    }

    IEnumerator showLaserEffect()
    {
        GameObject.Find("gameplay_price_detector").GetComponent<AudioSource>().Play();
        GameObject.Find("ScannerLight").GetComponent<UnityEngine.UI.Image>().enabled= true;
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("ScannerLight").GetComponent<UnityEngine.UI.Image>().enabled = false;
    }
}
