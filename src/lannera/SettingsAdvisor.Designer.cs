namespace lannera
{
    partial class SettingsAdvisor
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
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelMessages = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(410, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Settings Advisor (4 issues exist; please review and correct before starting job)";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.Silver;
            this.panel1.Location = new System.Drawing.Point(0, 74);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(771, 1);
            this.panel1.TabIndex = 2;
            // 
            // panelMessages
            // 
            this.panelMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMessages.AutoScroll = true;
            this.panelMessages.Location = new System.Drawing.Point(0, 19);
            this.panelMessages.Margin = new System.Windows.Forms.Padding(0);
            this.panelMessages.Name = "panelMessages";
            this.panelMessages.Size = new System.Drawing.Size(771, 55);
            this.panelMessages.TabIndex = 3;
            this.panelMessages.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelMessages_Layout);
            this.panelMessages.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.panelMessages_ControlAdded);
            this.panelMessages.Resize += new System.EventHandler(this.panelMessages_Resize);
            this.panelMessages.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.panelMessages_ControlRemoved);
            // 
            // SettingsAdvisor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelMessages);
            this.Controls.Add(this.label1);
            this.Name = "SettingsAdvisor";
            this.Size = new System.Drawing.Size(771, 75);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelMessages;
    }
}
