namespace JalmeRa
{
    /// <summary>
    /// Bounds of the schedule status of a sampling event: only statuses strictly between ssIdle
    /// (empty slot) and ssNoElapse are real events, as the other parsers test (status &gt; 0 and
    /// &lt; 7).
    /// </summary>
    public enum SassSampleScheduleStatus
    {
        ssIdle = 0,
        ssNoElapse = 7,
    }
}
