// Stand-in for NGUI's UICamera: no raycasts; Tap presses and releases a shown button by its GameObject name.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	// Stand-in only: finds the first GameObject, in hierarchy order from the roots, that has the name, is active
	// in the hierarchy and has a collider or a UIButton, and sends it OnPress(true), OnPress(false) and OnClick.
	// As NGUI's raycast skips disabled colliders, an enabled button of that name is preferred to a disabled one.
	// Returns false when there is none.
	public static bool Tap(string objectName)
	{
		GameObject target = Find(objectName, true) ?? Find(objectName, false);
		if (target == null) return false;
		target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return true;
	}

	static GameObject Find(string name, bool enabledOnly)
	{
		foreach (Object o in Object.FindObjectsOfType(typeof(Transform)))
		{
			var t = (Transform)o;
			GameObject found = (t.parent == null) ? Find(t, name, enabledOnly) : null;
			if (found != null) return found;
		}
		return null;
	}

	static GameObject Find(Transform t, string name, bool enabledOnly)
	{
		var go = t.gameObject;
		if (go.name == name && go.activeInHierarchy && (go.GetComponent<Collider>() != null || go.GetComponent<UIButton>() != null)
			&& (!enabledOnly || go.GetComponent<UIButton>() == null || go.GetComponent<UIButton>().isEnabled)) return go;
		for (int i = 0; i < t.childCount; i++)
		{
			var found = Find(t.GetChild(i), name, enabledOnly);
			if (found != null) return found;
		}
		return null;
	}
}
