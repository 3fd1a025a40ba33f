namespace Evlelia
{

/// <summary>
/// The nine save slots of PlayData.slots, and None for play with no slot bound.
/// </summary>
public enum SaveSlot
{
	None = -1,
	Slot1,
	Slot2,
	Slot3,
	Slot4,
	Slot5,
	Slot6,
	Slot7,
	Slot8,
	Slot9,
}

}
