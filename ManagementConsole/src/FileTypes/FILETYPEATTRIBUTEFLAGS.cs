namespace ManagementConsole.FileTypes
{
    /// <summary>
    /// File type attribute flags
    /// </summary>
    public enum FILETYPEATTRIBUTEFLAGS : uint
    {
        /// <summary>
        /// The values are separate bits, so flags can be combined with OR.
        /// </summary>
        FTA_OpenIsSafe = 0x00010000,
        FTA_AlwaysShowExt = 0x00040000
    }
}
