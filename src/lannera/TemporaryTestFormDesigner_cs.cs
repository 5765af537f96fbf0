namespace lannera
{
	partial class TemporaryTestForm
	{
		/// <summary>
		/// Created by InitializeComponent, so Dispose releases it when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Skips the container when called from the finalizer, since disposing is then false.
		/// </summary>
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
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "TemporaryTestForm";
		}

		#endregion
	}
}
