namespace lannera
{
    partial class NewVersionInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewVersionInfo));
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.buttonLaterRemind = new System.Windows.Forms.Button();
            this.buttonSkipVersion = new System.Windows.Forms.Button();
            this.textBoxNewVerInfo = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Location = new System.Drawing.Point(171, 132);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdate.TabIndex = 0;
            this.buttonUpdate.Text = "更新";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // buttonLaterRemind
            // 
            this.buttonLaterRemind.Location = new System.Drawing.Point(268, 132);
            this.buttonLaterRemind.Name = "buttonLaterRemind";
            this.buttonLaterRemind.Size = new System.Drawing.Size(75, 23);
            this.buttonLaterRemind.TabIndex = 1;
            this.buttonLaterRemind.Text = "稍后提醒";
            this.buttonLaterRemind.UseVisualStyleBackColor = true;
            this.buttonLaterRemind.Click += new System.EventHandler(this.buttonLaterRemind_Click);
            // 
            // buttonSkipVersion
            // 
            this.buttonSkipVersion.Location = new System.Drawing.Point(364, 131);
            this.buttonSkipVersion.Name = "buttonSkipVersion";
            this.buttonSkipVersion.Size = new System.Drawing.Size(75, 23);
            this.buttonSkipVersion.TabIndex = 2;
            this.buttonSkipVersion.Text = "忽略此版本";
            this.buttonSkipVersion.UseVisualStyleBackColor = true;
            this.buttonSkipVersion.Click += new System.EventHandler(this.buttonSkipVersion_Click);
            // 
            // textBoxNewVerInfo
            // 
            this.textBoxNewVerInfo.Location = new System.Drawing.Point(12, 21);
            this.textBoxNewVerInfo.Multiline = true;
            this.textBoxNewVerInfo.Name = "textBoxNewVerInfo";
            this.textBoxNewVerInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxNewVerInfo.Size = new System.Drawing.Size(427, 91);
            this.textBoxNewVerInfo.TabIndex = 3;
            // 
            // NewVersionInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(453, 169);
            this.Controls.Add(this.textBoxNewVerInfo);
            this.Controls.Add(this.buttonSkipVersion);
            this.Controls.Add(this.buttonLaterRemind);
            this.Controls.Add(this.buttonUpdate);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewVersionInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新版本信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewVersionInfo_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.Button buttonLaterRemind;
        private System.Windows.Forms.Button buttonSkipVersion;
        private System.Windows.Forms.TextBox textBoxNewVerInfo;
    }
}
