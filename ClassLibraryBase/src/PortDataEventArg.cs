/*
 * Event arguments that hand one chunk of data to handlers as a string and as a byte array, with a
 * start index and count set once by the constructor and read-only afterwards.
 */
namespace ClassLibraryBase
{
    using System;

    public class PortDataEventArg : EventArgs
    {
        public int StartIdx { get; private set; }

        public byte[] ByteData { get; private set; }

        public string StringData { get; private set; }
        public int Count { get; private set; }

        public PortDataEventArg(
            string StringData,
            byte[] ByteData,
            int StartIdx,
            int Count)
        {
            this.StringData = StringData;
            this.ByteData = ByteData;
            this.StartIdx = StartIdx;
            this.Count = Count;
        }
    }
}
