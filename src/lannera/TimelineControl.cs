/*
 * Shows a frame timeline with start and end range markers, a playhead thumb and four step buttons,
 * and keeps three frame numbers (start, end, current) in step with pixel positions on the bar.
 * Setting a frame property runs UpdateControls, which clamps the frames and maps each frame to a
 * pixel along the track. Dragging a marker or the thumb maps its pixel back to a frame and then
 * calls OnTimelineChangedEvent. That method compares each frame with the value it last reported
 * and raises only the events whose frame changed. The buttons set CurrentFrame and report the same
 * way, and a label shows elapsed and total time taken from ClipDuration.
 */
using System;
using System.Windows.Forms;

namespace lannera
{
    public partial class TimelineControl : UserControl
    {
        public const int WM_ERASEBKGND = 0x0014;

        public TimelineControl()
        {
            // Each frame setter below runs UpdateControls, so the markers get a first layout while
            // MaxFrame is still 0, which puts the start marker at the left end of the track and
            // the end marker at the right end.
            InitializeComponent();
            StartFrame = 0;
            EndFrame = 0;
            CurrentFrame = 0;
        }

        /// <summary>
        /// Hides Control.Enabled with new, so the children are synced only when the property is set
        /// through a TimelineControl reference, not through a Control or UserControl one.
        /// </summary>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                imageBackward.Enabled = value;
                imageFastBackward.Enabled = value;
                timelineBar.Enabled = value;
                imageFastForward.Enabled = value;
                imageForward.Enabled = value;
                // Assigning each flag to itself reruns its setter, which recomputes that movable's
                // state as Enabled && flag now that base.Enabled has changed.
                ThumbEnabled = ThumbEnabled;
                StartEnabled = StartEnabled;
                EndEnabled = EndEnabled;
            }
        }

        /// <summary>
        /// Per-marker switch combined with the control's own Enabled; the movable is enabled only
        /// when both are true.
        /// </summary>
        private bool _ThumbEnabled = true;
        public bool ThumbEnabled
        {
            get
            {
                return _ThumbEnabled;
            }
            set
            {
                _ThumbEnabled = value;
                movableThumb.Enabled = Enabled && ThumbEnabled;
            }
        }

        private bool _StartEnabled = true;
        public bool StartEnabled
        {
            get
            {
                return _StartEnabled;
            }
            set
            {
                _StartEnabled = value;
                movableStart.Enabled = Enabled && StartEnabled;
            }
        }

        private bool _EndEnabled = true;
        public bool EndEnabled
        {
            get
            {
                return _EndEnabled;
            }
            set
            {
                _EndEnabled = value;
                movableEnd.Enabled = Enabled && EndEnabled;
            }
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Reports WM_ERASEBKGND as handled without erasing, so the background is not
                // cleared before painting; every other message takes the default path.
                case WM_ERASEBKGND:
                    m.Result = (IntPtr)1;
                    return;
            }
            base.WndProc(ref m);
        }

        public delegate void TimelineStartTimeChangedEvent(int startFrame);
        public delegate void TimelineEndTimeChangedEvent(int endFrame);
        public delegate void TimelineCurrentTimeChangedEvent(int currentFrame);
        public event TimelineStartTimeChangedEvent TimelineStartChanged;
        public event TimelineEndTimeChangedEvent TimelineEndChanged;
        public event TimelineCurrentTimeChangedEvent TimelineCurrentChanged;

        public string ClipTitle
        {
            get { return labelClipTitle.Text; }
            set { labelClipTitle.Text = value; }
        }

        /// <summary>
        /// Passed to DoubleToMaskedDuration, which reads its value as seconds.
        /// </summary>
        double _ClipDuration;
        public double ClipDuration
        {
            get { return _ClipDuration; }
            set { _ClipDuration = value; UpdateClipDuration(); }
        }

        /// <summary>
        /// Setters store the value and rerun the layout, which may clamp it, so a read can differ
        /// from what was set.
        /// </summary>
        public int StartFrame
        {
            get { return (int)(_StartFrame+0.5); }
            set {_StartFrame = value;UpdateControls();}
        }

        public int EndFrame
        {
            get { return (int)(_EndFrame +0.5); }
            set { _EndFrame = value; UpdateControls(); }
        }

        /// <summary>
        /// For example, CurrentFrame = 500 with MaxFrame 100 reads back 100, because UpdateControls
        /// clamps it.
        /// </summary>
        public int CurrentFrame
        {
            get { return (int)(_CurrentFrame+0.5); }
            set { _CurrentFrame = value; UpdateClipDuration(); UpdateControls(); }
        }

        /// <summary>
        /// The pixel maps divide by MaxFrame + 1, so frames 0 to MaxFrame share the track in
        /// MaxFrame + 1 equal slots.
        /// </summary>
        public int MaxFrame
        {
            get { return (int)(_MaxFrame+0.5); }
            set { _MaxFrame = value; UpdateControls(); }
        }

        int _StartFrame;
        int _EndFrame;
        int _CurrentFrame;
        int _MaxFrame;

        /// <summary>
        /// Values last passed to the change events. They start at 0, so a frame that is still 0 at
        /// the first OnTimelineChangedEvent call raises nothing.
        /// </summary>
        int LastKnownStartFrame;
        int LastKnownEndFrame;
        int LastKnownCurrentFrame;

        /// <summary>
        /// Raises EndFrame to 1 when it is 0 and keeps StartFrame below EndFrame; for example,
        /// start 7 with end 7 becomes start 6.
        /// </summary>
        private void ConsistencyCheck()
        {
            if (_EndFrame == 0)
                _EndFrame = 1;
            if (_StartFrame >= _EndFrame)
                _StartFrame = _EndFrame - 1; // Start must be < End
        }

        private void UpdateClipDuration()
        {
            string clipTimecode;
            string durationTimecode;
            // Elapsed time is ClipDuration scaled by CurrentFrame / (MaxFrame + 1), computed in
            // double: 10 s, frame 50 and MaxFrame 99 give 5, shown as 5.000 / 10.000.
            if (MaxFrame != 0)
                clipTimecode = Utils.DoubleToMaskedDuration(ClipDuration * CurrentFrame / (MaxFrame + 1), true);
            else
                clipTimecode =  Utils.DoubleToMaskedDuration(0, true);
            durationTimecode = Utils.DoubleToMaskedDuration(ClipDuration, true);
            labelClipDuration.Text = String.Format("{0} / {1}", clipTimecode, durationTimecode);
        }

        public void UpdateControls()
        {
            // The track starts 5 pixels into the bar and spans the bar width less 8; with the
            // designer's bar at X 77 and width 348, that is 82 to 422.
            int xmargin = timelineBar.Location.X + 5;
            int width = timelineBar.Width-8;

            ConsistencyCheck();
            // The range markers are placed first; UpdateBarPosition also clamps start and end to
            // MaxFrame.
            UpdateBarPosition();
            if (_CurrentFrame > MaxFrame)
                _CurrentFrame = MaxFrame;
            int tx;
            // The frame-to-pixel step uses integer division: frame 50 with MaxFrame 99 gives 82 +
            // 50 * 340 / 100 = 252.
            if (MaxFrame == 0)
                tx = xmargin;
            else
                tx = xmargin + (CurrentFrame) * width / (MaxFrame+1);
            movableThumb.MinX = xmargin;
            movableThumb.MaxX = xmargin + width;
            movableThumb.PositionX = tx;
        }

        /// <summary>
        /// Does the same thumb layout as the tail of UpdateControls, without placing the range
        /// markers again.
        /// </summary>
        private void UpdateThumbPosition()
        {
            int xmargin = timelineBar.Location.X + 5;
            int width = timelineBar.Width-8;

            ConsistencyCheck();
            if (_CurrentFrame > MaxFrame)
                _CurrentFrame = MaxFrame;
            int tx;
            if (MaxFrame == 0)
                tx = xmargin;
            else
                tx = xmargin + (CurrentFrame) * width / (MaxFrame + 1);
            movableThumb.MinX = xmargin;
            movableThumb.MaxX = xmargin + width;
            movableThumb.PositionX = tx;
        }

        private void UpdateBarPosition()
        {
            int xmargin = timelineBar.Location.X + 5;
            int width = timelineBar.Width -8;

            ConsistencyCheck();
            if (_StartFrame > MaxFrame)
                _StartFrame = MaxFrame;
            if (_EndFrame > MaxFrame)
                _EndFrame = MaxFrame;
            int tx1, tx2;
            if (MaxFrame == 0)
            {
                tx1 = xmargin;
                tx2 = xmargin + width;
            }
            else
            {
                // The same mapping as the thumb's; with MaxFrame 0, the markers go to the two ends
                // of the track.
                tx1 = xmargin + StartFrame * width / (MaxFrame + 1);
                tx2 = xmargin + EndFrame * width / (MaxFrame + 1);
            }
            // Each marker's limit toward the other is the other's position: start's MaxX is end's
            // pixel and end's MinX is start's pixel.
            movableStart.MinX = xmargin;
            movableStart.MaxX = tx2;
            movableStart.PositionX = tx1;
            movableEnd.MinX = tx1;
            movableEnd.MaxX = xmargin + width;
            movableEnd.PositionX = tx2;
            // The bar takes positions relative to the track start, read back from the markers
            // after they are set.
            timelineBar.StartPosition = movableStart.PositionX - xmargin;
            timelineBar.EndPosition = movableEnd.PositionX - xmargin;
        }

        /// <summary>
        /// The anchors stretch the bar on resize, so the frame-to-pixel mapping has to be redone.
        /// </summary>
        private void TimelineControl_ClientSizeChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        public void OnTimelineChangedEvent()
        {
            int xmargin = timelineBar.Location.X + 5;
            int width = timelineBar.Width - 8;

            // Returning here leaves the last-known values untouched, so changes made while
            // disabled are reported at the first call after re-enabling.
            if (!Enabled)
                return;

            // Runs first so that no event reports a start that is not below end.
            ConsistencyCheck();

            if (_StartFrame != LastKnownStartFrame)
            {
                if (TimelineStartChanged != null)
                    TimelineStartChanged(_StartFrame);
                LastKnownStartFrame = _StartFrame;
            }
            if (_EndFrame != LastKnownEndFrame)
            {
                if (TimelineEndChanged != null)
                    TimelineEndChanged(_EndFrame);
                LastKnownEndFrame = _EndFrame;
            }
            if (_CurrentFrame != LastKnownCurrentFrame)
            {
                if (TimelineCurrentChanged != null)
                    TimelineCurrentChanged(_CurrentFrame);
                LastKnownCurrentFrame = _CurrentFrame;
            }
        }

        private void movableStart_MovableDraggedEvent(int newPosition)
        {
            int xmargin = timelineBar.Location.X + 5;
            int width = timelineBar.Width - 8;

            movableEnd.MinX = movableStart.PositionX;
            timelineBar.StartPosition = movableStart.PositionX - xmargin;
            timelineBar.EndPosition = movableEnd.PositionX - xmargin;
            // Pixel to frame truncates: pixel 252 with MaxFrame 99 gives 170 * 100 / 340 = 50.
            // UpdateBarPosition then moves the marker to that frame's pixel.
            _StartFrame = (movableStart.PositionX - xmargin) * (MaxFrame+1) / width;
            UpdateBarPosition();
            // Update paints pending invalid areas at once, so the new layout is drawn before the
            // event handlers run.
            this.Update();
            OnTimelineChangedEvent();
        }

        private void movableEnd_MovableDraggedEvent(int newPosition)
        {
            int xmargin = timelineBar.Location.X + 5;
            int width = timelineBar.Width - 8;

            movableStart.MaxX = movableEnd.PositionX;
            timelineBar.StartPosition = movableStart.PositionX - xmargin;
            timelineBar.EndPosition = movableEnd.PositionX - xmargin;
            _EndFrame = (movableEnd.PositionX - xmargin) * (MaxFrame+1) / width;
            // Keeps end at least one frame past start, the same rule ConsistencyCheck enforces
            // from the start side.
            if (_EndFrame <= _StartFrame)
                _EndFrame = _StartFrame + 1;
            UpdateBarPosition();
            this.Update();
            OnTimelineChangedEvent();
        }

        private void movableThumb_MovableDraggedEvent(int newPosition)
        {
            int xmargin = timelineBar.Location.X + 5;
            int width = timelineBar.Width-8;
            // Unlike the markers, the thumb rounds to the nearest frame and does not rerun
            // UpdateControls, so it stays at the dragged pixel.
            double dst = ((double)movableThumb.PositionX - xmargin) * (MaxFrame + 1) / width;
            _CurrentFrame = (int)(dst + 0.5); // rounding
            if (_CurrentFrame > MaxFrame)
                _CurrentFrame = MaxFrame;
            UpdateClipDuration();
            System.Console.WriteLine("dragged frame {0}", _CurrentFrame);
            this.Update();
            OnTimelineChangedEvent();
        }

        private void imageFastBackward_Click(object sender, EventArgs e)
        {
            // The button handlers go through the CurrentFrame setter, which refreshes the label
            // and layout, and then report the change.
            CurrentFrame = 0;
            OnTimelineChangedEvent();
        }

        private void imageBackward_Click(object sender, EventArgs e)
        {
            // Single steps stop at 0 and at MaxFrame.
            if (CurrentFrame > 0)
                CurrentFrame--;
            OnTimelineChangedEvent();
        }

        private void imageForward_Click(object sender, EventArgs e)
        {
            if (CurrentFrame < MaxFrame)
                CurrentFrame++;
            OnTimelineChangedEvent();
        }

        private void imageFastForward_Click(object sender, EventArgs e)
        {
            CurrentFrame = MaxFrame;
            OnTimelineChangedEvent();
        }
    }
}
