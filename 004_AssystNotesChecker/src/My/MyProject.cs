namespace AssystNotesChecker.My
{
    /// <summary>
    /// The VB <c>My</c> objects that the converted form calls.
    /// </summary>
    internal static class MyProject
    {
        /// <summary>
        /// My.Computer: the file system and the machine, from Microsoft.VisualBasic.
        /// </summary>
        internal static readonly Microsoft.VisualBasic.Devices.Computer Computer = new Microsoft.VisualBasic.Devices.Computer();
    }
}
