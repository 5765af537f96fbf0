namespace lannera
{
  using System.Windows.Forms;
  using System.Drawing;

  partial class TimelineBarControl : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      //
      // TimelineBarControl
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Name = "TimelineBarControl";
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.TimelineBarControl_Paint);
      this.ResumeLayout(false);

    }
  }
}
