namespace lannera
{
    partial class TimelineControl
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
            this.labelClipTitle = new System.Windows.Forms.Label();
            this.labelClipDuration = new System.Windows.Forms.Label();
            this.movableThumb = new lannera.TimelineMovableControl();
            this.movableEnd = new lannera.TimelineMovableControl();
            this.movableStart = new lannera.TimelineMovableControl();
            this.timelineBar = new lannera.TimelineBarControl();
            this.imageForward = new lannera.ImageButton();
            this.imageFastForward = new lannera.ImageButton();
            this.imageBackward = new lannera.ImageButton();
            this.imageFastBackward = new lannera.ImageButton();
            this.SuspendLayout();
            // 
            // labelClipTitle
            // 
            this.labelClipTitle.AutoSize = true;
            this.labelClipTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelClipTitle.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelClipTitle.Location = new System.Drawing.Point(5, 45);
            this.labelClipTitle.Name = "labelClipTitle";
            this.labelClipTitle.Size = new System.Drawing.Size(144, 13);
            this.labelClipTitle.TabIndex = 9;
            this.labelClipTitle.Text = "The title of the input clip here";
            // 
            // labelClipDuration
            // 
            this.labelClipDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelClipDuration.BackColor = System.Drawing.Color.Transparent;
            this.labelClipDuration.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelClipDuration.Location = new System.Drawing.Point(352, 45);
            this.labelClipDuration.Name = "labelClipDuration";
            this.labelClipDuration.Size = new System.Drawing.Size(143, 13);
            this.labelClipDuration.TabIndex = 10;
            this.labelClipDuration.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // movableThumb
            // 
            this.movableThumb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.movableThumb.BackColor = System.Drawing.Color.Transparent;
            this.movableThumb.DisabledImage = global::lannera.Properties.Resources.postthumb_gray;
            this.movableThumb.HilightedImage = global::lannera.Properties.Resources.postthumb_over;
            this.movableThumb.HotspotX = 5;
            this.movableThumb.Location = new System.Drawing.Point(-5, 11);
            this.movableThumb.MaxX = 0;
            this.movableThumb.MinX = 0;
            this.movableThumb.Name = "movableThumb";
            this.movableThumb.NormalImage = global::lannera.Properties.Resources.postthumb_norm;
            this.movableThumb.PositionX = 0;
            this.movableThumb.Size = new System.Drawing.Size(9, 13);
            this.movableThumb.TabIndex = 8;
            this.movableThumb.MovableDraggedEvent += new lannera.TimelineMovableControl.MovableDraggedEventHandler(this.movableThumb_MovableDraggedEvent);
            // 
            // movableEnd
            // 
            this.movableEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.movableEnd.BackColor = System.Drawing.Color.Transparent;
            this.movableEnd.DisabledImage = global::lannera.Properties.Resources.rh_marker_gray;
            this.movableEnd.HilightedImage = global::lannera.Properties.Resources.rh_marker_over;
            this.movableEnd.HotspotX = 0;
            this.movableEnd.Location = new System.Drawing.Point(0, 22);
            this.movableEnd.MaxX = 0;
            this.movableEnd.MinX = 0;
            this.movableEnd.Name = "movableEnd";
            this.movableEnd.NormalImage = global::lannera.Properties.Resources.rh_marker_norm;
            this.movableEnd.PositionX = 0;
            this.movableEnd.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.movableEnd.Size = new System.Drawing.Size(12, 15);
            this.movableEnd.TabIndex = 7;
            this.movableEnd.MovableDraggedEvent += new lannera.TimelineMovableControl.MovableDraggedEventHandler(this.movableEnd_MovableDraggedEvent);
            // 
            // movableStart
            // 
            this.movableStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.movableStart.BackColor = System.Drawing.Color.Transparent;
            this.movableStart.DisabledImage = global::lannera.Properties.Resources.lh_marker_gray;
            this.movableStart.HilightedImage = global::lannera.Properties.Resources.lh_marker_over;
            this.movableStart.HotspotX = 12;
            this.movableStart.Location = new System.Drawing.Point(-12, 22);
            this.movableStart.MaxX = 0;
            this.movableStart.MinX = 0;
            this.movableStart.Name = "movableStart";
            this.movableStart.NormalImage = global::lannera.Properties.Resources.lh_marker_norm;
            this.movableStart.PositionX = 0;
            this.movableStart.Size = new System.Drawing.Size(12, 15);
            this.movableStart.TabIndex = 6;
            this.movableStart.MovableDraggedEvent += new lannera.TimelineMovableControl.MovableDraggedEventHandler(this.movableStart_MovableDraggedEvent);
            // 
            // timelineBar
            // 
            this.timelineBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timelineBar.BackColor = System.Drawing.Color.Transparent;
            this.timelineBar.EndPosition = 300;
            this.timelineBar.Location = new System.Drawing.Point(77, 12);
            this.timelineBar.Name = "timelineBar";
            this.timelineBar.Size = new System.Drawing.Size(348, 15);
            this.timelineBar.StartPosition = 100;
            this.timelineBar.TabIndex = 5;
            // 
            // imageForward
            // 
            this.imageForward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.imageForward.BackColor = System.Drawing.Color.Transparent;
            this.imageForward.DisabledImage = global::lannera.Properties.Resources.goforward_gray;
            this.imageForward.Enabled = false;
            this.imageForward.HighlitedImage = global::lannera.Properties.Resources.goforward_over;
            this.imageForward.Location = new System.Drawing.Point(434, 1);
            this.imageForward.Margin = new System.Windows.Forms.Padding(0);
            this.imageForward.Name = "imageForward";
            this.imageForward.NormalImage = global::lannera.Properties.Resources.goforward_norm;
            this.imageForward.Size = new System.Drawing.Size(26, 36);
            this.imageForward.TabIndex = 4;
            this.imageForward.Click += new System.EventHandler(this.imageForward_Click);
            // 
            // imageFastForward
            // 
            this.imageFastForward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.imageFastForward.BackColor = System.Drawing.Color.Transparent;
            this.imageFastForward.DisabledImage = global::lannera.Properties.Resources.next_gray;
            this.imageFastForward.Enabled = false;
            this.imageFastForward.HighlitedImage = global::lannera.Properties.Resources.next_over;
            this.imageFastForward.Location = new System.Drawing.Point(460, 1);
            this.imageFastForward.Margin = new System.Windows.Forms.Padding(0);
            this.imageFastForward.Name = "imageFastForward";
            this.imageFastForward.NormalImage = global::lannera.Properties.Resources.next_normal;
            this.imageFastForward.Size = new System.Drawing.Size(26, 36);
            this.imageFastForward.TabIndex = 3;
            this.imageFastForward.Click += new System.EventHandler(this.imageFastForward_Click);
            // 
            // imageBackward
            // 
            this.imageBackward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.imageBackward.BackColor = System.Drawing.Color.Transparent;
            this.imageBackward.DisabledImage = global::lannera.Properties.Resources.goback_gray;
            this.imageBackward.Enabled = false;
            this.imageBackward.HighlitedImage = global::lannera.Properties.Resources.goback_over;
            this.imageBackward.Location = new System.Drawing.Point(40, 1);
            this.imageBackward.Margin = new System.Windows.Forms.Padding(0);
            this.imageBackward.Name = "imageBackward";
            this.imageBackward.NormalImage = global::lannera.Properties.Resources.goback_norm;
            this.imageBackward.Size = new System.Drawing.Size(26, 36);
            this.imageBackward.TabIndex = 2;
            this.imageBackward.Click += new System.EventHandler(this.imageBackward_Click);
            // 
            // imageFastBackward
            // 
            this.imageFastBackward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.imageFastBackward.BackColor = System.Drawing.Color.Transparent;
            this.imageFastBackward.DisabledImage = global::lannera.Properties.Resources.prev_gray;
            this.imageFastBackward.Enabled = false;
            this.imageFastBackward.HighlitedImage = global::lannera.Properties.Resources.prev_over;
            this.imageFastBackward.Location = new System.Drawing.Point(14, 1);
            this.imageFastBackward.Margin = new System.Windows.Forms.Padding(0);
            this.imageFastBackward.Name = "imageFastBackward";
            this.imageFastBackward.NormalImage = global::lannera.Properties.Resources.prev_norm;
            this.imageFastBackward.Size = new System.Drawing.Size(26, 36);
            this.imageFastBackward.TabIndex = 1;
            this.imageFastBackward.Click += new System.EventHandler(this.imageFastBackward_Click);
            // 
            // TimelineControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.InfoText;
            this.BackgroundImage = global::lannera.Properties.Resources.playback_bg_tile;
            this.Controls.Add(this.labelClipDuration);
            this.Controls.Add(this.labelClipTitle);
            this.Controls.Add(this.movableThumb);
            this.Controls.Add(this.movableEnd);
            this.Controls.Add(this.movableStart);
            this.Controls.Add(this.timelineBar);
            this.Controls.Add(this.imageForward);
            this.Controls.Add(this.imageFastForward);
            this.Controls.Add(this.imageBackward);
            this.Controls.Add(this.imageFastBackward);
            this.DoubleBuffered = true;
            this.Name = "TimelineControl";
            this.Size = new System.Drawing.Size(500, 68);
            this.ClientSizeChanged += new System.EventHandler(this.TimelineControl_ClientSizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ImageButton imageFastBackward;
        private ImageButton imageBackward;
        private ImageButton imageFastForward;
        private ImageButton imageForward;
        private TimelineBarControl timelineBar;
        private TimelineMovableControl movableStart;
        private TimelineMovableControl movableEnd;
        private TimelineMovableControl movableThumb;
        private System.Windows.Forms.Label labelClipTitle;
        private System.Windows.Forms.Label labelClipDuration;
    }
}
