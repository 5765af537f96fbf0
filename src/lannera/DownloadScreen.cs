/*
 * Borderless, topmost, centred form with an icon and two labels; updateDownloadPercent replaces
 * the percent label's text verbatim.
 */
using System.Windows.Forms;

namespace lannera
{
    public partial class DownloadScreen : System.Windows.Forms.Form
    {
        public  DownloadScreen()
        {
            InitializeComponent();
        }

        public void updateDownloadPercent(string percent)
        {
            this.labelDownloadPercent.Text = percent;
        }
    }
}
