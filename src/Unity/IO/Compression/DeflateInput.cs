namespace Unity.IO.Compression
{
    /// <summary>
    /// The bytes still to be encoded: Count bytes of Buffer from StartIndex on.
    /// </summary>
    class DeflateInput
    {
        public byte[] Buffer { get; set; }
        public int StartIndex { get; set; }
        public int Count { get; set; }

        public void ConsumeBytes(int n)
        {
            StartIndex += n;
            Count -= n;
        }
    }
}
