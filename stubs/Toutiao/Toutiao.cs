// Stand-in for the Toutiao ad SDK: only the namespace that a using line imports.
namespace Toutiao
{
	internal class Placeholder {}
}
