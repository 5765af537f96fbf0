/*
 * Shows a borderless, topmost, centred splash window sized to a logo image and fades it out on
 * request. The constructor stores the instance in a static field. That lets the static
 * KillSplashScreen start a static timer whose ticks lower that form's opacity until it disposes
 * itself. A SplashScreen must therefore exist before KillSplashScreen is called.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Drawing.Imaging;
namespace lannera
{
	public class SplashScreen : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private static SplashScreen splashScreen = null;
		private System.Windows.Forms.PictureBox pictureBox1;
		private static Timer FadeTimer = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.ErrorImage = null;
			this.pictureBox1.Image = Properties.Resources.RP_HD_logo;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(444, 96);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// SplashScreen
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(445, 96);
			this.Controls.Add(this.pictureBox1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SplashScreen";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SplashScreen";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		public SplashScreen()
		{
            splashScreen = this;

            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Size imageSize;
            pictureBox1.Image = Properties.Resources.RP_HD_logo;
            pictureBox1.Size = Properties.Resources.RP_HD_logo.Size;
            imageSize = pictureBox1.Image.Size;
            // Adds 2 px to each dimension of the image, so a 442×94 image gives a 444×96 box. The
            // form then takes the same size.
            pictureBox1.Size = new Size(imageSize.Width + 2, imageSize.Height + 2);
            this.Size = pictureBox1.Size;
        }

        public static void KillSplashScreen()
        {
			// Ticks every 5 ms, and each tick runs DoFadeOut on the stored instance.
			FadeTimer = new Timer();
			FadeTimer.Interval = 5;
			FadeTimer.Start();
            FadeTimer.Tick += new EventHandler(splashScreen.DoFadeOut);
        }

		private
		void
		DoFadeOut(
			object sender,
			System.EventArgs e)
		{
            lannera.Log.LogTimerCall("DoFadeOut");

            // Each tick subtracts 0.06. Starting from 1.0, about 16 steps bring opacity below
            // 0.06, and the next tick stops the timer and disposes the form.
            double increment = 0.06;
			if (this.Opacity < increment)
			{
				FadeTimer.Stop();
				this.Dispose();
			}
			else
			{
				this.Opacity -= increment;
			}
		}
	}
}
