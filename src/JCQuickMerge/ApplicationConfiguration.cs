namespace JCQuickMerge
{
    /// <summary>
    /// .NET 6 generates this class for Program.Main; net48 has no generator, so the program keeps
    /// its own with the same defaults.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
