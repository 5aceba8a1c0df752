/*
 * Binds the drag behaviour to Item for surgery tools. Awake makes sure an IEventSystemItemDrag
 * exists and copies the return speed and return flag into it; OnEnable and OnDisable switch that
 * component and its four event subscriptions along with this one. A press plays a click, brings
 * the item to the front and pauses its iTween motion. By object name or tag, it also shows the
 * guide arrow at a destination or sets level flags and starts scene actions. Dragging swaps in the
 * dragged sprite. Release restores the normal sprite, resumes iTween and hides the arrow. Every
 * transition updates _dragState and raises DragStateChanged.
 */
using UnityEngine;
using System;
using Z;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Z
{
	/// <summary>
	/// A press leaves the state at OnOrigin; it becomes Draging only on the first move.
	/// </summary>
	public enum Item_Drag_State { OnOrigin, Draging, MovingBack };
	public class DragableItem : Item
	{
		#region Fields

		public Sprite _normalSprite;
		public Sprite _selectedSprite;
		public Sprite _dragedSprite;

		public GameObject arrow;
		public  LevelMangerScript levelManagerScript;
		public  levelManager2 levelManager2;
		public  Transform toolsDestinationPoint;
		/// <summary>
		/// Copied into the drag component in Awake and by the ShouldMoveBack setter, so the two
		/// match as long as changes go through the property.
		/// </summary>
		[SerializeField]
		private  bool _shouldMoveBack = true;
		[HideInInspector]
		public Item_Drag_State _dragState;
		private IEventSystemItemDrag _dragComponent;
		private SortingLayer _sortinglayer;
		#endregion

		#region On Drag Event

		public event System.Action<Item_Drag_State>  DragStateChanged;

		#endregion

		#region Public Properties


		public  bool ShouldMoveBack {
			get {
				return _shouldMoveBack;
			}
			set {
				_shouldMoveBack = value;
				_dragComponent.ReturnToOrigin = value;
			}
		}
		#endregion

		#region Unity Methods

		protected void Awake ()
		{
			base.Awake ();
			if (!GetComponent<IEventSystemItemDrag> ()) {
				gameObject.AddComponent<IEventSystemItemDrag> ();
			}
			_dragComponent = GetComponent<IEventSystemItemDrag> ();
			_dragComponent.MoveBackSpeed = 1.0f;
			_dragComponent.ReturnToOrigin = _shouldMoveBack;
			// A tool that the scene leaves locked gets no OnDisable, so its drag starts locked too.
			_dragComponent.enabled = enabled;
		}

		void Update() {
		}


		void OnEnable ()
		{
			// Handlers are added on each enable and removed in OnDisable, so each runs once. The drag
			// is switched with this item, so a locked tool can't be moved, until a detector destroys it.
			if (_dragComponent)
				_dragComponent.enabled = true;
			_dragComponent.PointerStart += PointerStart;
			_dragComponent.PointerDragged += PointerDragged;
			_dragComponent.PointerReleased += PointerReleased;
			_dragComponent.ObjectBackToOrigin += ObjectBackToOrigin;
		}

		void OnDisable ()
		{
			if (_dragComponent)
				_dragComponent.enabled = false;
			_dragComponent.PointerStart -= PointerStart;
			_dragComponent.PointerDragged -= PointerDragged;
			_dragComponent.PointerReleased -= PointerReleased;
			_dragComponent.ObjectBackToOrigin -= ObjectBackToOrigin;
		}


		#endregion

		#region Public Events

		/// <summary>
		/// Runs on press, before any move, so the state resets to OnOrigin. SetAsLastSibling draws
		/// the item above its UI siblings. Needs a scene object named "Click" with an AudioSource.
		/// </summary>
		protected virtual void PointerStart ()
		{
			_dragState = Item_Drag_State.OnOrigin;
			gameObject.transform.SetAsLastSibling ();
			GameObject.Find ("Click").GetComponent<AudioSource> ().Play ();

			if (gameObject.name=="tool1") {
				Debug.Log ("tools 1");
				arrow.SetActive (true);
				arrow.transform.localPosition = toolsDestinationPoint.transform.localPosition;

			}
			if (gameObject.name=="tool2") {
				arrow.SetActive (true);
				arrow.transform.localPosition = toolsDestinationPoint.transform.localPosition;
			}
			if (gameObject.name=="tool3") {
				arrow.SetActive (true);
				arrow.transform.localPosition = toolsDestinationPoint.transform.localPosition;
			}
			if (gameObject.name=="tool4") {
				arrow.SetActive (true);
				arrow.transform.localPosition = toolsDestinationPoint.transform.localPosition;
			}
			if (gameObject.name=="tool5") {
				arrow.SetActive (true);
				// tool5 moves the arrow to its destination only in build scenes 3 and 4; in any
				// other scene the arrow shows wherever it last was.
				if(Application.loadedLevel==3)
				{	
					arrow.transform.localPosition =toolsDestinationPoint.transform.localPosition;
					Debug.Log ("Tools 5 Active.");
				}
				if(Application.loadedLevel==4)
				{	
					arrow.transform.localPosition =toolsDestinationPoint.transform.localPosition;
				}
			}
			if (gameObject.name=="tool6") {
				arrow.SetActive (true);
				arrow.transform.localPosition = toolsDestinationPoint.transform.localPosition;

			}
			if (gameObject.name=="tool7") {
				arrow.SetActive (true);
				arrow.transform.localPosition = toolsDestinationPoint.transform.localPosition;

			}
			if (gameObject.name == "Injection") {
				arrow.SetActive (true);
				arrow.transform.localPosition =toolsDestinationPoint.transform.localPosition;
			}
			if (gameObject.name == "Marker") {
				arrow.SetActive (true);
				// Marker, Cutter and plate use the fixed local point (-144, 684) instead of
				// toolsDestinationPoint.
				arrow.transform.localPosition = new Vector3 (-144,684,0);
			}
			if (gameObject.name == "Cutter") {
				arrow.SetActive (true);
				arrow.transform.localPosition = new Vector3 (-144,684,0);
			}
			if (gameObject.name == "Clip") {
				Debug.Log ("Clip");
				arrow.SetActive (true);

				// Clip tilts to 23 degrees on z while held, and PointerReleased turns it to -63
				// degrees.
				gameObject.transform.rotation=Quaternion.Euler (new Vector3 (2.47f,2.67f,23));
				arrow.transform.localPosition = toolsDestinationPoint.transform.localPosition;
			}
			if (gameObject.name == "plate") {
				arrow.SetActive (true);
				arrow.transform.localPosition = new Vector3 (-144,684,0);
			}
			if (gameObject.name == "Piece") {
				// Only the first press of Piece, guarded by AppConstants.cutPiece, acts. It hides
				// the arrow and the peeled skin, slides the tray to local (700, -316) over 5 s and
				// hides ToolsPoint[4].
				if (!AppConstants.cutPiece) {
					arrow.SetActive (false);
					levelManagerScript.TrayPeeledSkin.SetActive (false);
					iTween.MoveTo (levelManagerScript.Tray, iTween.Hash ("x", 700, "y", -316f, "islocal", true, "delay", 0.0f, "time", 5f));
					Debug.Log ("Drag Piece.");
					levelManagerScript.ToolsPoint [4].SetActive (false);
					AppConstants.cutPiece = true;
				}
			}
			if (gameObject.name == "Nut") {
				

			}
			if (gameObject.name == "Patch") {
				arrow.SetActive (true);
				arrow.transform.localPosition = toolsDestinationPoint.transform.localPosition;
			}
			if (gameObject.name == "Lazer") {
				
				levelManagerScript.sounds.GetComponent<mySounds> ().TrimmerSound (true);
				levelManagerScript.Lazer.SetActive (true);
				// LazerOn and BloodClean stay true only while the press lasts, since
				// PointerReleased clears them and stops the trimmer sound.
				AppConstants.LazerOn=true;
			}
			if (gameObject.name == "Seezer2") {
	
				AppConstants.BloodClean=true;
			}

			// Tag checks run after the name checks, so a "tools" item also matched by name ends
			// with the arrow at (-52, -253).
			if (gameObject.tag == "tools") {
				arrow.SetActive (true);
				arrow.transform.localPosition = new Vector3 (-52,-253,0);
			}
			if (gameObject.tag == "spinBone") {
				iTween.MoveTo ( levelManager2.SpinalTray, iTween.Hash ( "x", 0, "islocal",true, "delay", 0.5f, "time",0.5f, "easetype",iTween.EaseType.linear ) ); 

			}
			if (gameObject.tag == "SpinalPatch") {
				// SpinalPatch moves the arrow but does not activate it.
				arrow.transform.localPosition = new Vector3 (74,433,0);
			}
			if (gameObject.name == "operationTool1" || gameObject.name == "operationTool2" ||
				gameObject.name == "operationTool3" || gameObject.name == "operationTool4" ||
				gameObject.name == "plateHeart" || gameObject.name == "plateRibs") {
				Debug.Log ("operation Arrow.");
			
			}
			if (gameObject.tag == "aorta") {
				arrow.SetActive (true);
				arrow.transform.localPosition = new Vector3 (-88,298,0);
			}
			if (gameObject.name == "Drill") {

			}


			// Paused so no running tween moves the item while it is held; PointerReleased resumes
			// it.
			iTween.Pause (gameObject);
			StateChanged ();
		}

		protected virtual void PointerDragged ()
		{
			_dragState = Item_Drag_State.Draging;
			// _itemImage is inherited from Item. SetNativeSize resizes the Image to the dragged
			// sprite on each drag event.
			_itemImage.overrideSprite = _dragedSprite; 
			gameObject.GetComponent<Image> ().SetNativeSize();
			if (gameObject.name == "Drill") {
				Debug.Log ("working...............................................");
			}
		}

		protected virtual void PointerReleased ()
		{
			if (gameObject.name == "Clip") {
				Debug.Log ("Clip");
				gameObject.transform.rotation=Quaternion.Euler (new Vector3 (1.95f,1.25f,-63));
			}
			if (gameObject.name == "Lazer") {
	
				levelManagerScript.sounds.GetComponent<mySounds> ().TrimmerSound (false);
				levelManagerScript.Lazer.SetActive (false);
				AppConstants.LazerOn=false;
			}
			if (gameObject.name == "Seezer2") {
		
				AppConstants.BloodClean=false;
			}
			if (gameObject.name == "Drill") {
			}
			// Only a release after at least one move, with return on, goes to MovingBack. A tap
			// without moving stays OnOrigin, and ObjectBackToOrigin later ends MovingBack.
			if (_dragState == Item_Drag_State.Draging && _shouldMoveBack) {
				_dragState = Item_Drag_State.MovingBack;
			} else {
				_dragState = Item_Drag_State.OnOrigin;
			}

			_itemImage.overrideSprite = _normalSprite;
			iTween.Resume (gameObject);
			gameObject.GetComponent<Image> ().SetNativeSize ();

			arrow.SetActive (false);
			StateChanged ();
		}


		protected virtual void ObjectBackToOrigin ()
		{
			
			_dragState = Item_Drag_State.OnOrigin;
			_itemImage.overrideSprite = _normalSprite;
			StateChanged ();
		}


		#endregion

		#region Public Methods

		public void PauseItem ()
		{
			_dragComponent.enabled = false;
		}

		public void ResumeItem ()
		{
			_dragComponent.enabled = true;
		}

		public void StateChanged ()
		{
			if (DragStateChanged != null)
				DragStateChanged ( _dragState);
		}

		/// <summary>
		/// SetItemToOrigin fires PointerReleased, so DragStateChanged is raised twice: first with
		/// the release state, which may be MovingBack, and then OnOrigin.
		/// </summary>
		public void PlaceItemBackToOrigin ()
		{
			_dragComponent.SetItemToOrigin ();
			ObjectBackToOrigin ();
		}

		public void SetOriginToCurrentPosition ()
		{
			_dragComponent.SetItemCustomStartToCurrentPoint ();
		}

		public void SetOrigin (RectTransform _origin)
		{
			_dragComponent.SetOrigin (_origin);
		}

		/// <summary>
		/// Takes effect at the next press and on each drag move.
		/// </summary>
		public void SetTouchOffset (Vector3 m_offset)
		{
			_dragComponent._Offset = m_offset;
		}

		#endregion

		protected override void TouchBegin (PointerEventData eventdata)
		{
			Debug.Log ("==>Dragableitem TouchBegin");
			base.TouchBegin (eventdata);
		}
	}
}
