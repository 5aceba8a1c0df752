/*
 * Reacts to tools dropped onto an aorta target, telling them apart by object name. Tools 1 and 2
 * light their clip, and tools 1, 2 and 4 advance the aortascene tool sequence. Tool 3 hides both
 * clips and starts the third moving down, tool 4 is parked and opens the stitching view, and tool
 * 5 stitches the rings.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollisionForAorta : MonoBehaviour {
public GameObject clip1;
public GameObject clip2;
public GameObject clip3;
public GameObject aorta;
// Use this for initialization
	void Start () {	
	}
	void OnTriggerEnter(Collider other)
	{
	Debug.Log("Trigger aorta "+this.gameObject.name);
	Debug.Log("Trigger other aorta"+other.name);
	if(other.name=="tool1")
	{
			clip1.GetComponent<Image>().color=new Color(255.0f/255.0f,255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);   
			Destroy (other.gameObject);
			aorta.GetComponent<aortascene>().moveInTool();
	}
	if(other.name=="tool2")
	{
			clip2.GetComponent<Image>().color=new Color(255.0f/255.0f,255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);   
			Destroy (other.gameObject);
			aorta.GetComponent<aortascene>().moveInTool();

	}
		if(other.name=="tool3")
		{
			clip1.SetActive(false);
			clip2.SetActive(false);
			clip3.GetComponent<Image>().color=new Color(255.0f/255.0f,255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);   
			clip3.GetComponent<movedown>().enabled=true;
			Destroy (other.gameObject);
		}
		if(other.name=="tool3")
		{
			clip1.SetActive(false);
			clip2.SetActive(false);
			clip3.GetComponent<Image>().color=new Color(255.0f/255.0f,255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);   
			clip3.GetComponent<movedown>().enabled=true;
			Destroy (other.gameObject);
		}

			if(other.name=="tool4")
			{
				// Removing the drag component holds the tool at the position set next, so it can
				// no longer be dragged away.
				Destroy (other.gameObject.GetComponent<IEventSystemItemDrag>());
				other.transform.localPosition=new Vector3(-20,315,0);
				aorta.GetComponent<aortascene>().moveInTool();
				aorta.GetComponent<aortascene>().showStichAorta();
			}

			if(other.name=="tool5" && this.gameObject.tag=="aortaring")
			{
				// The counter is static and shared by every ring. Disabling this ring's collider
				// lets each ring count once, and the call that brings the total to exactly 4
				// schedules movetoolCall by name after 2 s.
				aortascene.aoraStichCounter++;
				this.gameObject.GetComponent<BoxCollider>().enabled=false;
				transform.parent.GetComponent<Image>().color=new Color(255.0f/255.0f,255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);  
				if(aortascene.aoraStichCounter==4)
				{
					Invoke("movetoolCall",2);
				
				}
			}

	}
	public void movetoolCall()
	{
		aorta.GetComponent<aortascene>().moveInTool();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
