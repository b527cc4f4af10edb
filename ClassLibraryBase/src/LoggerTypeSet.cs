using System;

namespace ClassLibraryBase
{
    /// <summary>
    /// The text form of a logger model, as stored in the station table and settings files.
    /// </summary>
    public static class LoggerTypeSet
    {
        public static string GetLoggerTypeString(LoggerModelType LoggerType)
        {
            return LoggerType.ToString();
        }

        /// <summary>
        /// Reads a model name, ignoring case, spaces, '-' and '_' (so "BAM-1020" gives BAM1020).
        /// An unknown or empty name gives NONE.
        /// </summary>
        public static LoggerModelType GetLoggerType(string LoggerString)
        {
            string Key = Normalise(LoggerString);
            if (Key.Length > 0)
                foreach (LoggerModelType LoggerType in Enum.GetValues(typeof(LoggerModelType)))
                    if (Normalise(LoggerType.ToString()) == Key)
                        return LoggerType;
            return LoggerModelType.NONE;
        }

        private static string Normalise(string Name)
        {
            if (Name == null)
                return string.Empty;
            return Name.Replace(" ", "").Replace("-", "").Replace("_", "").ToUpperInvariant();
        }
    }
}
