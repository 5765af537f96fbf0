using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace lannera
{
    /// <summary>
    /// Asks for the name under which an audience or server is saved as a template. The caller
    /// may show the same dialog again after a failed save; the last typed name is kept.
    /// </summary>
    public class SaveTemplateDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.TextBox textTemplateName;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        public SaveTemplateDialog(string name)
        {
            InitializeComponent();

            this.Icon = SKU.BrandedIcon;

            // Setting Text raises TextChanged only when the text changes. With an empty name no
            // event fires, so the OK state is set directly on the next line.
            textTemplateName.Text = name;
            CheckFormValues();
        }

        /// <summary>
        /// The name typed in the dialog, without surrounding spaces.
        /// </summary>
        public string TemplateName
        {
            // A name of only spaces counts as empty and keeps OK disabled.
            get { return textTemplateName.Text.Trim(); }
        }

        private void CheckFormValues()
        {
            // OK stays disabled until a name is entered.
            buttonOK.Enabled = TemplateName != "";
        }

        private void textTemplateName_TextChanged(object sender, EventArgs e)
        {
            CheckFormValues();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The name becomes the template's file name, so it must survive filename sanitizing
            // unchanged, as server names must in TabOutputDestination.OnOK. On rejection the
            // dialog stays open.
            if (Utils._TextToValidFilename(TemplateName) != TemplateName)
            {
                MessageBox.Show("模板名称包含无效字符", "模板名称无效");
                return;
            }

            // buttonOK sets no DialogResult in the designer. Both a click and Enter, as the accept
            // button, must pass the name check before the dialog closes.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void SaveTemplateDialog_Shown(object sender, EventArgs e)
        {
            // The pre-filled name is selected so that typing replaces it.
            textTemplateName.SelectAll();
            textTemplateName.Focus();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.nameLabel = new System.Windows.Forms.Label();
            this.textTemplateName = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 15);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(58, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "模板名称:";
            // 
            // textTemplateName
            // 
            this.textTemplateName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textTemplateName.Location = new System.Drawing.Point(76, 12);
            this.textTemplateName.MaxLength = 255;
            this.textTemplateName.Name = "textTemplateName";
            this.textTemplateName.Size = new System.Drawing.Size(254, 20);
            this.textTemplateName.TabIndex = 1;
            this.textTemplateName.TextChanged += new System.EventHandler(this.textTemplateName_TextChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(219, 45);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(50, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "确认(&O)";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(275, 45);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(55, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "取消(&C)";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // SaveTemplateDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(342, 78);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.textTemplateName);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveTemplateDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "保存为模板";
            this.Shown += new System.EventHandler(this.SaveTemplateDialog_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
