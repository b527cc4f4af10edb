namespace ClassLibraryBase
{
    /// <summary>
    /// Base of the user controls that show terminal text: a UserControlBase that starts with the
    /// terminal's monospaced font at its own point size.
    /// </summary>
    public class UserControlMonoFontBase : UserControlBase
    {
        public UserControlMonoFontBase()
        {
            this.Font = AccessoryLibrary.GetTerminalFont(this.Font.Size);
        }
    }
}
