namespace LormeVel;

internal static class Program
{
    /// <summary>
    /// Windows Forms needs a single-threaded apartment for clipboard, drag-and-drop and common
    /// dialogs.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        // Must run before the first form is created.
        ApplicationConfiguration.Initialize();
        Application.Run(new MainForm());
    }
}
