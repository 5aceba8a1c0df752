/*
 * Makes a UI element draggable by pointer on its canvas and reports each phase through events. A
 * press claims the drag for that pointer id and shifts the item by _Offset. Moves follow only that
 * pointer and can be locked to one axis. A release either starts an eased return, which Update
 * carries out, or takes the offset back off. Start captures the home position, and the Set methods
 * can replace it later.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;

public enum DragDirection { both, horizontal, vertical };

public class IEventSystemItemDrag : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerEnterHandler, IPointerUpHandler, IDropHandler, IEventSystemHandler
{
	public bool ReturnToOrigin;
	public RectTransform _CustomStartPosition;
	private Vector3 _startPosition;
	private Vector3 lastPosition;
	private bool moveBackToOrigin;
	private Vector3 _positionToMove;
	private RectTransform _rectTransform;
	public bool _drag;
	private float interplateValue;
	public float MoveBackSpeed = 1f;
	public DragDirection _DragDirection = DragDirection.both;
	public Vector3 _Offset = Vector3.zero;
	private int _pointerId = -1;

	public event Action PointerStart;
	public event Action PointerDragged;
	public event Action PointerReleased;
	public event Action ObjectBackToOrigin;

	void Start ()
	{
		_startPosition = transform.localPosition;
		_rectTransform = GetComponent<RectTransform> ();
	}

	void Update ()
	{
		if (moveBackToOrigin) {
			// The return ends at the point it eases to: the custom start when one is set.
			if (transform.localPosition != (_CustomStartPosition != null ? _CustomStartPosition.localPosition : _startPosition)) {
				// interplateValue grows by MoveBackSpeed per second, and each frame lerps from the
				// current position by that clamped fraction, so the move eases out. At speed 1 the
				// fraction reaches 1 after one second, pulling the item fully onto the target and
				// ending the return.
				float step = MoveBackSpeed * Time.deltaTime;
				interplateValue += step;
				if (_CustomStartPosition != null) {
					transform.localPosition = Vector2.Lerp (transform.localPosition, _CustomStartPosition.localPosition, Mathf.Clamp01 (interplateValue));
				} else {
					transform.localPosition = Vector2.Lerp (transform.localPosition, _startPosition, Mathf.Clamp01 (interplateValue));
				}
			} else {
				moveBackToOrigin = false;
				if (ObjectBackToOrigin != null)
					ObjectBackToOrigin ();
			}
		}
	}

	public void OnPointerDown (PointerEventData eventData)
	{
		// The offset is added on press and removed on release when the item does not return, so
		// press and release must stay paired; a second pointer's press is ignored while one drags.
		if (_drag)
			return;
		transform.localPosition = transform.localPosition + _Offset;
		_drag = true;
		moveBackToOrigin = false;
		// Recorded so OnDrag and OnPointerUp ignore events from any other pointer.
		_pointerId = eventData.pointerId;
		if (PointerStart != null)
			PointerStart ();
	}

	public void OnDrag (PointerEventData eventData)
	{
		if (_pointerId == eventData.pointerId) {
			DragOnCanvasWithOffset (eventData);
		}
	}

	private void DragWithOffset (PointerEventData eventData)
	{
		Vector3 pointerPosition = new Vector3 (eventData.position.x, eventData.position.y, 0);
		transform.localPosition = pointerPosition + _Offset;
	}

	private void DragOnCanvasWithOffset (PointerEventData eventData)
	{
		if (!_drag)
			return;

		Vector3 worldPoint;
		// Projects the screen point onto the parent canvas's plane using the camera that saw the
		// press. If the projection fails, this event is skipped and the item stays put.
		if (!RectTransformUtility.ScreenPointToWorldPointInRectangle (GetComponentInParent<Canvas> ().GetComponent<RectTransform> (), eventData.position, eventData.pressEventCamera, out worldPoint))
			return;

		Vector3 targetPosition = new Vector3 (worldPoint.x, worldPoint.y, 0);
		// The axis locks keep the current world y or x. z is set to 0 in every case before the
		// offset is added.
		if (_DragDirection == DragDirection.horizontal) {
			targetPosition = new Vector3 (worldPoint.x, transform.position.y, 0);
		}
		if (_DragDirection == DragDirection.vertical) {
			targetPosition = new Vector3 (transform.position.x, worldPoint.y, 0);
		}
		targetPosition += _Offset;
		// Sets world position, while press, release and return work in local position, so _Offset
		// is added here in world units.
		_rectTransform.position = targetPosition;

		if (PointerDragged != null)
			PointerDragged ();
		lastPosition = transform.position;
	}

	public void OnPointerEnter (PointerEventData eventData)
	{
	}

	public void OnPointerUp (PointerEventData eventData)
	{
		// Only the pointer that owns the drag ends it.
		if (eventData.pointerId != _pointerId)
			return;
		if (ReturnToOrigin) {
			moveBackToOrigin = true;
			interplateValue = 0;
		} else {
			transform.localPosition = transform.localPosition - _Offset;
		}
		if (PointerReleased != null)
			PointerReleased ();
		_pointerId = -1;
		_drag = false;
	}

	public void OnDrop (PointerEventData eventData)
	{
	}

	/// <summary>
	/// Snaps straight to _startPosition, even when _CustomStartPosition is set, with no easing. It
	/// fires PointerReleased but not ObjectBackToOrigin.
	/// </summary>
	public void SetItemToOrigin ()
	{
		_drag = false;
		if (PointerReleased != null)
			PointerReleased ();
		transform.localPosition = _startPosition;
	}

	public void SetItemCustomStartToCurrentPoint ()
	{
		// Changes only _startPosition, so returns still go to _CustomStartPosition while one is
		// set.
		_startPosition = transform.localPosition;
	}

	public void SetOrigin (Transform _origin)
	{
		_startPosition = _origin.localPosition;
	}
}
