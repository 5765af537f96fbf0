/*
 * Implements a frame-range timeline: a bar with draggable start and end markers, a playhead thumb,
 * two read-only masked time boxes and a "current/total" duration label. Setting StartFrame,
 * EndFrame, CurrentFrame or MaxFrame stores the value and calls UpdateControls, which clamps the
 * range, places the markers through UpdateBarPosition and rewrites the time boxes while the unCall
 * flags mute their TextChanged handlers. Marker drags, thumb drags and time-box edits convert
 * pixels or times back to frames and then call OnTimelineChangedEvent. That method raises
 * TimelineStartChanged, TimelineEndChanged or TimelineCurrentChanged only for frames that differ
 * from the last reported values, so the property setters on their own raise no events.
 * VideoFramerate must be set before frames can be shown as times.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lannera
{
    public class TimelineUserControl : UserControl
    {
        public delegate void TimelineStartTimeChangedEvent( int startFrame );
        public delegate void TimelineEndTimeChangedEvent( int endFrame );
        public delegate void TimelineCurrentTimeChangedEvent( int currentFrame );

        /// <summary>
        /// Frames are stored as ints; for non-negative values the +0.5 in each getter before the
        /// int cast returns the stored frame unchanged.
        /// </summary>
        private int _StartFrame;
        private int _EndFrame;
        private int _CurrentFrame;
        private int _MaxFrame;

        /// <summary>
        /// Frames last reported through the events. OnTimelineChangedEvent compares against these
        /// so each event fires only on a real change; since they start at zero, the first move away
        /// from zero is reported.
        /// </summary>
        private int LastKnownStartFrame;
        private int LastKnownEndFrame;
        private int LastKnownCurrentFrame;
        private double _ClipDuration;

        private double _VideoFramerate;

        /// <summary>
        /// Last text written to or accepted from each time box. The TextChanged handlers ignore a
        /// box that still shows this text, and they restore it when the input is rejected.
        /// </summary>
        private string LastKnownStartTime = "00000000000";
        private string LastKnownEndTime = "00000000000";

        /// <summary>
        /// Set true around programmatic writes to the time boxes so their TextChanged handlers
        /// return at once instead of reparsing the text and raising events again.
        /// </summary>
        private bool unCallStartTimeTextChangeFunc;
        private bool unCallEndTimeTextChangeFunc;     

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelDuration;
        private TimelineBarControl timelineBarControl;
        private TimelineMovableControl timelineMovableControlthumb;
        private TimelineMovableControl timelineMovableControlStart;
        private TimelineMovableControl timelineMovableControlEnd;
        private System.Windows.Forms.Label labelStartTime;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxStartTime;
        private System.Windows.Forms.Label labelEndTime;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxEndTime;

        /// <summary>
        /// Each setter runs UpdateControls, so the child controls must already exist when these
        /// assignments run.
        /// </summary>
        public TimelineUserControl()
        {
            InitializeComponent();
            StartFrame = 0;
            EndFrame = 0;
            CurrentFrame = 0;
        }

        public event TimelineStartTimeChangedEvent TimelineStartChanged; 
        public event TimelineEndTimeChangedEvent TimelineEndChanged; 
        public event TimelineCurrentTimeChangedEvent TimelineCurrentChanged;
        
        /// <summary>
        /// Copies the state to every child control so the markers, boxes and labels switch
        /// together. OnTimelineChangedEvent reads this getter and reports nothing while the control
        /// is disabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                timelineBarControl.Enabled  = value;
                labelStartTime.Enabled      = value;
                labelEndTime.Enabled        = value;
                labelDuration.Enabled       = value;
                maskedTextBoxStartTime.Enabled = value;
                maskedTextBoxEndTime.Enabled = value;
                timelineMovableControlEnd.Enabled   = value;
                timelineMovableControlStart.Enabled = value;
                timelineMovableControlthumb.Enabled = value;
            }
        }

        /// <summary>
        /// Uses the same unit as the parsed time-box values, since the end-time handler compares
        /// against it. Setting it refreshes the duration label.
        /// </summary>
        public double ClipDuration
        {
            get 
            { 
                return _ClipDuration; 
            }
            set 
            { 
                _ClipDuration = value;
                UpdateClipDuration();
            }
        }

        public int StartFrame
        {
            get
            {
                return (int)(_StartFrame + 0.5);
            }
            set
            {
                _StartFrame = value;
                UpdateControls();
            }
        }

        public int EndFrame
        {
            get
            {
                return (int)(_EndFrame + 0.5);
            }
            set
            {
                _EndFrame = value;
                UpdateControls();
            }
        }

        public int CurrentFrame
        {
            get
            {
                return (int)(_CurrentFrame + 0.5);
            }
            set
            {
                // Also refreshes the duration label, which scales ClipDuration by this frame.
                _CurrentFrame = value;
                UpdateClipDuration();
                UpdateControls();
            }
        }

        /// <summary>
        /// Positions divide by MaxFrame + 1, so the timeline spans MaxFrame + 1 frames. Zero is
        /// treated as an empty timeline that pins the markers and thumb to the track edges.
        /// </summary>
        public int MaxFrame
        {
            get
            {
                return (int)(_MaxFrame + 0.5);
            }
            set
            {
                _MaxFrame = value;
                UpdateControls();
            }
        }

        public double VideoFramerate
        {
            set
            {
                _VideoFramerate = value;
            }
            get
            {
                return _VideoFramerate;
            }
        }

        /// <summary>
        /// Keeps the range non-empty. An end of 0 becomes 1, and a start at or past the end moves
        /// to end - 1; for example, start 50 and end 40 give start 39. MaxFrame is not checked
        /// here; UpdateBarPosition clamps to it afterwards.
        /// </summary>
        private void ConsistencyCheck()
        {
            if (_EndFrame == 0) _EndFrame = 1;
            if (_StartFrame >= _EndFrame) _StartFrame = _EndFrame - 1;
        }

        public void UpdateControls()
        {
            // The usable track begins 5 px inside the bar and is 8 px narrower than it. Every
            // handler recomputes this same pair so pixels and frames map consistently.
            int positionX = timelineBarControl.Location.X + 5;
            int width = timelineBarControl.Width - 8;

            ConsistencyCheck();
            UpdateBarPosition();

            // Without a framerate, frames cannot be turned into times, so the boxes keep their
            // current text.
            if (_VideoFramerate != 0)
            {
                unCallEndTimeTextChangeFunc = true;
                unCallStartTimeTextChangeFunc = true;

                maskedTextBoxStartTime.Text = Utils.DoubleToMaskedDuration(_StartFrame / _VideoFramerate, false);
                maskedTextBoxEndTime.Text = Utils.DoubleToMaskedDuration(_EndFrame / _VideoFramerate, false);

                // Recording the new texts makes a later TextChanged carrying the same text a
                // no-op.
                LastKnownStartTime = maskedTextBoxStartTime.Text;
                LastKnownEndTime = maskedTextBoxEndTime.Text;

                unCallEndTimeTextChangeFunc = false;
                unCallStartTimeTextChangeFunc = false;
            }

            if (_CurrentFrame > MaxFrame)
            {
                _CurrentFrame = MaxFrame;
            }

            int currPositionX;
            if(MaxFrame == 0)
            {
                currPositionX = positionX;
            }
            else
            {
                // Maps a frame to a pixel with integer division. For example, positionX 12, width
                // 292, MaxFrame 99 and CurrentFrame 50 give 12 + 14600/100 = 158.
                currPositionX = positionX + (CurrentFrame * width) / (MaxFrame + 1);                
            }

            timelineMovableControlthumb.MinX = positionX;
            timelineMovableControlthumb.MaxX = positionX + width;
            timelineMovableControlthumb.PositionX = currPositionX;
        }

        /// <summary>
        /// Clamps start and end to MaxFrame, places the two markers and sets their limits, then
        /// tells the bar which span to highlight, measured from the track start.
        /// </summary>
        private void UpdateBarPosition()
        {
            int positionX = timelineBarControl.Location.X + 5;
            int width = timelineBarControl.Width - 8;

            ConsistencyCheck();
            if(_StartFrame > MaxFrame) _StartFrame = MaxFrame;
            if(_EndFrame > MaxFrame) _EndFrame = MaxFrame;

            int startPositionX, endPositionX;           
            // With no frames, the markers sit at the two ends of the track.
            if(MaxFrame == 0)
            {
                startPositionX = positionX;
                endPositionX = positionX + width;
            }
            else 
            {
                startPositionX = positionX + (StartFrame * width) / (MaxFrame + 1);
                endPositionX = positionX + (EndFrame * width) / (MaxFrame + 1);
            }

            // The start marker's right limit is the end marker, and the end marker's left limit is
            // the start marker, so neither can be dragged past the other.
            timelineMovableControlStart.MinX = positionX;
            timelineMovableControlStart.MaxX = endPositionX;
            timelineMovableControlStart.PositionX = startPositionX;

            timelineMovableControlEnd.MinX = startPositionX;
            timelineMovableControlEnd.MaxX = positionX + width;
            timelineMovableControlEnd.PositionX = endPositionX;

            timelineBarControl.StartPosition = timelineMovableControlStart.PositionX - positionX;
            timelineBarControl.EndPosition = timelineMovableControlEnd.PositionX - positionX;
        }

        /// <summary>
        /// Builds the "current/total" label text. The current time is ClipDuration scaled by
        /// CurrentFrame / (MaxFrame + 1), and an empty timeline shows zero.
        /// </summary>
        private void UpdateClipDuration()
        {
            string strClip;
            if (MaxFrame != 0)
                strClip = Utils.DoubleToMaskedDuration(ClipDuration * CurrentFrame / (MaxFrame + 1), true);
            else
                strClip = Utils.DoubleToMaskedDuration(0, true);

            string strMax = Utils.DoubleToMaskedDuration(ClipDuration, true);
            // Drops the last four characters of the formatted value and pads each colon-separated
            // part to two digits. If only one part remains, "00:" is added in front, so "5"
            // becomes "00:05" and "1:5" becomes "01:05".
            if (strClip.Length > 4)
            {
                strClip = strClip.Substring(0, strClip.Length - 4);

                String[] strtmp = strClip.Split(new char[] { ':' });
                strClip = "";
                for (int i = 0; i < strtmp.Length; i++)
                {
                    if (strtmp[i].Length == 1) strtmp[i] = "0" + strtmp[i];
                    if (strClip.Length > 0) strClip += ":";
                    strClip += strtmp[i];
                }
                if (!strClip.Contains(":"))
                    strClip = "00:" + strClip;
            }
            // Applies the same shortening and padding to the total duration.
            if (strMax.Length > 4)
            {
                strMax = strMax.Substring(0, strMax.Length - 4);

                String[] strtmp = strMax.Split(new char[] { ':' });
                strMax = "";
                for (int i = 0; i < strtmp.Length; i++)
                {
                    if (strtmp[i].Length == 1) strtmp[i] = "0" + strtmp[i];
                    if (strMax.Length > 0) strMax += ":";
                    strMax += strtmp[i];
                }
                if (!strMax.Contains(":"))
                    strMax = "00:" + strMax;
            }

            labelDuration.Text = string.Format( "{0}/{1}", strClip, strMax);
        }

        /// <summary>
        /// Reports the stored frames to listeners. It is called after drags and accepted time-box
        /// edits.
        /// </summary>
        public void OnTimelineChangedEvent()
        {
            int positionX = timelineBarControl.Location.X + 5;
            int width = timelineBarControl.Width - 8;
            
            
            // While disabled, nothing is reported and the LastKnown values stay as they were, so a
            // change made in that time is reported at the next call once the control is enabled.
            if (!Enabled) return;

            // After this check, listeners always receive a start below the end and an end other
            // than 0.
            ConsistencyCheck();            
            if(LastKnownStartFrame != _StartFrame)
            {
                if (TimelineStartChanged != null)
                    TimelineStartChanged(_StartFrame);
                LastKnownStartFrame = _StartFrame;
            }
            if(LastKnownEndFrame != _EndFrame)
            {
                if (TimelineEndChanged != null)
                    TimelineEndChanged(_EndFrame);
                LastKnownEndFrame = _EndFrame;
            }
            if(LastKnownCurrentFrame != _CurrentFrame)
            {
                if (TimelineCurrentChanged != null)
                    TimelineCurrentChanged(_CurrentFrame);
                LastKnownCurrentFrame = _CurrentFrame;
            }
        }

        /// <summary>
        /// The marker has already moved when this runs. The handler narrows the end marker's lower
        /// limit, redraws the bar span, converts the pixel to a frame, then re-runs
        /// UpdateBarPosition to clamp the frame and snap the marker.
        /// </summary>
        private void timelineMovableControlStart_MovableDraggedEvent(int newPosition)
        {
            int positionX = timelineBarControl.Location.X + 5;
            int width = timelineBarControl.Width - 8;
            timelineMovableControlEnd.MinX = timelineMovableControlStart.PositionX;

            timelineBarControl.StartPosition = timelineMovableControlStart.PositionX - positionX;
            timelineBarControl.EndPosition = timelineMovableControlEnd.PositionX - positionX;

            // Converts a pixel to a frame, the inverse of the frame-to-pixel mapping, with
            // truncation. For example, a marker at 158 with positionX 12, width 292 and MaxFrame
            // 99 gives 146 * 100 / 292 = 50.
            _StartFrame = (timelineMovableControlStart.PositionX - positionX) * (MaxFrame + 1) / width;
            UpdateBarPosition();

            if (_VideoFramerate != 0)
            {
                unCallStartTimeTextChangeFunc = true;
                maskedTextBoxStartTime.Text = Utils.DoubleToMaskedDuration(_StartFrame / _VideoFramerate, false);
                unCallStartTimeTextChangeFunc = false;
            }

            // Forces an immediate repaint so the markers and bar redraw during the drag, before
            // listeners run.
            this.Update();

            OnTimelineChangedEvent();
        }

        private void timelineMovableControlEnd_MovableDraggedEvent(int newPosition)
        {
            int positionX = timelineBarControl.Location.X + 5;
            int width = timelineBarControl.Width - 8;
            timelineMovableControlStart.MaxX = timelineMovableControlEnd.PositionX;

            timelineBarControl.StartPosition = timelineMovableControlStart.PositionX - positionX;
            timelineBarControl.EndPosition = timelineMovableControlEnd.PositionX - positionX;

            _EndFrame = (timelineMovableControlEnd.PositionX - positionX) * (MaxFrame + 1) / width;
            // Keeps the end at least one frame past the start.
            if(_EndFrame <= _StartFrame) _EndFrame = _StartFrame + 1;
            UpdateBarPosition();

            if (_VideoFramerate != 0)
            {
                unCallEndTimeTextChangeFunc = true;
                maskedTextBoxEndTime.Text = Utils.DoubleToMaskedDuration(_EndFrame / _VideoFramerate, false);
                unCallEndTimeTextChangeFunc = false;
            }

            this.Update();

            OnTimelineChangedEvent();
        }

        /// <summary>
        /// 滑块拖动
        /// </summary>
        private void timelineMovableControlthumb_MovableDraggedEvent(int newPosition)
        {
            int positionX = timelineBarControl.Location.X + 5;
            int width = timelineBarControl.Width - 8;

            // Uses double arithmetic and rounds to the nearest frame, unlike the truncating marker
            // handlers. For example, an offset of 147 with width 292 and MaxFrame 99 gives
            // 14700/292 ≈ 50.34, which rounds to 50.
            double tempCurrentFrame = ((double)timelineMovableControlthumb.PositionX - positionX) * (double)(MaxFrame + 1) / width;
            _CurrentFrame = (int)(tempCurrentFrame + 0.5);
            
            // Dragging to the far end of the track yields MaxFrame + 1, so the result is clamped.
            if (_CurrentFrame > MaxFrame)
            {
                _CurrentFrame = MaxFrame;
            }

            // Only the label is refreshed here; the thumb keeps the pixel position it was dragged
            // to.
            UpdateClipDuration();      
      
            Console.WriteLine("dragged frame {0}", _CurrentFrame);
           
            this.Update();

            OnTimelineChangedEvent();
        }

        /// <summary>
        /// Handles text changes not made by this control. It parses both boxes and rejects a start
        /// later than the end with a message box, restoring the previous text. Otherwise it turns
        /// the time into a frame and moves the markers.
        /// </summary>
        private void maskedTextBoxStartTime_TextChanged(object sender, EventArgs e)
        {
            if (unCallStartTimeTextChangeFunc == true) return;

            if (LastKnownStartTime != maskedTextBoxStartTime.Text)
            {
                double endTime = Utils.MaskedDurationToDouble(maskedTextBoxEndTime.Text);
                double startTime = Utils.MaskedDurationToDouble(maskedTextBoxStartTime.Text);
                if (startTime > endTime)
                {
                    MessageBox.Show("开始时间不能大于结束时间", "无效的开始时间", MessageBoxButtons.OK);
                    // ToMaskedString puts the mask literals back around the stored digit string
                    // before it is written to the box.
                    maskedTextBoxStartTime.Text = ToMaskedString(LastKnownStartTime,maskedTextBoxStartTime.Mask);
                    return;
                }
                // Truncates to a whole frame; for example, 2.5 at 25 fps gives 62.5, which becomes
                // frame 62.
                _StartFrame = (int)(startTime * _VideoFramerate);
                UpdateBarPosition();
                this.Update();

                OnTimelineChangedEvent();

                // The text is recorded only after it is accepted, so rejected input never becomes
                // the fallback.
                LastKnownStartTime = maskedTextBoxStartTime.Text;
            }
        }

        private void maskedTextBoxEndTime_TextChanged(object sender, EventArgs e)
        {
            if (unCallEndTimeTextChangeFunc == true) return;

            if (LastKnownEndTime != maskedTextBoxEndTime.Text)
            {
                double endTime = Utils.MaskedDurationToDouble(maskedTextBoxEndTime.Text);
                double startTime = Utils.MaskedDurationToDouble(maskedTextBoxStartTime.Text);
                // The end may neither precede the start nor exceed ClipDuration.
                if (startTime > endTime || endTime > _ClipDuration)
                {
                    MessageBox.Show("结束时间不能小于开始时间且不能大于视频时长", "无效的结束时间", MessageBoxButtons.OK);
                    maskedTextBoxEndTime.Text = ToMaskedString(LastKnownEndTime,maskedTextBoxEndTime.Mask);
                    return;
                }
                _EndFrame = (int)(endTime * _VideoFramerate);
                UpdateBarPosition();
                this.Update();

                OnTimelineChangedEvent();

                LastKnownEndTime = maskedTextBoxEndTime.Text;
            }
        }

        /// <summary>
        /// Copies one digit of a 9-character string into each '0' slot of the mask and keeps the
        /// other mask characters, so "012345678" becomes "01h 23m 45.678s". Any other length or
        /// mask returns an empty string.
        /// </summary>
        private String ToMaskedString( String str, String mask )
        {
            String maskedString = "";
            if (str.Length != 9 || mask != "00h 00m 00.000s")
                return maskedString;

            int j = 0;
            for (int i = 0; i < mask.Length; i++)
            {
                if (mask[i] == '0')
                {
                    maskedString += str[j];
                    j++;
                }
                else
                {
                    maskedString += mask[i];
                }
            }
            return maskedString;
        }

        /// <summary>
        /// Disposes the designer container when disposing, then lets the base class release the
        /// control.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and lays out the child controls. Both time boxes are read-only to the user and
        /// drop literals from Text, and the start and end markers begin hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimelineUserControl));
            this.labelDuration = new System.Windows.Forms.Label();
            this.labelStartTime = new System.Windows.Forms.Label();
            this.maskedTextBoxStartTime = new System.Windows.Forms.MaskedTextBox();
            this.labelEndTime = new System.Windows.Forms.Label();
            this.maskedTextBoxEndTime = new System.Windows.Forms.MaskedTextBox();
            this.timelineMovableControlEnd = new TimelineMovableControl();
            this.timelineMovableControlStart = new TimelineMovableControl();
            this.timelineMovableControlthumb = new TimelineMovableControl();
            this.timelineBarControl = new TimelineBarControl();
            this.SuspendLayout();
            // 
            // labelDuration
            // 
            this.labelDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDuration.BackColor = System.Drawing.Color.Transparent;
            this.labelDuration.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDuration.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelDuration.Location = new System.Drawing.Point(319, 3);
            this.labelDuration.Name = "labelDuration";
            this.labelDuration.Size = new System.Drawing.Size(90, 25);
            this.labelDuration.TabIndex = 0;
            this.labelDuration.Text = "label1/duration";
            this.labelDuration.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelStartTime
            // 
            this.labelStartTime.AutoSize = true;
            this.labelStartTime.BackColor = System.Drawing.Color.Transparent;
            this.labelStartTime.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStartTime.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelStartTime.Location = new System.Drawing.Point(2, 38);
            this.labelStartTime.Name = "labelStartTime";
            this.labelStartTime.Size = new System.Drawing.Size(63, 16);
            this.labelStartTime.TabIndex = 5;
            this.labelStartTime.Text = "开始时间：";
            // 
            // maskedTextBoxStartTime
            // 
            this.maskedTextBoxStartTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.maskedTextBoxStartTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.maskedTextBoxStartTime.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.maskedTextBoxStartTime.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.maskedTextBoxStartTime.Location = new System.Drawing.Point(62, 38);
            this.maskedTextBoxStartTime.Mask = "00h 00m 00.000s";
            this.maskedTextBoxStartTime.Name = "maskedTextBoxStartTime";
            this.maskedTextBoxStartTime.ReadOnly = true;
            this.maskedTextBoxStartTime.Size = new System.Drawing.Size(90, 15);
            this.maskedTextBoxStartTime.TabIndex = 6;
            this.maskedTextBoxStartTime.Text = "000000000";
            this.maskedTextBoxStartTime.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.maskedTextBoxStartTime.TextChanged += new System.EventHandler(this.maskedTextBoxStartTime_TextChanged);
            // 
            // labelEndTime
            // 
            this.labelEndTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEndTime.AutoSize = true;
            this.labelEndTime.BackColor = System.Drawing.Color.Transparent;
            this.labelEndTime.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEndTime.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelEndTime.Location = new System.Drawing.Point(258, 38);
            this.labelEndTime.Name = "labelEndTime";
            this.labelEndTime.Size = new System.Drawing.Size(63, 16);
            this.labelEndTime.TabIndex = 7;
            this.labelEndTime.Text = "结束时间：";
            // 
            // maskedTextBoxEndTime
            // 
            this.maskedTextBoxEndTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.maskedTextBoxEndTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.maskedTextBoxEndTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.maskedTextBoxEndTime.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maskedTextBoxEndTime.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.maskedTextBoxEndTime.Location = new System.Drawing.Point(320, 38);
            this.maskedTextBoxEndTime.Mask = "00h 00m 00.000s";
            this.maskedTextBoxEndTime.Name = "maskedTextBoxEndTime";
            this.maskedTextBoxEndTime.ReadOnly = true;
            this.maskedTextBoxEndTime.Size = new System.Drawing.Size(90, 15);
            this.maskedTextBoxEndTime.TabIndex = 8;
            this.maskedTextBoxEndTime.Text = "000000000";
            this.maskedTextBoxEndTime.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.maskedTextBoxEndTime.TextChanged += new System.EventHandler(this.maskedTextBoxEndTime_TextChanged);
            // 
            // timelineMovableControlEnd
            // 
            this.timelineMovableControlEnd.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.timelineMovableControlEnd.BackColor = System.Drawing.Color.Transparent;
            this.timelineMovableControlEnd.DisabledImage = global::lannera.Properties.Resources.rh_marker_gray;
            this.timelineMovableControlEnd.HilightedImage = global::lannera.Properties.Resources.rh_marker_over;
            this.timelineMovableControlEnd.HotspotX = 0;
            this.timelineMovableControlEnd.Location = new System.Drawing.Point(0, 15);
            this.timelineMovableControlEnd.MaxX = 0;
            this.timelineMovableControlEnd.MinX = 0;
            this.timelineMovableControlEnd.Name = "timelineMovableControlEnd";
            this.timelineMovableControlEnd.NormalImage = global::lannera.Properties.Resources.rh_marker_norm;
            this.timelineMovableControlEnd.PositionX = 0;
            this.timelineMovableControlEnd.Size = new System.Drawing.Size(12, 16);
            this.timelineMovableControlEnd.TabIndex = 4;
            this.timelineMovableControlEnd.Visible = false;
            this.timelineMovableControlEnd.MovableDraggedEvent += new TimelineMovableControl.MovableDraggedEventHandler(this.timelineMovableControlEnd_MovableDraggedEvent);
            // 
            // timelineMovableControlStart
            // 
            this.timelineMovableControlStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.timelineMovableControlStart.BackColor = System.Drawing.Color.Transparent;
            this.timelineMovableControlStart.DisabledImage = global::lannera.Properties.Resources.lh_marker_gray;
            this.timelineMovableControlStart.HilightedImage = global::lannera.Properties.Resources.lh_marker_over;
            this.timelineMovableControlStart.HotspotX = 12;
            this.timelineMovableControlStart.Location = new System.Drawing.Point(-12, 15);
            this.timelineMovableControlStart.MaxX = 0;
            this.timelineMovableControlStart.MinX = 0;
            this.timelineMovableControlStart.Name = "timelineMovableControlStart";
            this.timelineMovableControlStart.NormalImage = global::lannera.Properties.Resources.lh_marker_norm;
            this.timelineMovableControlStart.PositionX = 0;
            this.timelineMovableControlStart.Size = new System.Drawing.Size(12, 16);
            this.timelineMovableControlStart.TabIndex = 3;
            this.timelineMovableControlStart.Visible = false;
            this.timelineMovableControlStart.MovableDraggedEvent += new TimelineMovableControl.MovableDraggedEventHandler(this.timelineMovableControlStart_MovableDraggedEvent);
            // 
            // timelineMovableControlthumb
            // 
            this.timelineMovableControlthumb.BackColor = System.Drawing.Color.Transparent;
            this.timelineMovableControlthumb.DisabledImage = global::lannera.Properties.Resources.postthumb_gray;
            this.timelineMovableControlthumb.HilightedImage = global::lannera.Properties.Resources.postthumb_over;
            this.timelineMovableControlthumb.HotspotX = 5;
            this.timelineMovableControlthumb.Location = new System.Drawing.Point(-5, 2);
            this.timelineMovableControlthumb.MaxX = 0;
            this.timelineMovableControlthumb.MinX = 0;
            this.timelineMovableControlthumb.Name = "timelineMovableControlthumb";
            this.timelineMovableControlthumb.NormalImage = global::lannera.Properties.Resources.postthumb_norm;
            this.timelineMovableControlthumb.PositionX = 0;
            this.timelineMovableControlthumb.Size = new System.Drawing.Size(9, 14);
            this.timelineMovableControlthumb.TabIndex = 2;
            this.timelineMovableControlthumb.MovableDraggedEvent += new TimelineMovableControl.MovableDraggedEventHandler(this.timelineMovableControlthumb_MovableDraggedEvent);
            // 
            // timelineBarControl
            // 
            this.timelineBarControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.timelineBarControl.BackColor = System.Drawing.Color.Transparent;
            this.timelineBarControl.EndPosition = 300;
            this.timelineBarControl.Location = new System.Drawing.Point(7, 3);
            this.timelineBarControl.Name = "timelineBarControl";
            this.timelineBarControl.Size = new System.Drawing.Size(300, 16);
            this.timelineBarControl.StartPosition = 100;
            this.timelineBarControl.TabIndex = 1;
            // 
            // TimelineUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.maskedTextBoxEndTime);
            this.Controls.Add(this.labelEndTime);
            this.Controls.Add(this.maskedTextBoxStartTime);
            this.Controls.Add(this.labelStartTime);
            this.Controls.Add(this.timelineMovableControlEnd);
            this.Controls.Add(this.timelineMovableControlStart);
            this.Controls.Add(this.timelineMovableControlthumb);
            this.Controls.Add(this.timelineBarControl);
            this.Controls.Add(this.labelDuration);
            this.Name = "TimelineUserControl";
            this.Size = new System.Drawing.Size(412, 60);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
