using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lannera
{
	public partial class TabOutputDestination : LocationPersistentForm
	{
		private System.ComponentModel.IContainer components;
        private TabOutputDestinationAdvancedPush AdvancedPush;
        private TabOutputDestinationMulticast MulticastPush;
        private TabOutputDestinationPull Pull;
        private TabOutputDestinationPush Push;
        private TabOutputDestinationRtp Rtp;
        private TabOutputDestinationRtpRTSP RtpRTSP;
        private TabOutputDestinationRtpMulticast RtpMulticast;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        private JobFile.Output Output;

        public JobFile.Destination Destination;
        private JobFile.HelixFileDestination FileDestination;
        private JobFile.HelixPushDestination PushDestination;
        private JobFile.HelixAdvancedPushDestination AdvpushDestination;
        private JobFile.HelixPullDestination PullDestination;
        private JobFile.HelixMulticastDestination MulticastDestination;
        private JobFile.HelixRTPPushDestination RtpDestination;
        private JobFile.HelixRTPMulticastDestination RtpMulticastDestination;
        private JobFile.HelixRTPRTSPDestination RtpRTSPDestination;

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabOutputDestination));
            this.Pull = new lannera.TabOutputDestinationPull();
            this.MulticastPush = new lannera.TabOutputDestinationMulticast();
            this.AdvancedPush = new lannera.TabOutputDestinationAdvancedPush();
            this.Rtp = new lannera.TabOutputDestinationRtp();
            this.RtpRTSP = new lannera.TabOutputDestinationRtpRTSP();
            this.RtpMulticast = new lannera.TabOutputDestinationRtpMulticast();
            this.Push = new lannera.TabOutputDestinationPush();
            this.SuspendLayout();
            // 
            // Pull
            // 
            this.Pull.Location = new System.Drawing.Point(0, 0);
            this.Pull.Name = "Pull";
            this.Pull.Size = new System.Drawing.Size(420, 306);
            this.Pull.TabIndex = 999;
            this.Pull.Load += new System.EventHandler(this.Pull_Load);
            // 
            // MulticastPush
            // 
            this.MulticastPush.Location = new System.Drawing.Point(0, 0);
            this.MulticastPush.Name = "MulticastPush";
            this.MulticastPush.Size = new System.Drawing.Size(420, 463);
            this.MulticastPush.TabIndex = 999;
            this.MulticastPush.Load += new System.EventHandler(this.MulticastPush_Load);
            // 
            // AdvancedPush
            // 
            this.AdvancedPush.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.AdvancedPush.Location = new System.Drawing.Point(0, 0);
            this.AdvancedPush.Name = "AdvancedPush";
            this.AdvancedPush.Size = new System.Drawing.Size(420, 480);
            this.AdvancedPush.TabIndex = 999;
            // 
            // Rtp
            // 
            this.Rtp.Location = new System.Drawing.Point(0, 0);
            this.Rtp.Name = "Rtp";
            this.Rtp.Size = new System.Drawing.Size(420, 314);
            this.Rtp.TabIndex = 999;
            // 
            // RtpRTSP
            // 
            this.RtpRTSP.Location = new System.Drawing.Point(0, 0);
            this.RtpRTSP.Name = "RtpRTSP";
            this.RtpRTSP.Size = new System.Drawing.Size(420, 390);
            this.RtpRTSP.TabIndex = 999;
            // 
            // RtpMulticast
            // 
            this.RtpMulticast.Location = new System.Drawing.Point(0, 0);
            this.RtpMulticast.Name = "RtpMulticast";
            this.RtpMulticast.Size = new System.Drawing.Size(420, 356);
            this.RtpMulticast.TabIndex = 999;
            // 
            // Push
            // 
            this.Push.Location = new System.Drawing.Point(0, 0);
            this.Push.Name = "Push";
            this.Push.Size = new System.Drawing.Size(420, 480);
            this.Push.TabIndex = 999;
            // 
            // TabOutputDestination
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(422, 254);
            this.Controls.Add(this.Pull);
            this.Controls.Add(this.MulticastPush);
            this.Controls.Add(this.AdvancedPush);
            this.Controls.Add(this.Rtp);
            this.Controls.Add(this.RtpRTSP);
            this.Controls.Add(this.RtpMulticast);
            this.Controls.Add(this.Push);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TabOutputDestination";
            this.SaveKey = "DestinationDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "目标服务器";
            this.ResumeLayout(false);

		}

        public bool DisableConsistencyCheck = false;
    }
}
