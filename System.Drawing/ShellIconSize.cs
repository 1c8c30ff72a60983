namespace System.Drawing
{
    public enum ShellIconSize : uint
    {
        SHGFI_ICON = 0x000000100,     // get icon
        /// <summary>
        /// Zero, so large is chosen unless the small flag is set.
        /// </summary>
        SHGFI_LARGEICON = 0x000000000,     // get large icon
        SHGFI_SMALLICON = 0x000000001,     // get small icon
    }
}
