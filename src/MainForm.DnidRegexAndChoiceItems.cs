/*
 * Adds MainForm's ship DNID pattern and two small records that pair a stored value with its
 * display text.
 */
using System.Text.RegularExpressions;

namespace LormeVel
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Anchored and case-sensitive: "AB12" passes, while "ab12" and "AB123" fail.
        /// </summary>
        private static readonly Regex ShipDnidRegex = new("^[A-Z0-9]{4}$", RegexOptions.Compiled | RegexOptions.CultureInvariant);

        private sealed record EmpresaChoiceItem(string Value, string DisplayName);
        private sealed record FormatChoiceItem(string Id, string Name);
    }
}
