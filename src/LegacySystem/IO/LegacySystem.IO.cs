/*
 * Declares File in this namespace as an empty class with no members.
 */
namespace LegacySystem.IO
{
	public class File
	{
	}
}
