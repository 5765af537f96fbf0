namespace lannera
{
    partial class FoldingArrow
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
            this.picture = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picture)).BeginInit();
            this.SuspendLayout();
            // 
            // picture
            // 
            this.picture.Image = lannera.Properties.Resources.downarrow_t;
            this.picture.Location = new System.Drawing.Point(2, 2);
            this.picture.Name = "picture";
            this.picture.Size = new System.Drawing.Size(11, 14);
            this.picture.TabIndex = 0;
            this.picture.TabStop = false;
            this.picture.Click += new System.EventHandler(this.picture_Click);
            this.picture.Paint += new System.Windows.Forms.PaintEventHandler(this.picture_Paint);
            // 
            // FoldingArrow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.picture);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FoldingArrow";
            this.Size = new System.Drawing.Size(15, 18);
            this.Leave += new System.EventHandler(this.FoldingArrow_Leave);
            this.Enter += new System.EventHandler(this.FoldingArrow_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.picture)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox picture;
    }
}
