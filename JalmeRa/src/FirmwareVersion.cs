namespace JalmeRa
{
    /// <summary>
    /// Firmware versions as the model header's usVersion holds them (0x0200 is 2.00); from 2.00
    /// the EFRM event adds the standard volume.
    /// </summary>
    public enum FirmwareVersion
    {
        Version200 = 0x0200,
    }
}
