/*
 * Turns EventSystem pointer callbacks into touch events. Each of the four handlers calls a virtual
 * Touch method that records the state in _itemTouchState and calls EventCaller. EventCaller raises
 * the per-instance ItemTouchEvents with the pointer data, then the static itemTouched with this
 * item. A subclass override that skips the base call neither records the state nor raises
 * anything. Callbacks only arrive when the object has a raycast target and the scene has an
 * EventSystem.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Z
{
    public enum Item_Touch_Events { OnTouchStart, OnTouchEnd, OnTouchEnter, OnTouchExit };
    public class Item : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        /// <summary>
        /// One static event shared by every Item; subscribers stay referenced, and keep being
        /// called, until they unsubscribe.
        /// </summary>
        public static event System.Action<Item, Item_Touch_Events> itemTouched;
        public event System.Action<PointerEventData, Item_Touch_Events> ItemTouchEvents;
        protected Image _itemImage;
        protected Item_Touch_Events _itemTouchState;
        protected virtual void Awake()
        {
            // Stays null when the object has no Image; subclasses that override Awake must call
            // base to set it.
            _itemImage = gameObject.GetComponent<Image>();
        }

        protected virtual void TouchBegin(PointerEventData eventData)
        {
            _itemTouchState = Item_Touch_Events.OnTouchStart;
            EventCaller(eventData);
        }

        protected virtual void TouchEnd(PointerEventData eventData)
        {
            _itemTouchState = Item_Touch_Events.OnTouchEnd;
            EventCaller(eventData);
        }

        protected virtual void TouchEnter(PointerEventData eventData)
        {
            _itemTouchState = Item_Touch_Events.OnTouchEnter;
            EventCaller(eventData);
        }

        protected virtual void TouchExit(PointerEventData eventData)
        {
            _itemTouchState = Item_Touch_Events.OnTouchExit;
            EventCaller(eventData);
        }

        private void EventCaller(PointerEventData eventData)
        {
            // Each event is raised only when it has subscribers, so a touch with none is a no-op
            // apart from the state change.
            if (ItemTouchEvents != null)
                ItemTouchEvents(eventData, _itemTouchState);

            if (itemTouched != null)
                itemTouched(this, _itemTouchState);
        }

        #region define and inherit other interface
        public void OnPointerDown(PointerEventData eventData)
        {
            Debug.Log("Item OnPointerDown");
            TouchBegin(eventData);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            TouchEnd(eventData);
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            TouchEnter(eventData);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            TouchExit(eventData);
        }
        #endregion
    }
}
