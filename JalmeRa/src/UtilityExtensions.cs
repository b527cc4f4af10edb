/*
 * Formatting and mapping helpers. They produce TimeSpan text that switches to a day count from 24
 * hours up, scale raw short readings, and convert between UnitModelType and display names. The
 * reverse lookup from free text is lenient. ToModelName also supplies the model part of the unit
 * INI file names.
 */
using System;

namespace JalmeRa
{
    public static class UtilityExtensions
    {
        /// <summary>
        /// Colons and spaces are escaped as literals. The long form prints whole days, a literal "
        /// d ", then hh:mm:ss, e.g. 1 day 2 h 3 min 4 s gives "1 d 02:03:04".
        /// </summary>
        private static readonly string ShortTimeSpanFormat = @"hh\:mm\:ss";
        private static readonly string LongTimeSpanFormat = @"d\ \d\ hh\:mm\:ss";

        public static string ToTimeSpanString(this TimeSpan TS)
        {
            // The hh field only covers 0 to 23, so from exactly 24 hours the day count is needed,
            // e.g. 24 h gives "1 d 00:00:00" while 3 h 5 min gives "03:05:00".
            if (TS.TotalHours >= 24)
            {
                return TS.ToString(UtilityExtensions.LongTimeSpanFormat);
            }
            else
            {
                return TS.ToString(UtilityExtensions.ShortTimeSpanFormat);
            }
        }

        /// <summary>
        /// Extension form of SassUnit0000.IntToDouble for raw 16-bit readings, e.g. 2534 with
        /// Divider 100 gives 25.34.
        /// </summary>
        public static double IntToDouble(this short Value, double Divider)
        {
            // Dividing a short by a double is floating-point division, so no fraction is lost; a
            // Divider of 0 gives infinity or NaN rather than an exception.
            return Value / Divider;
        }

        public static string ToModelName(this UnitModelType UnitModel)
        {
            // Enum values without a case, including NONE, fall back to their enum name.
            switch (UnitModel)
            {
                case UnitModelType.CarbonSASS:
                    return "C-SASS";
                case UnitModelType.EFRM:
                    return "E-FRM";
                case UnitModelType.SequentialFRM:
                    return "E-SEQ-FRM";
                case UnitModelType.EFrmDC:
                    return "E-FRM DC";
                case UnitModelType.PesticideSASS:
                    return "P-SASS";
                case UnitModelType.SuperSASS:
                    return "SuperSASS";
                case UnitModelType.SuperSASS2:
                    return "SuperSASS 2";
                case UnitModelType.SASS2:
                    return "SASS 2";
                case UnitModelType.ToxicSampler:
                    return "T-SASS";
                case UnitModelType.IndiaSASS:
                    return "I-SASS";
                default:
                    return UnitModel.ToString();
            }
        }

        public static UnitModelType GetUnitModelFromStrData(this string Data)
        {
            UnitModelType UnitModel = UnitModelType.NONE;
            // Spaces become hyphens first, so ToModelName output maps back, e.g. "E-FRM DC" is
            // tested as "E-FRM-DC"; Data must not be null.
            Data = Data.Replace(" ", "-");
            // Each test is a case-insensitive substring match, so longer names come before names
            // they contain: "E-FRM-DC" comes before "E-FRM", and the SuperSASS 2 spellings come
            // before "SuperSASS" and "SASS-2". The first match wins, and no match leaves NONE.
            if (Data.IndexOf("E-SEQ-FRM", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                UnitModel = UnitModelType.SequentialFRM;
            }
            else if (Data.IndexOf("E-FRM-DC", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                UnitModel = UnitModelType.EFrmDC;
            }
            else if (Data.IndexOf("E-FRM", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                UnitModel = UnitModelType.EFRM;
            }
            else if (Data.IndexOf("PESTICIDE", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                // Several spellings map to one model, e.g. "PESTICIDE" and "P-SASS" both give
                // PesticideSASS, and ToxicSampler and IndiaSASS each accept three forms.
                UnitModel = UnitModelType.PesticideSASS;
            }
            else if (Data.IndexOf("P-SASS", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                UnitModel = UnitModelType.PesticideSASS;
            }
            else if (Data.IndexOf("Super-SASS-2", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                UnitModel = UnitModelType.SuperSASS2;
            }
            else if (Data.IndexOf("SuperSASS-2", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                UnitModel = UnitModelType.SuperSASS2;
            }
            else if (Data.IndexOf("SuperSASS2", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                UnitModel = UnitModelType.SuperSASS2;
            }
            else if (Data.IndexOf("Super-SASS", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                UnitModel = UnitModelType.SuperSASS;
            }
            else if (Data.IndexOf("SuperSASS", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                UnitModel = UnitModelType.SuperSASS;
            }
            else if (Data.IndexOf("SASS-2", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                UnitModel = UnitModelType.SASS2;
            }
            else if (Data.IndexOf("SASS2", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                UnitModel = UnitModelType.SASS2;
            }
            else if (Data.IndexOf("Toxic-Sampler", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                UnitModel = UnitModelType.ToxicSampler;
            }
            else if (Data.IndexOf("T-SASS", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                UnitModel = UnitModelType.ToxicSampler;
            }
            else if (Data.IndexOf("TSASS", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                UnitModel = UnitModelType.ToxicSampler;
            }
            else if (Data.IndexOf("India-SASS", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                UnitModel = UnitModelType.IndiaSASS;
            }
            else if (Data.IndexOf("I-SASS", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                UnitModel = UnitModelType.IndiaSASS;
            }
            else if (Data.IndexOf("ISASS", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                UnitModel = UnitModelType.IndiaSASS;
            }
            else if (Data.IndexOf("C-SASS", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                UnitModel = UnitModelType.CarbonSASS;
            }

            return UnitModel;
        }

    }
}
