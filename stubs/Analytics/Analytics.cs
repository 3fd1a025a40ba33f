// Stand-in for the analytics plug-in's component that Main adds by name: it sends nothing.
using UnityEngine;

public class Analytics : MonoBehaviour
{
}
