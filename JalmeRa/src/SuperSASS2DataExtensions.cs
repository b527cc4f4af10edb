/*
 * Helpers that write strings as fixed-width UTF-8 fields and keep a SassEvent's filter list and
 * canister text in step.
 */
using System;
using System.IO;
using System.Text;

namespace JalmeRa
{
    public static class SuperSASS2DataExtensions
    {
        static void Write(this Stream StreamCtrl, byte[] Data)
        {
            StreamCtrl.Write(Data, 0, Data.Length);
        }

        /// <summary>
        /// The result is truncated or zero-padded to exactly Count bytes, e.g. "AB" with Count 4
        /// gives 41 42 00 00 in hex; ToBinaryWriter writes the same layout byte by byte.
        /// </summary>
        public static byte[] ToBinary(this string Data, int Count)
        {
            byte[] RawData = Encoding.UTF8.GetBytes(Data);
            byte[] FixedData = new byte[Count];
            Buffer.BlockCopy(RawData, 0, FixedData, 0, Math.Min(RawData.Length, Count));
            return FixedData;
        }

        public static void ToBinaryWriter(this string Data, BinaryWriter Writer, int Count)
        {
            byte[] RawData = Encoding.UTF8.GetBytes(Data);
            for (int i = 0; i < Count; i++)
            {
                if (i < RawData.Length)
                {
                    Writer.Write(RawData[i]);
                }
                else
                {
                    Writer.Write((byte)0);
                }
            }
        }

        public static void AddFilter(this SassEvent Evt, int FilterNumber, string FilterID)
        {
            // A number that is already present keeps its first ID and leaves Canisters unchanged.
            if (!Evt.FilterIDs.ContainsKey(FilterNumber))
            {
                Evt.FilterIDs.Add(FilterNumber, FilterID);
                string strCan = "{";
                // Canisters is rebuilt from keys 1 to 8 in ascending order, whatever order they
                // were added in, e.g. keys 3 then 1 give "{1,3}". The Replace drops the trailing
                // comma, and with none of those keys present the text is "{}".
                for (int i = 1; i <= 8; i++)
                {
                    if (Evt.FilterIDs.ContainsKey(i))
                    {
                        strCan += i.ToString() + ",";
                    }
                }
                strCan += "}";
                Evt.Canisters = strCan.Replace(",}", "}");
            }
        }
    }
}
