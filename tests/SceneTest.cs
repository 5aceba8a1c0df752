using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh engine, as a new run of the game: no objects, time at 0, no saved
/// preferences, the level state reset, and the build's scenes named in order.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest ()
	{
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
		AppConstants.resetAll ();
		Engine.SetScenes ("MainMenu", "LevelSelection", "Store", "GamePlay1", "GamePlay2", "GamePlay3", "GamePlay4", "GamePlay5");
		GameManager.Instance.charectorSeletion = 1;
		GameManager.Instance.currentlevel = 1;
		GameManager.Instance.isItemValueEntered = false;
		ConsoliAds.Instance.hideAds = false;
	}

	protected static GameObject Make (string name, Transform parent = null, params Type[] components)
	{
		var go = new GameObject (name);
		go.transform.SetParent (parent, false);
		foreach (var type in components)
			go.AddComponent (type);
		return go;
	}

	/// <summary>A thermometer on the tool, off until its detector turns it on.</summary>
	protected static thermaMeter Thermometer (GameObject tool)
	{
		var thermometer = tool.AddComponent<thermaMeter> ();
		thermometer.txt = Make ("reading", null, typeof(Text)).GetComponent<Text> ();
		thermometer.enabled = false;
		return thermometer;
	}

	/// <summary>A collider of the given size at a local position.</summary>
	protected static GameObject Body (string name, Transform parent, float x, float y, float size = 100, params Type[] components)
	{
		var go = Make (name, parent, components);
		go.transform.localPosition = new Vector3 (x, y);
		go.AddComponent<BoxCollider> ().size = new Vector3 (size, size, 1000);
		return go;
	}

	/// <summary>Presses the item, drags it to the world point in frames, and releases it.</summary>
	protected static void Drag (GameObject item, Vector3 to, int steps = 10)
	{
		var pointer = new PointerEventData { pointerId = 1, position = item.transform.position };
		Vector2 from = item.transform.position;
		ExecuteEvents.Execute (item, pointer, ExecuteEvents.pointerDownHandler);
		for (int step = 1; step <= steps; step++) {
			pointer.position = Vector2.Lerp (from, to, step / (float)steps);
			ExecuteEvents.Execute (item, pointer, ExecuteEvents.dragHandler);
			Engine.Frame ();
		}
		ExecuteEvents.Execute (item, pointer, ExecuteEvents.pointerUpHandler);
	}
}
