// Stand-in for NGUI's UICamera: no raycasts; Tap presses and releases a shown button by its GameObject name.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	// Stand-in only: finds the first GameObject, in hierarchy order from the roots, that has the name, is active
	// in the hierarchy and has a collider or a UIButton, and sends it OnPress(true), OnPress(false) and OnClick.
	// Returns false when there is none.
	public static bool Tap(string objectName)
	{
		GameObject target = null;
		foreach (Object o in Object.FindObjectsOfType(typeof(Transform)))
		{
			var t = (Transform)o;
			if (t.parent == null) target = Find(t, objectName);
			if (target != null) break;
		}
		if (target == null) return false;
		target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return true;
	}

	static GameObject Find(Transform t, string name)
	{
		var go = t.gameObject;
		if (go.name == name && go.activeInHierarchy && (go.GetComponent<Collider>() != null || go.GetComponent<UIButton>() != null)) return go;
		for (int i = 0; i < t.childCount; i++)
		{
			var found = Find(t.GetChild(i), name);
			if (found != null) return found;
		}
		return null;
	}
}
