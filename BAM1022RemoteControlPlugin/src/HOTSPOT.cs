namespace BAM1022RemoteControlPlugin
{
    /// <summary>
    /// A touch area set by an "x" command: a press inside X1,Y1-X2,Y2 sends HSKey while Enabled.
    /// A class, so "xd"/"xe" can switch Enabled on the listed instance.
    /// </summary>
    public class HOTSPOT
    {
        public int X1;
        public int Y1;
        public int X2;
        public int Y2;
        public int HSKey;
        public bool Enabled;
    }
}
