/*
 * Empty MonoBehaviour with no members; attaching it adds no behavior.
 */
using UnityEngine;

namespace Evlelia {
	public class BK2dSpriteMaskTester : MonoBehaviour
	{
	}
}
