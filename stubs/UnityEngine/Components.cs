// Stand-in of the Unity engine (not Unity itself): components that only hold data and state, and
// the UI and event types that the scripts use. Nothing is drawn or heard.
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		// Does nothing while it is disabled; disabling it halts the playback.
		public void Play ()
		{
			isPlaying = enabled;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		internal override void EnabledChanged ()
		{
			isPlaying &= enabled;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class Animator : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
	}

	public class Camera : Behaviour
	{
	}

	public class Sprite : Object
	{
	}

	public struct SortingLayer
	{
	}

	public static class RectTransformUtility
	{
		// The screen point is taken as the world point on the plane of the rectangle.
		public static bool ScreenPointToWorldPointInRectangle (RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
		{
			worldPoint = new Vector3 (screenPoint.x, screenPoint.y, rect.position.z);
			return true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;

		public Color color { get; set; } = Color.white;
		public Sprite sprite { get; set; }
		public Sprite overrideSprite { get; set; }
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01 (value); } }

		public void SetNativeSize ()
		{
		}
	}

	public class Text : Behaviour
	{
		public string text { get; set; } = string.Empty;
	}

	public class Button : Behaviour
	{
		public bool interactable { get; set; } = true;
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown (PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp (PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter (PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit (PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag (PointerEventData eventData); }
	public interface IDropHandler : IEventSystemHandler { void OnDrop (PointerEventData eventData); }

	public class PointerEventData
	{
		public int pointerId;
		public Vector2 position;
		public Camera pressEventCamera;
	}

	/// <summary>
	/// The event system's part, for the host: sends a pointer event to every enabled handler of an
	/// active object, as Unity's ExecuteEvents.Execute does.
	/// </summary>
	public static class ExecuteEvents
	{
		public delegate void EventFunction<T> (T handler, PointerEventData eventData);

		public static readonly EventFunction<IPointerDownHandler> pointerDownHandler = (h, e) => h.OnPointerDown (e);
		public static readonly EventFunction<IDragHandler> dragHandler = (h, e) => h.OnDrag (e);
		public static readonly EventFunction<IPointerUpHandler> pointerUpHandler = (h, e) => h.OnPointerUp (e);

		public static bool Execute<T> (GameObject target, PointerEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			var handlers = System.Array.FindAll (target.GetComponents<T> (), h => !(h is Behaviour b) || b.isActiveAndEnabled);
			foreach (var handler in handlers)
				functor (handler, eventData);
			return handlers.Length > 0;
		}
	}
}
