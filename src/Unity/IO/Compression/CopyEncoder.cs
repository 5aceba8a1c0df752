using System;

namespace Unity.IO.Compression
{
    /// <summary>
    /// Writes deflate stored blocks: 3 header bits, byte alignment, LEN and NLEN, then the raw
    /// bytes.
    /// </summary>
    class CopyEncoder
    {
        // We need 3 bits for BFINAL and BTYPE and at least 7 bits to encode the minimum 7-bit complement length
        private const int PaddingSize = 5;

        // Blocks are limited to 2^16 bytes
        private const int MaxUncompressedBlockSize = 65536;

        public CopyEncoder()
        {
        }

        public void GetBlock(DeflateInput input, OutputBuffer output, bool isFinal)
        {
            // With null input a block with LEN 0 is still written.
            int bytesToWrite = 0;

            // align the output to byte boundary
            // We need to reserve an extra byte to indicate whether we are done with all bytes
            if (input != null)
            {
                // don't copy more bytes than what can be in a block
                bytesToWrite = Math.Min(input.Count, output.FreeBytes - PaddingSize - output.BitsInBuffer);
                // 65536 minus 5 caps a block at 65531 bytes, so LEN fits in 16 bits.
                if (bytesToWrite > MaxUncompressedBlockSize - PaddingSize)
                {
                    bytesToWrite = MaxUncompressedBlockSize - PaddingSize;
                }
            }

            // write out final chunk
            if (isFinal)
            {
                // The low bit is BFINAL and the two zero bits above it mean a stored block.
                output.WriteBits(3, 0x01);  /* stored block, final */
            }
            else
            {
                output.WriteBits(3, 0x00);  /* stored block, not final */
            }

            // Stored data must start on a byte boundary, so the partial byte is filled out before
            // LEN.
            output.FlushBits();

            // write len and nlen. It is identical to PAD(0,0).
            WriteLenNLen((ushort)bytesToWrite, output);

            // write bytes from input to output
            if ((input != null) && (bytesToWrite > 0))
            {
                output.WriteBytes(input.Buffer, input.StartIndex, bytesToWrite);
                // Consuming after the copy moves the input start past the bytes just written.
                input.ConsumeBytes(bytesToWrite);
            }
        }

        /// <summary>
        /// NLEN is the one's complement of LEN; LEN 5 (0x0005) gives 0xFFFA.
        /// </summary>
        private void WriteLenNLen(ushort len, OutputBuffer output)
        {
            // write len
            output.WriteUInt16(len);

            // write nlen which is ~len
            ushort complement = (ushort)~len;
            output.WriteUInt16(complement);
        }
    }
}
