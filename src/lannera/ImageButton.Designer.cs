using System;
using System.Windows.Forms;
using System.Drawing;
namespace lannera
{
    public partial class ImageButton : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ImageButton
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Name = "ImageButton";
            this.MouseLeave += new System.EventHandler(this.ImageButton_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ImageButton_Paint);
            this.KeyUp += new KeyEventHandler(ImageButton_KeyUp);
            this.MouseEnter += new System.EventHandler(this.ImageButton_MouseEnter);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
