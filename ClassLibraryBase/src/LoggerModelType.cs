/*
 * Enumerates the data logger and device models the library tells apart, plus non-hardware entries
 * such as FileDescriptor and SampleData. Members take implicit values counting from 0 in
 * declaration order, so NONE is the default value, and inserting a member shifts every later
 * value.
 */
using System.Windows.Forms;
using ClassLibraryBase;

namespace ClassLibraryBase
{
    public enum LoggerModelType
    {
        NONE,
        AUTOMET466A,
        BAM1020,
        AUTOMET466B,
        EBAM,
        ESampler,
        Aerocet380,
        FileDescriptor,
        GsCloud,
        SensidyneNephelometer,
        BX895,
        ES642,
        ESamplerV2,
        BT645,
        NPM,
        AIO,
        MSO,
        CR10X,
        HLxx,
        EESM512,
        CPP3794,
        CPP4794,
        ESC8800,
        ESC8816,
        ESC8832,
        QmlTcpIp,
        ECOTERRA,
        EvraRen_AirQtrainer,
        SampleData,         // The sample device (SampleDevice0020) of the generic device library.
    }
}
