using System;
using System.Windows.Forms;

namespace lannera
{
    // Shows the open file dialog on request, as FileChooserButton does when it is clicked, and
    // hands back the chosen file name.
    public class FileChooser
    {
        public enum TypeEnum : int
        {
            OPEN = 0         // Open() shows the Open File dialog
        }

        string InitialDirectory;
        string Filename;
        string Filter;

        // The filters are "description|pattern" pairs, joined into one dialog filter. A null
        // directory is the program's folder.
        public FileChooser(TypeEnum type, string initialDirectory, string filename, string[] filters)
        {
            InitialDirectory = initialDirectory ?? Program.BaseDirectory;
            Filename = filename ?? "";
            Filter = String.Join("|", filters);
        }

        // Returns the chosen file name, or "" when the dialog is cancelled. The name is offered
        // again the next time.
        public string Open()
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.InitialDirectory = InitialDirectory;
                openFileDialog.Filter = Filter;
                openFileDialog.RestoreDirectory = true;
                openFileDialog.FileName = Filename;
                if (openFileDialog.ShowDialog() != DialogResult.OK)
                    return "";
                Filename = openFileDialog.FileName;
                return Filename;
            }
        }
    }
}
