/*
 * Checks that hex decoding drops an odd last digit and that encoding writes uppercase digit pairs.
 */
using Xunit;

namespace Evlelia.Tests
{

public class ConvertTests
{
	[Fact]
	public void HexRoundTripDropsAnOddTrailingDigit()
	{
		byte[] bytes = Convert.HexToByte("0aF");
		Assert.Equal(new byte[] { 0x0A }, bytes);
		Assert.Equal("0AFF", Convert.ByteToHex(new byte[] { 0x0A, 0xFF }));
	}
}

}
