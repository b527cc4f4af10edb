using System.Text;

namespace ClassLibraryGenericDataBase
{
    /// <summary>
    /// Keyed scrambling of short texts (e.g. stored passwords). The transform is its own inverse:
    /// applying it twice with the same seed gives the text back.
    /// </summary>
    public static class Encrypt
    {
        private const char FirstPrintable = ' ';
        private const int PrintableCount = 95;

        /// <summary>
        /// Each printable ASCII character x becomes (k - x) mod 95, k taken in turn from the seed's
        /// characters, so the result stays printable; other characters pass unchanged. Null or an
        /// empty seed returns the data as it is.
        /// </summary>
        public static string ExecEncrypt(string Data, string Seed)
        {
            if (string.IsNullOrEmpty(Data) || string.IsNullOrEmpty(Seed))
                return Data;
            StringBuilder Result = new StringBuilder(Data.Length);
            for (int i = 0; i < Data.Length; i++)
            {
                int x = Data[i] - FirstPrintable;
                if (x < 0 || x >= PrintableCount)
                {
                    Result.Append(Data[i]);
                    continue;
                }
                int k = Seed[i % Seed.Length] % PrintableCount;
                Result.Append((char)(FirstPrintable + (k - x + PrintableCount) % PrintableCount));
            }
            return Result.ToString();
        }
    }
}
