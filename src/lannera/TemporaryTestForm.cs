/*
 * Empty form whose constructor only builds its designer contents.
 */
using System.Windows.Forms;

namespace lannera
{

    public partial class TemporaryTestForm : Form
    {
        public TemporaryTestForm()
        {
            InitializeComponent();
        }
    }
}
