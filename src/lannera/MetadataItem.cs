using System;
using System.Drawing;
using System.Windows.Forms;

namespace lannera
{
    /// <summary>
    /// One metadata entry of the selected output in the main window: its name, its value, which
    /// the user edits, and a button that removes it.
    /// </summary>
    public class MetadataItem : UserControl
    {
        public Label labelMatadataName;
        public TextBox textBoxMetadataContent;
        Button buttonRemove;

        public MetadataItem()
        {
            labelMatadataName = new Label();
            textBoxMetadataContent = new TextBox();
            buttonRemove = new Button();
            SuspendLayout();
            labelMatadataName.Location = new Point(0, 4);
            labelMatadataName.Size = new Size(70, 18);
            textBoxMetadataContent.Location = new Point(72, 2);
            textBoxMetadataContent.Size = new Size(196, 21);
            textBoxMetadataContent.TextChanged += new EventHandler(textBoxMetadataContent_TextChanged);
            buttonRemove.Location = new Point(270, 0);
            buttonRemove.Size = new Size(46, 25);
            buttonRemove.Text = "删除";
            buttonRemove.Click += new EventHandler(buttonRemove_Click);
            Controls.Add(labelMatadataName);
            Controls.Add(textBoxMetadataContent);
            Controls.Add(buttonRemove);
            Size = new Size(316, 26);
            ResumeLayout(false);
        }

        void textBoxMetadataContent_TextChanged(object sender, EventArgs e)
        {
            // Only the user's edits are written back; the window sets the text when it lists the
            // entries.
            if (textBoxMetadataContent.Modified)
            {
                NewMainForm.newMainFormInstance.modifyMetadata(labelMatadataName.Text, textBoxMetadataContent.Text);
            }
        }

        void buttonRemove_Click(object sender, EventArgs e)
        {
            NewMainForm.newMainFormInstance.removeMetadata(labelMatadataName.Text);
        }
    }
}
