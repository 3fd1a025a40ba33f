using UnityEngine;

namespace Evlelia
{

/// <summary>
/// A loaded prefab.
/// </summary>
public class RsPrefab : RsResource
{
	private GameObject	f_prefab;
	
	public RsPrefab(GameObject prefab)
	{
		f_prefab = prefab;
	}
	
	/// <summary>
	/// A new instance of the prefab on every call, named as the prefab is.
	/// </summary>
	public GameObject GetGameObject()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(f_prefab) as GameObject;
		gameObject.name = f_prefab.name;
		return gameObject;
	}
}

}
