using System;

namespace Unity.IO.Compression
{
    /// <summary>
    /// Writes into the array given by UpdateBuffer. Bits go out least significant first, as deflate
    /// packs them; whole bytes leave the bit buffer as soon as they are complete.
    /// </summary>
    class OutputBuffer
    {
        private byte[] byteBuffer;
        private int pos;
        private uint bitBuf;
        private int bitCount;

        public void UpdateBuffer(byte[] output)
        {
            byteBuffer = output;
            pos = 0;
        }

        public int BytesWritten { get { return pos; } }

        public int FreeBytes { get { return byteBuffer.Length - pos; } }

        public int BitsInBuffer { get { return bitCount; } }

        public void WriteBits(int n, uint bits)
        {
            bitBuf |= bits << bitCount;
            bitCount += n;
            while (bitCount >= 8)
            {
                byteBuffer[pos++] = (byte)bitBuf;
                bitBuf >>= 8;
                bitCount -= 8;
            }
        }

        // The last partial byte goes out padded with zero bits.
        public void FlushBits()
        {
            if (bitCount > 0)
                byteBuffer[pos++] = (byte)bitBuf;
            bitBuf = 0;
            bitCount = 0;
        }

        public void WriteUInt16(ushort value)
        {
            byteBuffer[pos++] = (byte)value;
            byteBuffer[pos++] = (byte)(value >> 8);
        }

        public void WriteBytes(byte[] byteArray, int offset, int count)
        {
            Array.Copy(byteArray, offset, byteBuffer, pos, count);
            pos += count;
        }
    }
}
