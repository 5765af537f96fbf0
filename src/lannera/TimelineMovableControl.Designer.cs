using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace lannera
{
    public partial class TimelineMovableControl : UserControl
    {
        private IContainer components;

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
            this.SuspendLayout();
            // 
            // TimelineMovableControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "TimelineMovableControl";
            this.MouseLeave += new System.EventHandler(this.TimelineTriangleControl_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TimelineTriangleControl_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TimelineTriangleControl_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TimelineTriangleControl_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TimelineTriangleControl_MouseUp);
            this.MouseEnter += new System.EventHandler(this.TimelineTriangleControl_MouseEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TimelineMovableControl_KeyDown);
            this.ResumeLayout(false);

        }
    }
}
