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
        // An error that leaves a menu handler carries a message for the user: it is shown, and
        // the program goes on.
        Application.ThreadException += (_, e) => MessageBox.Show(e.Exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        Application.Run(new MainForm());
    }
}
