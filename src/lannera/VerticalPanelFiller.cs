using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lannera
{
	/// <summary>
	/// A one-pixel-high strip in the AppWorkspace colour, used as a horizontal divider line in
	/// panels.
	/// </summary>
	public class VerticalPanelFiller : System.Windows.Forms.UserControl
	{

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public VerticalPanelFiller()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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
            // VerticalPanelFiller
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.Name = "VerticalPanelFiller";
            this.Size = new System.Drawing.Size(150, 1);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
