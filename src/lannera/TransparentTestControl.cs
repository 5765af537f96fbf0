/*
 * An empty user control. Its designer setup fixes the size and attaches Load and Paint handlers
 * that have no body, and Dispose releases the designer container, when one exists, before the base
 * class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lannera
{
    public class TransparentTestControl : UserControl
    {
        private IContainer components;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TransparentTestControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "TransparentTestControl";
            this.Size = new System.Drawing.Size( 490, 433 );
            this.Load += new System.EventHandler(this.TransparentTestControl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TransparentTestControl_Paint);
            this.ResumeLayout( false );
        }

        #endregion

        private void TransparentTestControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        private void TransparentTestControl_Load(object sender, EventArgs e)
        {

        }
    }
}
