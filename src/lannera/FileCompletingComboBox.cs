/*
 * Keeps the combo box's autocomplete list in step with the ".rpjf" files in the directory named by
 * the typed text. Each text change lists that directory and syncs the custom source to match.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading; // debug

namespace lannera
{
    public class FileCompletingComboBox : System.Windows.Forms.ComboBox
    {
        public FileCompletingComboBox()
          : base()
        {
            // With SuggestAppend and CustomSource, suggestions come only from
            // AutoCompleteCustomSource, which the TextChanged handler rebuilds.
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.CustomSource;
            TextChanged += new System.EventHandler(FileCompletingComboBox_TextChanged);
        }

        private void FileCompletingComboBox_TextChanged(object sender, EventArgs e)
        {
            string text = Text;
            List<String> filenames = new List<String>();

            text = Utils.SafeGetDirectoryName(text);

            // When the directory is null, empty or missing, the previous suggestions stay
            // untouched.
            if (text != null && text != "" && Directory.Exists(text))
            {
                foreach (String file in Directory.GetFiles(text))
                    if (file.EndsWith(".rpjf"))
                        filenames.Add(file);

                // Drops stale entries; i-- revisits the same slot after RemoveAt shifts later
                // items down, e.g. removing index 1 of [a,b,c] moves c to index 1.
                for (int i = 0; i < AutoCompleteCustomSource.Count; i++)
                    if (!filenames.Contains(AutoCompleteCustomSource[i]))
                    {
                        AutoCompleteCustomSource.RemoveAt(i);
                        i--;
                    }

                foreach (String file2 in filenames)
                    if (!AutoCompleteCustomSource.Contains(file2))
                        AutoCompleteCustomSource.Add(file2);
            }
        }
    }
}
