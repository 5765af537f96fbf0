namespace lannera
{
    partial class TabOutputDestinationTemplates
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabOutputDestinationTemplates));
            this.listDestinations = new System.Windows.Forms.ListBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.matchLabel = new System.Windows.Forms.Label();
            this.comboDestinationType = new System.Windows.Forms.ComboBox();
            this.serverTypeLabel = new System.Windows.Forms.Label();
            this.showOnlyLabel = new System.Windows.Forms.Label();
            this.persistentNameFilter = new PersistentComboBox();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listDestinations
            // 
            this.listDestinations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listDestinations.FormattingEnabled = true;
            this.listDestinations.Items.AddRange(new object[] {
            "Helix Advanced Push Server",
            "Helix Pull Server",
            "Helix Push Server"});
            this.listDestinations.Location = new System.Drawing.Point(12, 82);
            this.listDestinations.Name = "listDestinations";
            this.listDestinations.Size = new System.Drawing.Size(308, 212);
            this.listDestinations.TabIndex = 3;
            this.listDestinations.SelectedIndexChanged += new System.EventHandler(this.listDestinations_SelectedIndexChanged);
            this.listDestinations.DoubleClick += new System.EventHandler(this.listDestinations_DoubleClick);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(164, 313);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 100;
            this.buttonOK.Text = "确认(&O)";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(245, 313);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 101;
            this.buttonCancel.Text = "取消(&C)";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // matchLabel
            // 
            this.matchLabel.AutoSize = true;
            this.matchLabel.Location = new System.Drawing.Point(32, 58);
            this.matchLabel.Name = "matchLabel";
            this.matchLabel.Size = new System.Drawing.Size(70, 13);
            this.matchLabel.TabIndex = 12;
            this.matchLabel.Text = "匹配的名字:";
            // 
            // comboDestinationType
            // 
            this.comboDestinationType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboDestinationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDestinationType.FormattingEnabled = true;
            this.comboDestinationType.Location = new System.Drawing.Point(171, 28);
            this.comboDestinationType.Name = "comboDestinationType";
            this.comboDestinationType.Size = new System.Drawing.Size(149, 21);
            this.comboDestinationType.TabIndex = 1;
            this.comboDestinationType.SelectedValueChanged += new System.EventHandler(this.comboDestinationType_SelectedValueChanged);
            // 
            // serverTypeLabel
            // 
            this.serverTypeLabel.AutoSize = true;
            this.serverTypeLabel.Location = new System.Drawing.Point(32, 31);
            this.serverTypeLabel.Name = "serverTypeLabel";
            this.serverTypeLabel.Size = new System.Drawing.Size(94, 13);
            this.serverTypeLabel.TabIndex = 10;
            this.serverTypeLabel.Text = "服务器模板类型:";
            // 
            // showOnlyLabel
            // 
            this.showOnlyLabel.AutoSize = true;
            this.showOnlyLabel.Location = new System.Drawing.Point(12, 9);
            this.showOnlyLabel.Name = "showOnlyLabel";
            this.showOnlyLabel.Size = new System.Drawing.Size(55, 13);
            this.showOnlyLabel.TabIndex = 9;
            this.showOnlyLabel.Text = "仅显示：";
            // 
            // persistentNameFilter
            // 
            this.persistentNameFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.persistentNameFilter.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.persistentNameFilter.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.persistentNameFilter.FormattingEnabled = true;
            this.persistentNameFilter.Items.AddRange(new object[] {
            ""});
            this.persistentNameFilter.Location = new System.Drawing.Point(152, 55);
            this.persistentNameFilter.MaxDropDownItems = 10;
            this.persistentNameFilter.Name = "persistentNameFilter";
            this.persistentNameFilter.SaveKey = "DestinationsTemplatesNameFilter";
            this.persistentNameFilter.Size = new System.Drawing.Size(168, 21);
            this.persistentNameFilter.TabIndex = 2;
            this.persistentNameFilter.TextChanged += new System.EventHandler(this.persistentNameFilter_TextChanged);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.AutoSize = true;
            this.buttonDelete.Image = global::lannera.Properties.Resources.rp_delete_norm_162;
            this.buttonDelete.Location = new System.Drawing.Point(326, 82);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(22, 22);
            this.buttonDelete.TabIndex = 4;
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // TabOutputDestinationTemplates
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(360, 345);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.listDestinations);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.persistentNameFilter);
            this.Controls.Add(this.matchLabel);
            this.Controls.Add(this.comboDestinationType);
            this.Controls.Add(this.serverTypeLabel);
            this.Controls.Add(this.showOnlyLabel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TabOutputDestinationTemplates";
            this.SaveKey = "DestinationTemplatesDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "服务器模板";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListBox listDestinations;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private PersistentComboBox persistentNameFilter;
        private System.Windows.Forms.Label matchLabel;
        private System.Windows.Forms.ComboBox comboDestinationType;
        private System.Windows.Forms.Label serverTypeLabel;
        private System.Windows.Forms.Label showOnlyLabel;
        private System.Windows.Forms.Button buttonDelete;
    }
}
