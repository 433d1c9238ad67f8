/*
 * Applies WinForms process settings that must precede the first window: visual styles, GDI text
 * rendering and system-aware DPI scaling.
 */
namespace LormeVel
{
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
        }
    }
}
