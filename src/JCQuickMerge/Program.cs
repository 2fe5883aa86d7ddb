using JCQuickMerge.Helpers;

namespace JCQuickMerge
{
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // To customize application configuration such as set high DPI settings or default font, 
            // see https://aka.ms/applicationconfiguration.
            ApplicationConfiguration.Initialize();
            // Runs the message loop on this thread until MainForm closes; STAThread is needed for
            // clipboard, dialogs and COM used by Windows Forms.
            Application.Run(new MainForm());
        }
    }
}
