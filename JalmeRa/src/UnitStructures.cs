/*
 * Defines enums shared by the unit, remote-control and scheduler interfaces.
 */
namespace JalmeRa
{
    public enum DataSwapType
    {
        NoSwap = 0,
        DoSwap = 1,
    }
    public enum RemoteControlStatus
    {
        NONE        = 0,
        STARTING    = 1,
        ONLINE      = 2,
        ONLINEFAILED = 3,
        OFFLINE     = 4,
        STOPPING    = 5,
        STOPPED     = 6,
    }
    public enum SchDataFormat
    {
        RawData  = 0,
        IndexCode = 1
    }
    public enum UnitModelType
    {
        NONE = -1,
        SASS = 0,
        EFRM = 1,
        CarbonSASS = 2,
        SequentialFRM = 3,
        PesticideSASS = 4,
        EFrmDC = 5,

        /// <summary>
        /// SuperSASS is 255 while the following members resume at 7, so numeric order differs from
        /// declaration order and no member has value 6.
        /// </summary>
        SuperSASS = 255,

        SuperSASS2 = 7,
        SASS2 = 8,
        ToxicSampler = 9,
        IndiaSASS = 10,

        /// <summary>
        /// Casting an unlisted int such as 6 to UnitModelType does not fail in C#, so End is not a
        /// range guard by itself.
        /// </summary>
        End = -9999,
    }
}
