namespace ClassLibraryBase
{
    /// <summary>
    /// Suspend and Hibernate use negative values, outside the ExitWindowsEx flag values.
    /// </summary>
    public enum RestartOptions
    {
        LogOff = 0x00000000,       // ExitWindowsEx( EWX_LOGOFF, 0 )
        PowerOff = 0x00000008,     // ExitWindowsEx( EWX_POWEROFF, 0 )
        Reboot = 0x00000002,       // ExitWindowsEx( EWX_REBOOT, 0 )
        ShutDown = 0x00000001,     // ExitWindowsEx( EWX_SHUTDOWN, 0 )
        Suspend = -1,
        Hibernate = -2,
    }
}
