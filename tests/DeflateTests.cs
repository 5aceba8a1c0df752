/*
 * Checks that CopyEncoder writes stored (uncompressed) deflate blocks over three calls that
 * inflate back to the random input, and that a final call with no input writes a five-byte closing
 * block that inflates to nothing.
 */
using System.IO;
using System.IO.Compression;
using Unity.IO.Compression;
using Xunit;

public class DeflateTests : SceneTest
{
	/// <summary>
	/// Decodes only the first length bytes of deflated, because the rest of the 200000-byte buffer
	/// was never written.
	/// </summary>
	static byte[] Inflate (byte[] deflated, int length)
	{
		var inflated = new MemoryStream ();
		new DeflateStream (new MemoryStream (deflated, 0, length), CompressionMode.Decompress).CopyTo (inflated);
		return inflated.ToArray ();
	}

	[Fact]
	public void StoredBlocksInflateBack ()
	{
		var data = new byte[150000];
		new System.Random (1).NextBytes (data);
		var input = new DeflateInput { Buffer = data, StartIndex = 0, Count = data.Length };
		var output = new OutputBuffer ();
		var bytes = new byte[200000];
		output.UpdateBuffer (bytes);
		var encoder = new CopyEncoder ();
		// The first two calls pass false and the third passes true, so only the last block written
		// from the input is marked final.
		encoder.GetBlock (input, output, false);
		encoder.GetBlock (input, output, false);
		encoder.GetBlock (input, output, true);
		Assert.Equal (0, input.Count);
		// The output is 150000 input bytes plus 15 bytes of block framing spread over the three
		// calls.
		Assert.Equal (150015, output.BytesWritten);
		// The second block's five opening bytes start at 65536, so the first block filled exactly
		// 65536 bytes of output, framing included.
		Assert.Equal (new byte[] { 0, 0xFB, 0xFF, 4, 0 }, bytes [65536..65541]);
		Assert.Equal (data, Inflate (bytes, output.BytesWritten));

		output.UpdateBuffer (bytes);
		// A null input with true still writes a final block of its own, five bytes long, into the
		// refilled buffer.
		encoder.GetBlock (null, output, true);
		Assert.Equal (new byte[] { 1, 0, 0, 0xFF, 0xFF }, bytes [0..output.BytesWritten]);
		Assert.Empty (Inflate (bytes, 5));
	}
}
