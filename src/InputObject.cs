/*
 * Common base for the touch panel and joypad; adds no members.
 */
using System;
using UnityEngine;

namespace Evlelia
{
public class InputObject : Object
{
public InputObject() : base()
{
}
}
}
