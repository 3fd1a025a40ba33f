/*
 * Unity component with no behavior beyond an empty constructor.
 */
using UnityEngine;

namespace Evlelia
{
	public class StoreKitEventListener : MonoBehaviour
	{
		public StoreKitEventListener()
		{
		}
	}
}
