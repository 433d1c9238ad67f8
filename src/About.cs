/*
 * Shows the about dialog. Each link label's handler starts explorer as a separate process with a
 * fixed address as its argument, and does not wait for it to finish.
 */
using System.Diagnostics;

namespace LormeVel
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Explorer passes the address to whichever program the system has registered for that
            // scheme, so the web and mailto links open the same way.
            Process.Start("explorer", "https://www.vendor.example");
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("explorer", "mailto:info@vendor.example");
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("explorer", "https://icons8.com/icon/17131/info-popup");
        }
    }
}
