/*
 * Runs the application's main window. It wires the encoder control, input source, timeline and
 * job-file events together, and keeps menus, toolbar and prefilter panels in step with the encoder
 * state and the selected job. Job-file values are pushed into widgets by JobFileToWidgets and
 * JobFileToTimeline, while timeline drags and crop edits write back into the selected job's input
 * section. A periodic timer debounces device-change messages before re-enumerating devices, and
 * closes the window when the license check fails. One preview control is moved between the input
 * and monitoring tabs, and the DisableEvents counter and DisableCheckFormValues flag stop handlers
 * from re-entering each other.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JobFile;

using System.Xml;
using System.Xml.XPath;

namespace lannera
{
    /// <summary>
    /// Main window, reachable from static code through MainFormInstance. Its position and size are
    /// persisted by the LocationPersistentForm base under the SaveKey set in InitializeComponent.
    /// </summary>
    public class MainForm : LocationPersistentForm
    {
        /// <summary>
        /// The order of steps matters: the static instance and the encoder control must exist
        /// before InitializeComponent and the handlers run, and widgets are filled from the job
        /// file only after the panels exist. Event subscriptions are added after the initial OnNew,
        /// so that first reset does not go through them. Device notification registration comes
        /// last because it needs the window handle.
        /// </summary>
        public
        MainForm()
        {
            // Set first because the static settings-advisor and focus helpers, called from
            // anywhere, go through this field.
            MainFormInstance = this;

            // Created before InitializeComponent so that MoveProducerActivexToInputTab below can
            // find EncoderControl.Instance.
            EncoderControl.CreateInstance();

            InitializeComponent();

            // All three timeline events funnel into OnTimelineChanged. Each passes a flag that
            // says which of the three frame values is meaningful.
            timelineMain.TimelineStartChanged
                += new TimelineControl.TimelineStartTimeChangedEvent(timelineMain_TimelineStartChanged);
            timelineMain.TimelineEndChanged
                += new TimelineControl.TimelineEndTimeChangedEvent(timelineMain_TimelineEndChanged);
            timelineMain.TimelineCurrentChanged
                += new TimelineControl.TimelineCurrentTimeChangedEvent(timelineMain_TimelineCurrentChanged);
            
            Icon = SKU.BrandedIcon;
            InputSource.UpdateDeviceList();

            // Runs once before the panels are folded and again after the job file is loaded, so
            // control states match both the empty and the loaded job.
            CheckFormValues();

            // All prefilter panels start collapsed in the flow panel on the input tab.
            PanelInputAudioDelay.Fold();
            PanelInputAudioGain.Fold();
            PanelInputBlackLevel.Fold();
            PanelInputCropping.Fold();
            PanelInputVideoDeinterlace.Fold();
            PanelInputVideoNoiseReduction.Fold();
            PanelInputVideoResize.Fold();
            PanelInputVideoLogoOverlayPrefilter.Fold();

            // Sets the initial status label and start/stop/cancel enable state from the encoder's
            // current state.
            OnEncoderStateChange();

            JobFileToWidgets();
            JobFileToXmlTab();

            CheckFormValues();
            
            UpdateTitle();
            
            // Starts with a fresh job through the same path as the New command. It passes true,
            // the same value used for a forced open further down.
            OnNew(true);

            // Layout is suspended so that reparenting the preview control does not trigger a
            // layout pass for each step.
            SuspendLayout();
            // When ProducerActivex contains a visualization, embedding it directly under a dialog
            // will gobble up all key events and route them to the visualization. This leaves the rest
            // of the GUI unusable. Add it to the main window and move it around between the tabs
            MoveProducerActivexToInputTab();
            ResumeLayout();

            SKU.LicenseChangedEvent += new lannera.SKU.LicenseChangedEventHandler(SKU_LicenseChangedEvent);

            // The minimum is raised above the designer's 800x550. OpenSettingsAdvisor and
            // CloseSettingsAdvisor adjust this minimum relative to the value set here.
            this.Size = new Size(1040, 760);
            this.MinimumSize = new Size(1040, 760);

            // This timer fires once: its Tick handler stops it before it closes the splash screen,
            // so it runs about one second after construction.
            KillSplashTimer = new Timer();
            KillSplashTimer.Interval = 1000; // 1s
            KillSplashTimer.Tick += new EventHandler(DoKillSplashScreen);
            KillSplashTimer.Start();

            // Drives Periodic, which handles debounced device re-enumeration and the license
            // checks.
            PeriodicTimer = new Timer();
            // In the license repro mode the timer ticks as fast as WinForms allows, and Periodic
            // additionally hammers the license check 1000 times per tick.
            if (Program.LicenseXMLPropertyRepro) {
                PeriodicTimer.Interval = 1; // 1ms as fast as possible
            } else {
                PeriodicTimer.Interval = 300; // .3s
            }
            PeriodicTimer.Tick += new EventHandler(Periodic);
            PeriodicTimer.Start();

            // These subscriptions connect encoder, input-source and job-file notifications to this
            // form. They are added after the initial OnNew and the widget fill, so those steps do
            // not trigger them.
            EncoderControl.OnInputChanged += new EncoderControl.OnInputChangedHandler(EncoderControl_OnInputChanged);
            EncoderControl.EncoderChangeEvent += new EncoderControl.EncoderChangeEventHandler(EncoderControl_EncoderChangeEvent);
            EncoderControl.CropChangedEvent += new EncoderControl.CropChangedEventHandler(EncoderControl_CropChangedEvent);
            InputSource.OnPositionChangedEvent += new InputSourceControl.OnPositionChanged(InputSource_OnPositionChangedEvent);
            InputSource.OnInputChangedEvent += new InputSourceControl.OnBatchInputChanged(InputSource_OnInputChangedEvent);
            JobFile.Top.JobfileChanged += new JobFile.Top.JobfileChangedEvent(Top_JobfileChanged);

            // The method has an empty body.
            StartUpAdvisorChecks();

            // Passes a default InputProperties so the properties panel shows its no-input state
            // until the encoder reports a real input.
            sourceProperties.OnInputChange(new EncoderControl.InputProperties());

            Validation.ValidationCanEncodeStateEvent += new Validation.ValidationCanEncodeStateHandler(Validation_ValidationCanEncodeStateEvent);

            // A job file named on the command line is opened without the dirty check. Auto-start
            // happens only if the start button is enabled after loading, which
            // CheckEncodingControlsState allows only when both the input and output sections are
            // ready and the encoder is in the READY state.
            if (Program.ForceLoadJobFileOnStartup != null) {
                OnOpen(Program.
                    ForceLoadJobFileOnStartup, true);
                if (Program.AutoStart && toolbarStartJob.Enabled) {
                    OnStartJob();
                }
            }

            Program.StartedSuccessfully = true;
            SettingsAdvisor.UpdateNotices();
            // Reading Handle inside RegisterForDeviceNotification creates the window handle if it
            // does not yet exist. The registration is released in OnExit.
            RegisterForDeviceNotification();
        }

        /// <summary>
        /// Forwards a drag of the playhead. Only currentChanged is true, so the start and end
        /// values passed as 0 are ignored.
        /// </summary>
        void timelineMain_TimelineCurrentChanged(int currentFrame)
        {
            OnTimelineChanged(false, 0, false, 0, true, currentFrame);
        }

        /// <summary>
        /// Forwards a moved end marker. Only the end flag is set.
        /// </summary>
        void timelineMain_TimelineEndChanged(int endFrame)
        {
            OnTimelineChanged(false, 0, true, endFrame, false, 0);
        }

        /// <summary>
        /// Forwards a moved start marker. Only the start flag is set.
        /// </summary>
        void timelineMain_TimelineStartChanged(int startFrame)
        {
            OnTimelineChanged(true, startFrame, false, 0, false, 0);
        }

        /// <summary>
        /// Converts timeline frame numbers to seconds and stores them on the selected job's file
        /// input. For example, at 25 fps a start frame of 50 becomes StartTime 2.0, and because
        /// that is above zero StartTimeEnabled becomes true. A current-frame change instead seeks
        /// the encoder preview. Capture inputs have no FileInput, so the method returns at once for
        /// them.
        /// </summary>
        private void OnTimelineChanged(bool startChanged, int startFrame, bool endChanged, int endFrame, bool currentChanged, int currentFrame)
        {
            // GetFileInput returns null for non-file inputs. In that case the timeline has nothing
            // to write into.
            FileInput iput = JobMan.jobMan.selectedJob.InputSection.GetFileInput();
            if (iput == null) {
                return;
            }

            EncoderControl.InputProperties Props = EncoderControl.GetInputProperties();

            // Non-zero while this method, the license shutdown path or other code is already
            // pushing changes. Returning here breaks the loop in which InputSource.TimelineChanged
            // would raise timeline events again.
            if (DisableEvents != 0) {
                return;
            }

            // The framerate is zero or negative until the encoder has reported a video input.
            // Dividing by it would produce infinities, so nothing is stored.
            if (Props.VideoFramerate <= 0.0) {
                // no old video properties yet
                return;
            }

            double startTime = startFrame / Props.VideoFramerate;
            double endTime = endFrame / Props.VideoFramerate;

            if (startChanged) {
                iput.StartTime = startTime;
                // A start at frame 0 means "from the beginning", so trimming is switched off
                // rather than set to 0 seconds.
                if (iput.StartTime > 0) {
                    iput.StartTimeEnabled = true;
                } else {
                    iput.StartTimeEnabled = false;
                }
            }
            if (endChanged) {
                iput.EndTime = endTime;
                // Dragging the end marker to the last frame disables end trimming, so the whole
                // clip is encoded. Any earlier frame enables it with the computed time.
                if (timelineMain.EndFrame >= timelineMain.MaxFrame) {
                    iput.EndTimeEnabled = false;
                } else {
                    iput.EndTimeEnabled = true;
                }
            }
            // Counted rather than a bool, so nested guards from other code stay balanced.
            // Increment and decrement must stay paired. An exception between them would leave
            // events disabled.
            DisableEvents++;        // avoid infinite loop
            InputSource.TimelineChanged();
            if (currentChanged) {
                EncoderControl.SetCurrentInputTime(currentFrame / Props.VideoFramerate);
            }
            DisableEvents--;
            // Runs outside the guarded block so the timeline's enabled state and the start/stop
            // controls reflect the new trim values.
            CheckFormValues();
        }

        /// <summary>
        /// The input source decides whether trimming is possible, for example for a seekable file.
        /// The timeline markers only mirror that decision.
        /// </summary>
        void InputSource_OnPositionChangedEvent(bool startEnabled, bool stopEnabled)
        {
            timelineMain.StartEnabled = startEnabled;
            timelineMain.EndEnabled = stopEnabled;
        }

        /// <summary>
        /// Keeps the output tab's list of source files in step when the batch input list changes.
        /// </summary>
        void InputSource_OnInputChangedEvent()
        {
            outputTab.updateIntputSourceFiles();
        }

        /// <summary>
        /// The canEncode value is not used. The button state is recomputed from the job sections
        /// and the live encoder state instead.
        /// </summary>
        void Validation_ValidationCanEncodeStateEvent(bool canEncode)
        {
            CheckEncodingControlsState();
        }

        /// <summary>
        /// Any change to the job file triggers revalidation, passing false. OnSave and OnSaveAs
        /// pass true instead.
        /// </summary>
        void Top_JobfileChanged()
        {
            Validation.RevalidateCurrentJobFile(false);
        }

        void SKU_LicenseChangedEvent()
        {
            UpdateTitle();
        }

        /// <summary>
        /// Copies the crop rectangle edited in the preview into the job's crop prefilter, then
        /// refreshes the crop panel so its fields show the new edges.
        /// </summary>
        void EncoderControl_CropChangedEvent(EncoderControl.CropChangedEventArgs ea)
        {
            InputCroppingPrefilter crop = JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter;
            EncoderControl.InputProperties Props = EncoderControl.GetInputProperties();

            crop.Left = ea.Left;
            crop.Top = ea.Top;
            crop.Right = ea.Right;
            crop.Bottom = ea.Bottom;
            PanelInputCropping.SetPrefilter(crop);
        }

        /// <summary>
        /// Formats a seconds count as [hh:]mm:ss with two-digit fields. For example, 3725 gives
        /// "01:02:05" and 125 gives "02:05". The hour field appears only above 3600, so exactly
        /// 3600 prints as "60:00".
        /// </summary>
        private string SecondsToPretty(int seconds)
        {
            string result = "";
            if (seconds > 3600) {
                result += string.Format("{0:d02}:", seconds / 3600);
                seconds = seconds % 3600;
            }
            result += string.Format("{0:d02}:", seconds / 60);
            seconds = seconds % 60;
            result += string.Format("{0:d02}", seconds);
            return result;
        }



        /// <summary>
        /// Recomputes the status bar from the encoder. While running it shows the pass label, the
        /// clamped percentage and the optional remaining time. Otherwise it hides the progress bar
        /// and shows a ready or initialising label only when both the input and output sections are
        /// ready.
        /// </summary>
        public void OnEncoderStateChange()
        {
            EncoderControl.JobState state = EncoderControl.GetEncoderState();
            CheckEncodingControlsState(state);
            string jobstate = "";

            // Full form re-validation is costly, so it runs only when the state actually changes.
            // The cached EncoderState is also what OnStartJob checks.
            if (state != EncoderState) {
                EncoderState = state;
                CheckAllFormValues(state);
            }

            if (state == EncoderControl.JobState.JOB_STATE_RUNNING) {
                //check to see if we are in DualPass and update the encoding status text accordingly

                int numberOfPasses = EncoderControl.NumberOfPasses;
                int currentPass = EncoderControl.CurrentPass;

                int percentage = EncoderControl.PercentProgress;
                // In a two-pass encode the first pass gets a separate label from all other running
                // passes.
                if (numberOfPasses == 2 && currentPass == 1)
                    jobstate = "分析中";
                else
                    jobstate = "运行中";

                // The encoder's percentage is clamped to 0..100 before it reaches the progress bar
                // and label.
                if (percentage > 100) {
                    percentage = 100;
                } else if (percentage < 0) {
                    percentage = 0;
                }

                // Must run before the availability flags below are read, since those flags are
                // what it updates.
                EncoderControl.UpdateEstimatedTimeLeft();

                // Without an available estimate the progress bar is put into its other mode with
                // zero values and the percentage text is cleared.
                if (EncoderControl.EncodingDoneETAAVailable) {
                    string estimation = "";
                    // The "(Remaining: …)" suffix is added only once an ETA has been calculated.
                    // For example, 42% with an ETA of 125.7 s shows "42% (Remaining: 02:05)" after
                    // truncation to an int.
                    if (EncoderControl.EncodingDoneETACalculated) {
                        double eta = EncoderControl.EncodingDoneETA;
                        // A negative estimate is clamped to zero, so the remaining time never
                        // shows a negative value.
                        if (eta < 0.0)
                            eta = 0.0;
                        estimation = string.Format(" (Remaining: {0})",
                            SecondsToPretty((int)eta));
                    }
                    toolStripProgressBar.SetProgressBar(true, percentage, 100);
                    toolStripPercentage.Text = string.Format("{0}%{1}", percentage, estimation);
                } else {
                    toolStripProgressBar.SetProgressBar(false, 0, 0);
                    toolStripPercentage.Text = "";
                }

                toolStripProgressBar.Visible = true;
            } else {
                // When not running the bar is hidden and reset to 0 of 100, so the next run starts
                // from an empty bar.
                toolStripProgressBar.Visible = false;
                toolStripProgressBar.SetProgressBar(true, 0, 100);
                toolStripPercentage.Text = "";
                toolStripPercentage.Text = "";

                // If either section is not ready, jobstate stays empty and the status label is
                // cleared.
                if (JobMan.jobMan.selectedJob.InputSection.ReadyToEncode() && JobMan.jobMan.selectedJob.OutputSection.ReadyToEncode()) {
                    if (state == EncoderControl.JobState.JOB_STATE_READY) {
                        jobstate = "准备完毕";
                    } else if (state == EncoderControl.JobState.JOB_STATE_INIT) {
                        jobstate = "初始化中";
                    }
                }
            }
            // An empty string here, for example in a state other than running, ready or init,
            // blanks the label.
            toolStripStatusLabel.Text = jobstate;
        }

        /// <summary>
        /// Times each encode. The first notification after the encoder starts records the start
        /// time, and the first one after it stops writes the elapsed time to the console. Both
        /// checks run in one call, so a start and stop seen together are handled in order.
        /// </summary>
        private void EncoderControl_EncoderChangeEvent()
        {
            if (!EncoderWasRunning) {
                if (EncoderControl.IsEncoderRunning()) {
                    EncoderTimer = DateTime.Now;
                    EncoderWasRunning = true;
                }
            }
            if (EncoderWasRunning) {
                if (!EncoderControl.IsEncoderRunning()) {
                    Console.WriteLine("ENCODE TOOK: {0}", (DateTime.Now - EncoderTimer));
                    EncoderWasRunning = false;
                }
            }
            OnEncoderStateChange();
        }

        /// <summary>
        /// Win32 message and device-broadcast codes used by WndProc and the notification
        /// registration.
        /// </summary>
        public const int WM_ERASEBKGND = 0x0014;
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVNODES_CHANGED = 7;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int DEVICE_NOTIFY_WINDOW_HANDLE = 0x00000004;
        public const int DBT_DEVTYP_DEVICEINTERFACE = 5;


        /// <summary>
        /// Managed mirror of the device-interface broadcast filter passed to
        /// RegisterDeviceNotification. The layout is sequential and Unicode, with the class GUID as
        /// 16 raw bytes and a fixed 128-character name buffer.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout
        (System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public struct DEV_BROADCAST_DEVICEINTERFACE
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;

            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = System.Runtime.InteropServices.UnmanagedType.U1)]
            public Byte[] dbcc_classguid;

            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray,
                SizeConst = 128)]
            public Char[] dbcc_name;
        }

        /// <summary>
        /// Only the common leading header. WndProc reads just this much from an incoming broadcast
        /// to learn its device type before deciding whether to act on it.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout
        (System.Runtime.InteropServices.LayoutKind.Sequential)]
        public struct DEV_BROADCAST_HDR
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
        }

        /// <summary>
        /// Registers a window to receive device-change broadcasts that match a filter. It returns a
        /// handle that must later be passed to UnregisterDeviceNotification.
        /// </summary>
        [System.Runtime.InteropServices.DllImport
        ("user32.dll", SetLastError = true)]
        public static extern IntPtr RegisterDeviceNotification
        (IntPtr IntPtr, IntPtr NotificationFilter,
        int Flags
        );

        [System.Runtime.InteropServices.DllImport
        ("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern uint UnregisterDeviceNotification(IntPtr hHandle);

        /// <summary>
        /// Builds the filter in unmanaged memory and registers this window for device-interface
        /// arrival and removal broadcasts. Both the buffer and the returned handle are kept in
        /// fields so UnregisterForDeviceNotification can release them.
        /// </summary>
        private void RegisterForDeviceNotification()
        {
            DEV_BROADCAST_DEVICEINTERFACE dbh = new DEV_BROADCAST_DEVICEINTERFACE();

            int dwSize = System.Runtime.InteropServices.Marshal.SizeOf(dbh);
            dbh.dbcc_size = dwSize;
            dbh.dbcc_devicetype = DBT_DEVTYP_DEVICEINTERFACE;

            dbh.dbcc_reserved = 0;
            // Only device interfaces of the class identified by this GUID are reported to the
            // window.
            Guid guidDeviceIntfClass = new Guid("6BDD1FC6-810F-11D0-BEC7-08002BE2092F");
            dbh.dbcc_classguid = guidDeviceIntfClass.ToByteArray();
            // The unmanaged copy is owned by this form until UnregisterForDeviceNotification frees
            // it with FreeHGlobal.
            deviceNotifyHandleBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(dwSize);
            System.Runtime.InteropServices.Marshal.StructureToPtr(dbh, deviceNotifyHandleBuffer, true);
            deviceNotifyHandle = MainForm.RegisterDeviceNotification
            (this.Handle, deviceNotifyHandleBuffer, DEVICE_NOTIFY_WINDOW_HANDLE);
        }

        /// <summary>
        /// Must run at most once per registration: it frees the buffer and zeroes both fields.
        /// OnExit calls it first.
        /// </summary>
        private void UnregisterForDeviceNotification()
        {
            MainForm.UnregisterDeviceNotification(deviceNotifyHandle);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(deviceNotifyHandleBuffer);
            deviceNotifyHandle = IntPtr.Zero;
            deviceNotifyHandleBuffer = IntPtr.Zero;
        }

        /// <summary>
        /// Handles two messages itself. Background erasing is suppressed, and device changes only
        /// set a flag and a timestamp, so the costly re-enumeration happens later in Periodic.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg) {
                case MainForm.WM_ERASEBKGND:
                    // Returning 1 reports the background as erased without painting it. Together
                    // with DoubleBuffered this avoids flicker, because controls paint their own
                    // backgrounds.
                    m.Result = (IntPtr)1;
                    return;
                case MainForm.WM_DEVICECHANGE:
                    // Only arrival and removal broadcasts carry a header in LParam. Other
                    // device-change codes, such as the node-changed code, take the else branch.
                    if ((int)m.WParam == MainForm.DBT_DEVICEARRIVAL || (int)m.WParam == MainForm.DBT_DEVICEREMOVECOMPLETE) {
                        MainForm.DEV_BROADCAST_HDR hdr = (MainForm.DEV_BROADCAST_HDR)System.Runtime.InteropServices.Marshal.
                            PtrToStructure(m.LParam, typeof(MainForm.DEV_BROADCAST_HDR));
                        // Only device-interface broadcasts schedule a re-enumeration. Other device
                        // types fall through to the default handling.
                        if (hdr.dbcc_devicetype == MainForm.DBT_DEVTYP_DEVICEINTERFACE) {
                            UpdateDeviceList = true;
                            m.Result = (IntPtr)1; // there's no specified reply
                            // device plugged in or ejected. Some plugins send a bunch of
                            // messages one after another. Wait a few seconds after the last message
                            // until everything settles
                            LastDeviceEnumerationMsgTime = DateTime.Now;
                            // Each message in a burst moves the timestamp forward, so Periodic
                            // waits until five seconds after the last one.
                            return;
                        }
                    } else {
                        // Other device-change codes, such as a device-node change, are
                        // acknowledged and swallowed without scheduling an enumeration.
                        m.Result = (IntPtr)1; // there's no specified reply
                        return;
                    }
                    // Arrival or removal broadcasts for types other than device interfaces reach
                    // the base handler.
                    break;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Returns the text before the first colon. For example, "Width:640" gives "Width", and
        /// text with no colon is returned whole.
        /// </summary>
        static string SplitKeyFromNodeValue(string nodeText)
        {
            const string sep = ":";
            int pos = nodeText.IndexOf(sep);
            if (pos == -1)
                return nodeText;
            return nodeText.Substring(0, pos);
        }

        /// <summary>
        /// Runs when the encoder reports a new input. It caches the properties, enables the
        /// timeline only for inputs with a known duration, updates crop and logo constraints from
        /// the video size, and then rebuilds the timeline title, duration and frame range.
        /// </summary>
        private void EncoderControl_OnInputChanged()
        {
            FileInput fileiput = JobMan.jobMan.selectedJob.InputSection.GetFileInput();
            EncoderControl.InputProperties Props = EncoderControl.GetInputProperties();
            // Duration is in milliseconds. Zero or less marks a live or unknown-length input,
            // which has no usable timeline.
            bool propsValid = Props.Duration > 0;
            LastKnownInputProps = Props;
            LastKnownInputPropsIsValid = true;

            timelineMain.Enabled = propsValid;
            timelineMain.StartEnabled = propsValid;
            timelineMain.EndEnabled = propsValid;

            if (fileiput != null) {
                // An end time that the user has not set tracks the clip length. For example, a
                // Duration of 90500 ms gives EndTime 90.5 s.
                if (fileiput.EndTimeEnabled == false) {
                    fileiput.EndTime = Props.Duration / 1000.0;
                }
            }
            InputCroppingPrefilter crop = JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter;

            // update input resolution constraints
            if (Props.VideoWidth != 0 && Props.VideoHeight != 0) {
                // Refreshes the job's resolution constraints and the crop source size first, so
                // JobFileToWidgets then shows the panels against the new frame size.
                JobMan.jobMan.selectedJob.ToInputResolutionConstraints(Props);
                crop.SourceWidth = Props.VideoWidth;
                crop.SourceHeight = Props.VideoHeight;
                JobFileToWidgets();
                PanelInputVideoLogoOverlayPrefilter.SetInputResolution(Props.VideoWidth, Props.VideoHeight);
            } else {
                // With no video size known, the logo overlay is given a fixed 2000x2000 bound
                // instead.
                PanelInputVideoLogoOverlayPrefilter.SetInputResolution(2000, 2000);
            }

            // update timeline
            String ClipTitle;
            double ClipDuration = 0;

            // title
            if (Props.VideoDevice != "" && Props.VideoDevice != "NA") {
                // The title source is chosen by priority: video device, then video file name, then
                // audio file name, then audio device. Empty or "NA" values are skipped, and file
                // paths are reduced to the file name.
                ClipTitle = Props.VideoDevice;
            } else if (Props.VideoFilename != "" && Props.VideoFilename != "NA") {
                ClipTitle = Path.GetFileName(Props.VideoFilename);
            } else if (Props.AudioFilename != "" && Props.AudioFilename != "NA") {
                ClipTitle = Path.GetFileName(Props.AudioFilename);
            } else if (Props.AudioDevice != "" && Props.AudioDevice != "NA") {
                ClipTitle = Props.AudioDevice;
            } else {
                ClipTitle = "";
            }

            // duration
            if (Props.Duration > 0) {
                // Converts milliseconds to the seconds the timeline shows.
                ClipDuration = (double)Props.Duration / 1000.0;
            }

            timelineMain.ClipTitle = ClipTitle;
            timelineMain.ClipDuration = ClipDuration;

            // frames
            if (Props.Duration > 0 && Props.VideoFramerate > 0) {
                // The frame count is truncated and the last index is one less. For example, 10000
                // ms at 25 fps gives 250 frames, so MaxFrame is 249. A clip of under one frame
                // gives -1.
                timelineMain.MaxFrame = (int)((double)Props.Duration * Props.VideoFramerate / 1000.0) - 1;
                // advisory message in GUI seems to truncate the last frame as well, so I feel this is safer than rounding up
            } else {
                // Inputs without a duration or framerate collapse the timeline to a single frame
                // position.
                timelineMain.MaxFrame = 0;
            }

            // Reapplies the job's stored start and end times against the new MaxFrame and
            // framerate.
            JobFileToTimeline();

            sourceProperties.OnInputChange(Props);
        }

        private void StartUpAdvisorChecks()
        {
        }

        /// <summary>
        /// Shows the advisor strip above the tabs. The window is grown by the strip's height, and
        /// whatever part of that height the window could not gain is taken from the tab control
        /// instead. The amounts are stored so CloseSettingsAdvisor can undo them. For example, with
        /// an 80-pixel strip and a window that grows by only 50, the increase is 50 and the tab
        /// control shrinks by 30.
        /// </summary>
        public static void
        OpenSettingsAdvisor()
        {
            if (SettingsAdvisorOpen) {
                return;
            }
            MainFormInstance.SuspendLayout();
            int SettingsAdvisorHeight;
            int OldHeight;
            SettingsAdvisorHeight = MainFormInstance.settingsAdvisor1.Size.Height;
            OldHeight = MainFormInstance.Height;
            MainFormInstance.Height += SettingsAdvisorHeight;
            MainFormInstance.SettingsAdvisorMainWindowHeightIncrease =
                MainFormInstance.Height - OldHeight;
            MainFormInstance.SettingsAdvisorTabControlHeightDecrease =
                SettingsAdvisorHeight - MainFormInstance.SettingsAdvisorMainWindowHeightIncrease;
            // The tabs move down by the full strip height whatever the window gained, so the strip
            // never overlaps them.
            MainFormInstance.TabControl.Height -= MainFormInstance.SettingsAdvisorTabControlHeightDecrease;
            MainFormInstance.TabControl.Location = new
                Point(MainFormInstance.TabControl.Location.X, MainFormInstance.TabControl.Location.Y + SettingsAdvisorHeight);
            // Raises the minimum by the actual growth, so the user cannot shrink the window back
            // over the advisor.
            MainFormInstance.MinimumSize = new
                Size(MainFormInstance.MinimumSize.Width, MainFormInstance.MinimumSize.Height + MainFormInstance.SettingsAdvisorMainWindowHeightIncrease);
            MainFormInstance.settingsAdvisor1.Visible = true;
            SettingsAdvisorOpen = true;
            MainFormInstance.ResumeLayout();
            MainFormInstance.Update();
        }

        /// <summary>
        /// Reverses OpenSettingsAdvisor in the opposite order: move the tabs up, restore their
        /// height, lower the minimum, then shrink the window. It relies on
        /// SettingsAdvisorMainWindowHeightIncrease still holding the value from the matching open.
        /// </summary>
        public static void
        CloseSettingsAdvisor()
        {
            if (!SettingsAdvisorOpen) {
                return;
            }
            MainFormInstance.SuspendLayout();
            int SettingsAdvisorHeight;
            SettingsAdvisorHeight = MainFormInstance.settingsAdvisor1.Size.Height;
            MainFormInstance.TabControl.Location = new
                Point(MainFormInstance.TabControl.Location.X, MainFormInstance.TabControl.Location.Y - SettingsAdvisorHeight);
            MainFormInstance.TabControl.Height += SettingsAdvisorHeight;
            MainFormInstance.MinimumSize = new
                Size(MainFormInstance.MinimumSize.Width, MainFormInstance.MinimumSize.Height - MainFormInstance.SettingsAdvisorMainWindowHeightIncrease);
            MainFormInstance.Height -= MainFormInstance.SettingsAdvisorMainWindowHeightIncrease;
            MainFormInstance.settingsAdvisor1.Visible = false;
            SettingsAdvisorOpen = false;
            MainFormInstance.ResumeLayout();
            MainFormInstance.Update();
        }

        /// <summary>
        /// Shared by the toolbar button and button1.
        /// </summary>
        public void ToggleSettingsAdvisor()
        {
            if (SettingsAdvisorOpen) {
                CloseSettingsAdvisor();
            } else {
                OpenSettingsAdvisor();
            }
        }

        /// <summary>
        /// The single main form instance, set at the start of the constructor.
        /// </summary>
        public static MainForm MainFormInstance = null;
        /// <summary>
        /// Toggled only by the shutdown toolbar button, which also swaps its icon.
        /// </summary>
        public static bool mi_auto_shutdown = false; // Boolean variable to shut down or not.
        /// <summary>
        /// Static, which matches the static open and close methods. It guards against opening or
        /// closing twice, which would apply the height adjustments twice.
        /// </summary>
        private static bool SettingsAdvisorOpen = false;

        /// <summary>
        /// -1 until the first tab change. TabControl_SelectedIndexChanged uses it to notice that
        /// the XML tab at index 3 is being left.
        /// </summary>
        private static int LastSelectedTab = -1;
        /// <summary>
        /// How much the window actually grew when the advisor opened. It is used to undo exactly
        /// that amount on close.
        /// </summary>
        private int SettingsAdvisorMainWindowHeightIncrease;
        /// <summary>
        /// The part of the advisor height the tab control had to give up because the window grew by
        /// less than the full height.
        /// </summary>
        private int SettingsAdvisorTabControlHeightDecrease;

        /// <summary>
        /// Stops the timer before closing the splash screen, so this runs only once.
        /// </summary>
        private void DoKillSplashScreen(object sender, EventArgs e)
        {
            Log.LogTimerCall("DoKillSplashScreen");
            KillSplashTimer.Stop();
            SplashScreen.KillSplashScreen();
        }

        /// <summary>
        /// Runs on each timer tick. It re-enumerates devices once device messages have been quiet
        /// for five seconds and the encoder is idle, then closes the window if the license is
        /// corrupt or does not allow the GUI.
        /// </summary>
        private void Periodic(object sender, EventArgs ea)
        {
            Log.LogTimerCall("Periodic");
            if (Program.LicenseXMLPropertyRepro) {
                // hammer at it to see if we get exceptions
                for (int test = 0; test < 1000; test++) {
                    System.Threading.Thread.Sleep(0);
                    EncoderControl.LicenseIsCorrupted();
                }
            }

            // avoid enumerating all devices on every attach message
            // which is known to happen with some non-conforming USB devices
            // wait for a few seconds for existing updates before
            // throwing away the current state and recreating
            if (UpdateDeviceList) {
                // For example, with the last device message at 10:00:00 the enumeration waits
                // until after 10:00:05. Every further message moves that point.
                DateTime mustWaitUntil = LastDeviceEnumerationMsgTime.AddSeconds(5);
                if (DateTime.Now > mustWaitUntil) {
                    // stopping chanced when there's anything churning PRODPARSVRPlay_CurrentMediaArchiverConfigurationChanged might fail in
                    // MP producer, but is ok in Live producer (it won't issue callback when nothing changed)
                    // seems harmless either way, so just don't do it
                    if (!EncoderControl.IsEncoderRunning()) {
                        // UpdateDeviceList stays set while an encode runs, so the enumeration is
                        // retried on later ticks until the encoder stops.
                        InputSource.UpdateDeviceList();
                        UpdateDeviceList = false;
                    }
                }
            }

            // changing license files during system operation may
            // corrupt the license or require some special measures.
            // However, it can be easily detected here.
            if (EncoderControl.LicenseIsCorrupted() && !DoExitGui) {
                // Raising DisableEvents makes MainForm_FormClosing skip OnExit, so Close proceeds
                // without the save prompt. It also stops timeline handlers from running.
                DisableEvents++;
                // Set before the message box, because the timer keeps ticking while the box is
                // shown and would otherwise raise it again.
                DoExitGui = true;
                MessageBox.Show("License file is corrupt or invalid", "Unable to start");
                Close();
            }

            // also quit if not enough license, same as above
            if (!SKU.EnableGUI && !DoExitGui) {
                // Same shutdown path as above. The DoExitGui check ensures only one of the two
                // messages is ever shown.
                DisableEvents++;
                DoExitGui = true;
                MessageBox.Show(
                        "Your current license file does not allow GUI use.\n" +
                        "Depending on the license, command line tool may be available",
                        "Unable to start Producer GUI", MessageBoxButtons.OK);
                Close();
            }
        }

        /// <summary>
        /// Re-entrancy counter, not a flag. Non-zero blocks timeline handling and skips OnExit when
        /// the form closes.
        /// </summary>
        private int DisableEvents = 0;
        /// <summary>
        /// Guards CheckFormValues against recursion triggered by the Enabled changes it makes.
        /// </summary>
        private bool DisableCheckFormValues = false;
        private Timer PeriodicTimer;
        private Timer KillSplashTimer;
        /// <summary>
        /// Set once the license shutdown has begun, so the checks in Periodic do not fire again.
        /// </summary>
        private bool DoExitGui = false;

        /// <summary>
        /// Reset to false on New or Open and set again when the encoder reports an input.
        /// </summary>
        private bool LastKnownInputPropsIsValid = false;
        private EncoderControl.InputProperties LastKnownInputProps;

        /// <summary>
        /// Last state seen by OnEncoderStateChange. Starting at NONE makes the first real state
        /// count as a change.
        /// </summary>
        EncoderControl.JobState EncoderState = EncoderControl.JobState.JOB_STATE_NONE;

        /// <summary>
        /// Registration handle from RegisterDeviceNotification, zero when not registered.
        /// </summary>
        private IntPtr deviceNotifyHandle = IntPtr.Zero;
        /// <summary>
        /// Unmanaged filter buffer that must stay allocated for as long as the registration lasts.
        /// </summary>
        private IntPtr deviceNotifyHandleBuffer = IntPtr.Zero;

        /// <summary>
        /// Set by WndProc on device arrival or removal, and cleared by Periodic after it
        /// re-enumerates.
        /// </summary>
        private bool UpdateDeviceList = false;
        /// <summary>
        /// Time of the most recent relevant device message. Periodic waits five seconds past it.
        /// </summary>
        private DateTime LastDeviceEnumerationMsgTime = new DateTime();

        /// <summary>
        /// Together with EncoderTimer this times one encode, from the first running notification to
        /// the first stopped one.
        /// </summary>
        bool EncoderWasRunning = false;
        DateTime EncoderTimer = new DateTime();

        //----------------------------------------
        // global update

        // critical items after load or external update

        public void CheckAllFormValues()
        {
            // Validates this form and then the output tab, using the encoder's current state.
            CheckFormValues();
            outputTab.CheckFormValues();
        }

        /// <summary>
        /// Variant that uses a state the caller has already read, so both checks see the same
        /// state.
        /// </summary>
        public void CheckAllFormValues(EncoderControl.JobState encoderState)
        {
            CheckFormValues(encoderState);
            outputTab.CheckFormValues();
        }

        /// <summary>
        /// Reads the encoder state fresh, so callers need not pass one.
        /// </summary>
        private void CheckFormValues()
        {
            CheckFormValues(EncoderControl.GetEncoderState());
        }

        private void CheckFormValues(EncoderControl.JobState encoderState)
        {
            // The input source is always refreshed, even when this method is re-entered and the
            // rest is skipped.
            InputSource.CheckFormValues();
            // A nested call made while the controls below are being toggled returns here instead
            // of recursing.
            if (DisableCheckFormValues) {
                return;
            }
            DisableCheckFormValues = true;
            InputSection inputSection = JobMan.jobMan.selectedJob.InputSection;
            EncoderControl.InputProperties Props = EncoderControl.GetInputProperties();
            // While encoding, the timeline, New and Open, and every prefilter panel are locked, so
            // the running job cannot be edited.
            if (encoderState == EncoderControl.JobState.JOB_STATE_RUNNING) {
                timelineMain.Enabled = false;
                newToolStripMenuItem.Enabled = false;
                openToolStripMenuItem.Enabled = false;
                toolbarNew.Enabled = false;
                toolbarOpen.Enabled = false;
                PanelInputCropping.SetEditEnabled(false);
                PanelInputVideoDeinterlace.SetEditEnabled(false);
                PanelInputVideoNoiseReduction.SetEditEnabled(false);
                PanelInputVideoResize.SetEditEnabled(false);
                this.PanelInputBlackLevel.SetEditEnabled(false);
                PanelInputAudioGain.SetEditEnabled(false);
                PanelInputAudioDelay.SetEditEnabled(false);
                PanelInputVideoLogoOverlayPrefilter.SetEditEnabled(false);
            } else {
                FileInput file = inputSection.GetFileInput();
                // When idle the timeline is usable only for inputs with a positive duration, which
                // rules out live capture.
                timelineMain.Enabled = Props.Duration > 0;
                newToolStripMenuItem.Enabled = true;
                openToolStripMenuItem.Enabled = true;
                toolbarNew.Enabled = true;
                toolbarOpen.Enabled = true;
                PanelInputCropping.SetEditEnabled(true);
                PanelInputVideoDeinterlace.SetEditEnabled(true);
                PanelInputVideoNoiseReduction.SetEditEnabled(true);
                PanelInputVideoResize.SetEditEnabled(true);
                this.PanelInputBlackLevel.SetEditEnabled(true);
                PanelInputAudioGain.SetEditEnabled(true);
                PanelInputAudioDelay.SetEditEnabled(true);
                PanelInputVideoLogoOverlayPrefilter.SetEditEnabled(true);
            }
            CheckEncodingControlsState(encoderState);
            // Cleared only on normal return. An exception above would leave later calls skipping
            // the body.
            DisableCheckFormValues = false;
        }

        //----------------------------------------
        // update gui after jobfile load

        public void JobFileToWidgets()
        {
            // Refreshes the source controls first, then the trim markers, then each prefilter
            // panel from the matching section of the selected job, and last the output and
            // monitoring tabs.
            InputSource.JobFileToWidgets();
            JobFileToTimeline();
            // Each panel is bound to its prefilter object from the current job. After New or Open
            // these are new objects, so the panels must be rebound.
            PanelInputCropping.SetPrefilter(JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter);
            PanelInputVideoDeinterlace.SetPrefilter(JobMan.jobMan.selectedJob.InputSection.DeinterlacePrefilter);
            PanelInputVideoNoiseReduction.SetPrefilter(JobMan.jobMan.selectedJob.InputSection.VideoNoiseReductionPrefilter);
            PanelInputVideoResize.SetPrefilter(JobMan.jobMan.selectedJob.InputSection.VideoResizePrefilter);
            this.PanelInputBlackLevel.SetPrefilter(JobMan.jobMan.selectedJob.InputSection.BlackLevelPrefilter);
            PanelInputAudioGain.SetPrefilter(JobMan.jobMan.selectedJob.InputSection.AudioGainPrefilter);
            PanelInputAudioDelay.SetPrefilter(JobMan.jobMan.selectedJob.InputSection.AudioDelayCompPrefilter);
            PanelInputVideoLogoOverlayPrefilter.SetPrefilter(JobMan.jobMan.selectedJob.InputSection.VideoLogoOverlayPrefilter);
            outputTab.JobFileToWidgets();
            // Also refreshed when the monitoring tab is selected.
            monitoringControl.UpdateMonitoringTab();
        }

        /// <summary>
        /// Resets the output, crop and trim defaults after an input change. Only a named file input
        /// gets a default output.
        /// </summary>
        public void ResetInputOutputAndPrefilterSettingsToDefaults(bool resolutionChangedOnly)
        {
            // With resolutionChangedOnly true, only the default output and crop margins are reset
            // and the trim settings are kept. With false, file trim and capture duration are
            // switched off as well.
            FileInput file = JobMan.jobMan.selectedJob.InputSection.GetFileInput();
            // add default output
            if (JobMan.jobMan.selectedJob.OutputSection.Outputs.Count == 0 && file != null && file.Filename != "") {
                // An output is added only when the job has none and the input is a file with a
                // non-empty name. Capture inputs and jobs that already have outputs are left as
                // they are.
                JobMan.jobMan.selectedJob.OutputSection.AddNewOutputWithDefaults(
                        JobMan.jobMan.selectedJob, Output.OutputTypeEnum.RA_RV, "auto");
            }
            InputCroppingPrefilter crop = JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter;
            // An enabled crop goes back to 32-pixel margins on every edge. A disabled crop keeps
            // its values.
            if (crop.Enabled) {
                // reset size and clip position
                crop.Left = 32;
                crop.Top = 32;
                crop.Right = 32;
                crop.Bottom = 32;
            }
            // when file is changed disable start/end timeline
            if (!resolutionChangedOnly) {
                FileInput fileInput = JobMan.jobMan.selectedJob.InputSection.GetFileInput();
                CaptureInput captureInput = JobMan.jobMan.selectedJob.InputSection.GetCaptureInput();
                if (fileInput != null) {
                    fileInput.StartTimeEnabled = false;
                    fileInput.EndTimeEnabled = false;
                }
                if (captureInput != null) {
                    captureInput.DurationEnabled = false;
                }
            }
            // Pushes the reset values back into all panels and the timeline.
            JobFileToWidgets();
        }

        public void WidgetsToJobFile()
        {

            // Widgets to jobfile

            // nothing here any more

        }

        //----------------------------------------
        // user event handlers

        public void UpdateTitle()
        {
            // Title is "{ProductFullName} {MajorVersion}.{MinorVersion} - {CurrentFile}". It is
            // refreshed after New, Open, Save, Save As and license changes.
            this.Text = string.Format("{0} {1}.{2} - {3}",
                SKU.ProductFullName,
                SKU.MajorVersion,
                SKU.MinorVersion,
                JobMan.jobMan.selectedJob.CurrentFile);
        }

        /// <summary>
        /// Returns true only when the job manager's exit prompt returns OK, for example when the
        /// user saves or discards. MainForm_FormClosing cancels the close on false. Device
        /// notifications are unregistered before that prompt, so they stay off even if the close is
        /// cancelled.
        /// </summary>
        public bool OnExit()
        {
            UnregisterForDeviceNotification();
            if (EncoderControl.IsEncoderRunning()) {
                // Clears focus before stopping, so a pending text-box edit is committed before the
                // stop.
                ResetFocusWorkaround();
                OnStopJob();
            }
            // verify things are up-to-date in case of unsaved changes and somehow validation failed.
            CheckFormValues();
            WidgetsToJobFile();
            // Any result other than OK, such as the user cancelling the save prompt, keeps the
            // application open.
            if (JobMan.jobMan.selectedJob.ExitInteractive()
                        == JobFile.Top.ResultEnum.OK) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resets the selected job through the job manager's interactive New, then rebuilds every
        /// widget, the XML text and the title, and puts the encoder back into the stopped state. If
        /// the prompt does not return OK, nothing after it runs.
        /// </summary>
        public void OnNew(bool disableDirtyCheck)
        {
            ResetFocusWorkaround();
            CheckFormValues();
            WidgetsToJobFile();
            // The preview cache is cleared before the prompt, so it is cleared even when New is
            // then cancelled.
            EncoderControl.ResetProducerPreviewCache();
            if (JobMan.jobMan.selectedJob.NewInteractive()
                        != JobFile.Top.ResultEnum.OK) {
                return;
            }
            // The cached input properties belong to the old job and are marked stale.
            LastKnownInputPropsIsValid = false;
            // Deselects any output on the output tab, because the old job's outputs no longer
            // exist.
            outputTab.OnSelectOutput(null);
            JobFileToWidgets();
            JobFileToXmlTab();
            CheckFormValues();
            UpdateTitle();
            // In debug mode the fresh job is also serialized to file, using the same format as the
            // XML tab.
            if (Program.DebugMode) {
                CheckFormValues();
                WidgetsToJobFile();
                JobMan.jobMan.selectedJob.Serialize(JobFile.Top.SerializeFormat.FILE);
            }
            EncoderControl.ResetProducerToStopped();
        }

        /// <summary>
        /// Loads a job file and refreshes the whole form. Menu, toolbar and recent-file callers
        /// pass the chosen or selected file, while the open commands pass null. A false result from
        /// the loader, such as a cancelled dialog, leaves the form unchanged.
        /// </summary>
        public void OnOpen(string forceFileName, bool ignoreDirtyCheck)
        {
            EncoderControl.ResetProducerPreviewCache();
            if (!JobMan.jobMan.selectedJob.LoadFromFileInteractive(
                    forceFileName, ignoreDirtyCheck)) {
                return;
            }
            // The working directory is set up again for the newly loaded job before the widgets
            // are refreshed.
            EncoderControl.SetupWorkingDirectory();
            LastKnownInputPropsIsValid = false;
            JobFileToWidgets();
            JobFileToXmlTab();
            CheckFormValues();
            UpdateTitle();
            EncoderControl.ResetProducerToStopped();
        }

        /// <summary>
        /// Focus is reset so any edit still in a text box reaches the job before saving. After
        /// saving, the job is revalidated with true and sticky advisor notices are removed.
        /// </summary>
        public void OnSave()
        {
            ResetFocusWorkaround();
            CheckFormValues();
            WidgetsToJobFile();
            JobMan.jobMan.selectedJob.SaveToFileInteractive(false);
            Validation.RevalidateCurrentJobFile(true);
            SettingsAdvisor.RemoveStickyNotices();
            UpdateTitle();
        }

        /// <summary>
        /// Same as OnSave except that it forces the file-name prompt and sets up the working
        /// directory again, since the job's location may have changed.
        /// </summary>
        public void OnSaveAs()
        {
            ResetFocusWorkaround();
            CheckFormValues();
            WidgetsToJobFile();
            JobMan.jobMan.selectedJob.SaveToFileInteractive(true);
            EncoderControl.SetupWorkingDirectory();
            Validation.RevalidateCurrentJobFile(true);
            SettingsAdvisor.RemoveStickyNotices();
            UpdateTitle();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            CheckFormValues();
        }

        /// <summary>
        /// These designer handlers only re-run validation.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            CheckFormValues();
        }

        private void JobChoose_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            // FilterIndex is one-based, so 2 selects the all-files entry.
            openFileDialog.FilterIndex = 2;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.ShowDialog();
        }

        private void CancelJob_Click(object sender, EventArgs e)
        {
            CheckFormValues();
        }

        public static void ResetFocusWorkaround()
        {
            // this call is usually quite ineffective. It will only change the focus if it's currently on some appropriate box
            // that's because we only want to trigger when the focus is on a text box with potentially cached data

            // Was the initial problem ever fixed in .NET?

            // Consider CompletingEdit on attribute, button press -> cache of the updated value is forced during event handling for button press
            // It's done on each key stroke, but validation is deferred until focus loss
            // 1) validation event finds no error. We won't be polling validation after that at least until the focus is on something else
            // 2) click start, returns
            // 3) binding goes to update the value (since it's using Validated as the trigger for updating). The weird thing is this is after
            //    the button logic executes, so in Setup->Start the value will still be the stale one.
            // 4) a miracle happens - the control gets another paint. This forces the binding to look for updates again, since it's now dirty.
            //    (controls are set up by default to trigger binding to update value when paint is called)
            //    But at this point it's too late, we're already in the start logic, so it will use the stale cache again
            // 5) even later the flaky binding-necessary-with-stale-cache bug shows itself. This is the point where the value finally
            //    gets updated

            // note that SuspendLayout/ResumeLayout doesn't work, since it doesn't affect binding updates in any way
            Console.WriteLine("RESET_FOCUS_WORKAROUND");
            // Clearing ActiveControl takes focus away from the current control, so its validation
            // and data binding run before the caller's logic reads the value.
            MainFormInstance.ActiveControl = null;
        }

        /// <summary>
        /// Start/stop/save toolbar and some menu handlers clear focus first. The plain menu
        /// handlers further down call OnNew, OnOpen or OnSave directly.
        /// </summary>
        private void newJobToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResetFocusWorkaround();
            OnNew(false);
        }

        private void tabPage1_Click(object sender, EventArgs e)
        {
        }

        private void statusStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void button3_Click(object sender, EventArgs e)
        {
        }

        private void openJobToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ResetFocusWorkaround();
            OnOpen(null, false);
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            ResetFocusWorkaround();
            OnOpen(null, false);
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            ResetFocusWorkaround();
            OnSave();
        }

        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnNew(false);
        }

        private void toolStripButton2_Click_1(object sender, EventArgs e)
        {
            OnNew(false);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnOpen(null, false);
        }

        private void toolStripButton11_Click(object sender, EventArgs e)
        {
            OnOpen(null, false);
        }

        private void toolStripButton12_Click(object sender, EventArgs e)
        {
            OnSave();
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnSave();
        }

        private void output_Load(object sender, EventArgs e)
        {
        }

        //----------------------------------------
        // xml tab

        private void JobFileToXmlTab()
        {
            // Replaces the XML tab text with a fresh serialization of the selected job, in the
            // same format used for saving files.
            string Xml = JobMan.jobMan.selectedJob.Serialize(JobFile.Top.SerializeFormat.FILE);
            textXml.Text = Xml;
        }

        /// <summary>
        /// Reloads the job from the XML tab's text by writing it to a temporary file and loading
        /// that file. It does nothing while the text box is read-only, which is the default until
        /// Ctrl+T is pressed.
        /// </summary>
        private void XmlTabToJobFile()
        {
            if (textXml.ReadOnly) {
                return; // we're not going to write the file anyway
            }
            string Xml;
            string FileName;
            string TempFileName;

            Xml = textXml.Text;

            TempFileName = Path.GetTempFileName();
            // The current file name is saved first, because loading from the temporary file would
            // otherwise leave the job pointing at the temporary path.
            FileName = JobMan.jobMan.selectedJob.CurrentFile;
            try {
                // A write failure shows the exception and the temporary file's path, and abandons
                // the reload.
                StreamWriter sw = new StreamWriter(TempFileName);
                sw.Write(Xml);
                sw.Dispose();
                sw = null;
            } catch (Exception e) {
                MessageBox.Show(e.ToString(), "Can't write to temporary file " + TempFileName);
                return;
            }

            // The original file name is restored only if parsing succeeded. On failure the job is
            // left as CreateFromFile leaves it.
            if (JobFile.Top.CreateFromFile(TempFileName, false)) {
                JobMan.jobMan.selectedJob.CurrentFile = FileName;
            }
        }

        //###########################################################################
        //# Produceractivex location
        //###########################################################################

        private void MoveProducerActivexToInputTab()
        {
            // Fills the input tab's preview container from its top-left corner. Any previous
            // parent gives up the control first, then the preview switches to input mode.
            EncoderControl.Instance.Location = new Point(0, 0);
            EncoderControl.Instance.Size = panelPreviewContainer.Size;
            // A control can have only one parent, so it is detached from the monitoring panel, or
            // from the form itself, before it is added here.
            if (EncoderControl.Instance.Parent != null) {
                EncoderControl.Instance.Parent.Controls.Remove(EncoderControl.Instance);
            }
            panelPreviewContainer.Controls.Add(EncoderControl.Instance);
            EncoderControl.Instance.Parent = panelPreviewContainer;
            EncoderControl.SetPreviewInputState();
        }

        private void MoveProducerActivexToMonitorTab()
        {
            // On the monitoring tab the preview starts 30 pixels down and is 30 pixels shorter
            // than the panel, leaving a strip at the top of the panel uncovered. For example, a
            // 911x643 panel gives a 911x613 preview at (0, 30).
            EncoderControl.Instance.Location = new Point(0, 30);
            EncoderControl.Instance.Size = new Size(
               monitoringControl.panelPreview.Size.Width, monitoringControl.panelPreview.Size.Height - 30);
            if (EncoderControl.Instance.Parent != null) {
                EncoderControl.Instance.Parent.Controls.Remove(EncoderControl.Instance);
            }
            monitoringControl.panelPreview.Controls.Add(EncoderControl.Instance);
            EncoderControl.Instance.Parent = monitoringControl.panelPreview;
            EncoderControl.SetPreviewMonitorState();
        }

        /// <summary>
        /// Tab indices follow the designer's add order: 0 input, 1 output, 2 monitoring, 3 XML. The
        /// preview follows the monitoring tab and otherwise returns to the input tab. Entering XML
        /// serializes the job, leaving XML reloads it, and entering output re-validates both tabs.
        /// </summary>
        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TabControl.SelectedIndex == 2) {
                monitoringControl.UpdateMonitoringTab();
                MoveProducerActivexToMonitorTab();
            } else {
                MoveProducerActivexToInputTab();
            }

            if (TabControl.SelectedIndex == 3) {
                WidgetsToJobFile();
                JobFileToXmlTab();
            } else if(LastSelectedTab == 3) {
                // Leaving the XML tab loads any edited text back into the job, then refreshes the
                // widgets and validation from the reloaded job.
                XmlTabToJobFile();
                JobFileToWidgets();
                CheckFormValues();
            }

            if(TabControl.SelectedIndex.Equals(1)){
                CheckAllFormValues();
            }

            // Recorded last, so the check against index 3 above sees the tab being left, not the
            // one being entered.
            LastSelectedTab = TabControl.SelectedIndex;
        }

        private void persistentComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void persistentComboBox1_Leave(object sender, EventArgs e)
        {
            // Leaving this combo box puts the encoder back into the stopped state.
            EncoderControl.ResetProducerToStopped();
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnSaveAs();
        }

        private void inputSettingsTabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The View menu entries select tabs by index, which fires
            // TabControl_SelectedIndexChanged just as a click on the tab would.
            TabControl.SelectedIndex = 0;
        }

        private void outputSettingsTabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TabControl.SelectedIndex = 1;
        }

        private void monitorTabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TabControl.SelectedIndex = 2;
        }

        private void xmlTabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TabControl.SelectedIndex = 3;
        }

        // enc start/stop
        private void CheckEncodingControlsState()
        {
            CheckEncodingControlsState(EncoderControl.GetEncoderState());
        }

        /// <summary>
        /// Start is enabled only in READY, stop only in RUNNING, and cancel in RUNNING or INIT. All
        /// three stay disabled unless both the input and output sections are ready. The menu and
        /// toolbar copies always receive the same values.
        /// </summary>
        private void CheckEncodingControlsState(EncoderControl.JobState encoderState)
        {
            bool startEnabled = false;
            bool stopEnabled = false;
            bool cancelEnabled = false;

            bool ready = false;

            if (JobMan.jobMan.selectedJob.InputSection.ReadyToEncode() &&
                    JobMan.jobMan.selectedJob.OutputSection.ReadyToEncode()) {
                ready = true;
            }

            if (ready) {
                switch (encoderState) {
                    case EncoderControl.JobState.JOB_STATE_RUNNING:
                        stopEnabled = true;
                        cancelEnabled = true;
                        break;
                    case EncoderControl.JobState.JOB_STATE_READY:
                        startEnabled = true;
                        break;
                    case EncoderControl.JobState.JOB_STATE_INIT:
                        cancelEnabled = true;
                        break;
                }
            }
            menuStartJob.Enabled = startEnabled;
            menuStopJob.Enabled = stopEnabled;
            menuCancelJob.Enabled = cancelEnabled;

            toolbarStartJob.Enabled = startEnabled;
            toolbarStopJob.Enabled = stopEnabled;
            toolbarCancelJob.Enabled = cancelEnabled;

            // Mar 8: hack adjust for keyboard access - disable shortcutkeys when the menu item is disabled or they get to fire regardless
            if (!stopEnabled) {
                // Ctrl+J is always assigned to exactly one of start and stop: to stop while stop
                // is enabled, and otherwise to start.
                menuStopJob.ShortcutKeys = Keys.None;
                menuStartJob.ShortcutKeys = Keys.J | Keys.Control;
            } else {
                menuStartJob.ShortcutKeys = Keys.None;
                menuStopJob.ShortcutKeys = Keys.J | Keys.Control;
            }
        }

        /// <summary>
        /// Uses the cached EncoderState, not a fresh query, and requires at least one job in the
        /// list. It makes the first listed job the selected one before starting.
        /// </summary>
        public void OnStartJob()
        {
            if (EncoderState == EncoderControl.JobState.JOB_STATE_READY && JobMan.jobMan.listJobs.Count > 0) {
                JobMan.jobMan.selectedJob = JobMan.jobMan.listJobs[0];
                EncoderControl.Start();
            }
        }

        public void OnStopJob()
        {
            EncoderControl.Stop();
        }

        public void OnCancelJob()
        {
            EncoderControl.Cancel();
        }
        /// <summary>
        /// Toggles the auto-shutdown flag and swaps the button image to show the new state. The
        /// cast assumes the sender is the toolbar button.
        /// </summary>
        private void toolbarShutdown_Click(object sender, EventArgs e)
        {
            ToolStripButton temp = (ToolStripButton)sender; //toolStripButtonShutdown ==  (ToolStripButton)sender
            if (mi_auto_shutdown) {
                mi_auto_shutdown = false;
                temp.Image = global::lannera.Properties.Resources.shutdown; // computer
            } else {
                mi_auto_shutdown = true;
                temp.Image = global::lannera.Properties.Resources.shutdown2; // computer & arrow (power)
            }
        }
        private void toolbarStartJob_Click(object sender, EventArgs e)
        {
            // don't know why, but the events triggered by this button update weird things.
            // if someone types a framestart/end and clicks start without regaining focus the text box updating
            // will execute after the click handling - i.e. we're in a running state, so it won't come through to the producer
            // so fix it for running/stop only
            // apparently bug is not fixed in .net 2 updates. See also http://support.microsoft.com/?kbid=813594
            // note focus workaround works on keyboard driven way. This one is just for good measure
            ResetFocusWorkaround();

            // Enabled is checked after the focus reset, so any state change that reset causes is
            // taken into account before starting.
            if (!toolbarStartJob.Enabled) {
                return;
            }
            OnStartJob();
        }

        private void toolbarStopJob_Click(object sender, EventArgs e)
        {
            ResetFocusWorkaround();
            OnStopJob();
        }

        private void toolbarCancelJob_Click(object sender, EventArgs e)
        {
            ResetFocusWorkaround();
            OnCancelJob();
        }

        private void menuStartJob_Click(object sender, EventArgs e)
        {
            OnStartJob();
        }

        private void menuStopJob_Click(object sender, EventArgs e)
        {
            OnStopJob();
        }

        private void menuCancelJob_Click(object sender, EventArgs e)
        {
            OnCancelJob();
        }

        //----------------------------------------
        // timeline

        public void JobFileToTimeline()
        {
            // Places the trim markers from the file input's start and end times. Frames are
            // truncated: at 29.97 fps, StartTime 2.0 gives frame 59 and EndTime 10.0 gives frame
            // 299. A zero framerate or a non-file input puts both markers at 0.
            FileInput file = JobMan.jobMan.selectedJob.InputSection.GetFileInput();
            EncoderControl.InputProperties Props = EncoderControl.GetInputProperties();
            if (Props.VideoFramerate == 0.0) {
                timelineMain.StartFrame = 0;
                timelineMain.EndFrame = 0;
                return;
            }
            if (file != null) {
                // hack to avoid getting caught by max value in args
                timelineMain.StartFrame = 0;
                // The end is set before the start, and the start is first forced to 0, so a new
                // end below the old start is not rejected or clamped by the control.
                timelineMain.EndFrame = (int)(file.EndTime * Props.VideoFramerate);
                timelineMain.StartFrame = (int)(file.StartTime * Props.VideoFramerate);
            } else {
                // hack to avoid getting caught by max value in args
                timelineMain.StartFrame = 0;
                timelineMain.EndFrame = 0;
                timelineMain.StartFrame = 0;
            }
        }

        private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Modal, so the main window stays blocked until the dialog closes.
            About aboutform = new About();
            aboutform.ShowDialog();
        }

        private void preferencesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Preferences preferencesform = new Preferences();
            preferencesform.ShowDialog();
        }

        private void toolStripButton16_Click(object sender, EventArgs e)
        {
        }

        private void toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void exitToolStripMenuItemX_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// While DisableEvents is above zero, as during the license shutdown, the close goes ahead
        /// without OnExit. Otherwise a false result from OnExit cancels the close.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // cancel closing when expecting external event (restart/load) or when the user doesn't let us
            if (DisableEvents > 0) {
                return;
            }
            if (!OnExit()) {
                e.Cancel = true;
            }
        }

        private void textXml_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Ctrl+T toggles whether the XML text can be edited. Only while it is editable does
        /// leaving the tab load the text back into the job.
        /// </summary>
        private void textXml_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.T) {
                textXml.ReadOnly = !textXml.ReadOnly;
            }
        }

        /// <summary>
        /// Picks the HTML help page under the program's docs folder for the current product family.
        /// Unknown families use the last case. Process.Start opens the file with its associated
        /// application, and any failure is reported in a message box naming the path.
        /// </summary>
        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string FileName;
            switch (SKU._ProductFamily) {
                case SKU._ProductFamilyEnum.HELIX_MOBILE_PRODUCER:
                    FileName = Program.BaseDirectory + @"docs\HelixMobileProducer\html\HelixMobileProducer.html";
                    break;
                case SKU._ProductFamilyEnum.HELIX_PRODUCER:
                    FileName = Program.BaseDirectory + @"docs\HelixProducer\html\HelixProducer.html";
                    break;
                case SKU._ProductFamilyEnum.REAL_PRODUCER:
                default: // shouldn't happen, treat as real producer
                    FileName = Program.BaseDirectory + @"docs\RealProducer\html\RealProducer.html";
                    break;
            }
            try {
                System.Diagnostics.Process.Start(FileName);
            } catch (Exception) {
                MessageBox.Show("Can't open '" + FileName + "' for displaying",
                        "Unable to show help", MessageBoxButtons.OK);
            }
        }

        private void UserGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string FileName;
            FileName = Program.BaseDirectory + @"docs\RealProducer\RealProducer.pdf";
            try {
                System.Diagnostics.Process.Start(FileName);
            } catch (Exception) {
                MessageBox.Show("Can't open '" + FileName + "' for displaying",
                        "Unable to show help", MessageBoxButtons.OK);
            }
        }

        private void statusStrip1_Resize(object sender, EventArgs e)
        {
            // Keeps the custom progress bar at two thirds of the window's client width. For
            // example, a client width of 919 gives 612 after integer division.
            toolStripProgressBar.Width = MainFormInstance.ClientSize.Width * 2 / 3;
        }

        private void completingEdit1_TextUpdate(object sender, EventArgs e)
        {
        }

        private void outputTab_Resize(object sender, EventArgs e)
        {
            Program.Debug(String.Format("outputTab resize {0}, {1}", outputTab.Size.Width, outputTab.Size.Height));
        }

        private void TabControl_ClientSizeChanged(object sender, EventArgs e)
        {
            Program.Debug(String.Format("tabControl clientresize {0}, {1}", TabControl.ClientSize.Width, TabControl.ClientSize.Height));
        }

        private void buttonKill_Click(object sender, EventArgs e)
        {
            // Resets the encoder through the control's own reset method.
            EncoderControl.Instance.SafeResetProducer();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            ToggleSettingsAdvisor();
        }

        private void timelineTriangleControl2_Load(object sender, EventArgs e)
        {
        }

        private void treeInputProperties_EnabledChanged(object sender, EventArgs e)
        {
        }

        private void samplesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try {
                System.Diagnostics.Process.Start(Program.BaseDirectory + "\\samples");
            } catch (Exception) {
                // whatever error might occur we shouldn't worry the user
            }
        }

        private void toolbarSettingsAdvisor_Click(object sender, EventArgs e)
        {
            ToggleSettingsAdvisor();
        }

        /// <summary>
        /// Writes a log line once the form has fully closed.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Log.Write("GUI Exiting Normally");
        }

        /// <summary>
        /// Accepts job files ending in ".xml" or ".rpjf", compared case-sensitively, or any allowed
        /// input extension, compared case-insensitively. For example, "clip.MP4" is accepted when
        /// ".mp4" is in the allowed list, while "JOB.XML" is accepted only if the allowed list
        /// itself contains it.
        /// </summary>
        private bool IsValidDragAndDropFilename(string filename)
        {
            if (filename.EndsWith(".xml") || filename.EndsWith(".rpjf")) {
                return true;
            }
            foreach (string ext in SKU.AllowedInputExtensions) {
                if (filename.ToLowerInvariant().EndsWith(ext.ToLowerInvariant()))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only the first dropped path is checked. Drops are refused while encoding, when the data
        /// is not a file list, or when reading it throws.
        /// </summary>
        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            if (!EncoderControl.IsEncoderRunning()) {
                try {
                    Array a = (Array)e.Data.GetData(DataFormats.FileDrop);
                    if (a != null) {
                        string s = a.GetValue(0).ToString();
                        if (IsValidDragAndDropFilename(s) &&
                            e.Data.GetDataPresent(DataFormats.FileDrop)) {
                            e.Effect = DragDropEffects.Copy;
                        } else {
                            e.Effect = DragDropEffects.None;
                        }
                        return;
                    }
                } catch {
                }
            }
            e.Effect = DragDropEffects.None;
        }

        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            if (EncoderControl.IsEncoderRunning()) {
                return;
            }

            // Brings the window to the front before any dialog that opening may show.
            Activate();
            try {
                Array a = (Array)e.Data.GetData(DataFormats.FileDrop);
                if (a != null) {
                    string s = a.GetValue(0).ToString();
                    // The first path decides the action: job files are opened with the dirty
                    // check, and anything else goes to the input source as a new source file.
                    // Exceptions are swallowed.
                    if (s.EndsWith(".xml") || s.EndsWith(".rpjf")) {
                        OnOpen(s, false);
                    } else {
                        // add source file...
                        InputSource.tabFile_DragDrop(sender, e);
                    }
                }
            } catch (Exception) {
                // if we can't do anything then keep quiet..
            }
        }

        private void productFeedbackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try {
                // Opens the feedback page with the system's default handler. Failures are ignored.
                System.Diagnostics.Process.Start("http://www.feedback.example/forms/encoder-feedback-fromprod.aspx");
            } catch (Exception) {
                // if we can't send a form then let it slide
            }
        }

        private void menuItemDefaultSettings_Click(object sender, EventArgs e)
        {
            // Shows the default output settings form.
            DefaultSettingsForm.ShowForm();
        }
        
        /// <summary>
        /// Rebuilds the recent-files submenu each time it opens, replacing the designer's
        /// placeholder entry, so it always reflects the persisted list.
        /// </summary>
        private void menuItemRecentFiles_DropDownOpening(object sender, EventArgs e)
        {
            menuItemRecentFiles.DropDownItems.Clear();

            // Each item's text is the stored file name, which mi_Click later reads back.
            foreach (string filename in Persistent.LoadList("RecentFiles"))
            {
                ToolStripMenuItem tsmi = new ToolStripMenuItem();
                tsmi.Text = filename;
                tsmi.Click += new EventHandler(mi_Click);
                menuItemRecentFiles.DropDownItems.Add(tsmi);
            }
            // An empty list shows a single disabled entry, so the submenu never appears empty.
            if (menuItemRecentFiles.DropDownItems.Count == 0)
            {
                ToolStripMenuItem tsmi = new ToolStripMenuItem();
                tsmi.Text = "(No Recent Files)";
                tsmi.Enabled = false;
                menuItemRecentFiles.DropDownItems.Add(tsmi);
            }
        }

        /// <summary>
        /// ToolStripItem.ToString returns the item's Text, which here is the file name set when the
        /// list was built.
        /// </summary>
        void mi_Click(object sender, EventArgs e)
        {
            OnOpen(sender.ToString(), false);
        }

        private void monitoringControl_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components such as the tooltip. The device notification is
            // released in OnExit, not here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("N/A");
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.Menubar = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemRecentFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.dummyentryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDefaultSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.controlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStartJob = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStopJob = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCancelJob = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inputSettingsTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outputSettingsTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monitorTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xmlTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UserGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.productFeedbackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenubarControl = new System.Windows.Forms.ToolStripMenuItem();
            this.startToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenubarView = new System.Windows.Forms.ToolStripMenuItem();
            this.viewLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.inputSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outputSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolbarNew = new System.Windows.Forms.ToolStripButton();
            this.toolbarOpen = new System.Windows.Forms.ToolStripButton();
            this.toolbarSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbarStartJob = new System.Windows.Forms.ToolStripButton();
            this.toolbarStopJob = new System.Windows.Forms.ToolStripButton();
            this.toolbarCancelJob = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbarSettingsAdvisor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar = new lannera.ProgressBarToolStripItem();
            this.toolStripPercentage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar2 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.settingsAdvisor1 = new lannera.SettingsAdvisor();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.ToolStripOpenButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSaveButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.tabXML = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textXml = new System.Windows.Forms.TextBox();
            this.tabMonitoring = new System.Windows.Forms.TabPage();
            this.monitoringControl = new lannera.TabPreview();
            this.tabOutput = new System.Windows.Forms.TabPage();
            this.outputTab = new lannera.TabOutput();
            this.tabInput = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.InputSource = lannera.InputSourceControl.InputSource = new lannera.InputSourceControl();
            this.audioVideoBox = new System.Windows.Forms.GroupBox();
            this.panelPrefilters = new System.Windows.Forms.FlowLayoutPanel();
            this.PanelInputAudioGain = new lannera.PanelInputAudioGainPrefilter();
            this.verticalPanelFiller5 = new lannera.VerticalPanelFiller();
            this.PanelInputAudioDelay = new lannera.PanelInputAudioDelayPrefilter();
            this.verticalPanelFiller4 = new lannera.VerticalPanelFiller();
            this.PanelInputCropping = new lannera.PanelInputCroppingPrefilter();
            this.verticalPanelFiller1 = new lannera.VerticalPanelFiller();
            this.PanelInputVideoDeinterlace = new lannera.PanelInputDeinterlacePrefilter();
            this.verticalPanelFiller2 = new lannera.VerticalPanelFiller();
            this.PanelInputVideoNoiseReduction = new lannera.PanelInputVideoNoiseReduction();
            this.verticalPanelFiller6 = new lannera.VerticalPanelFiller();
            this.PanelInputVideoResize = new lannera.PanelInputVideoResizePrefilter();
            this.verticalPanelFiller9 = new lannera.VerticalPanelFiller();
            this.PanelInputBlackLevel = new lannera.PanelInputBlackLevelPrefilter();
            this.verticalPanelFiller8 = new lannera.VerticalPanelFiller();
            this.PanelInputVideoLogoOverlayPrefilter = new lannera.PanelInputVideoLogoOverlayPrefilter();
            this.verticalPanelFiller3 = new lannera.VerticalPanelFiller();
            this.sourceProperties = new lannera.SourcePropertiesControl();
            this.timelineMain = new lannera.TimelineControl();
            this.panelPreviewContainer = new System.Windows.Forms.Panel();
            this.inputPropertiesBox = new System.Windows.Forms.GroupBox();
            this.propertiesTree = new System.Windows.Forms.TreeView();
            this.TabControl = new System.Windows.Forms.TabControl();
            this.toolStripButtonShutdown = new System.Windows.Forms.ToolStripButton();
            this.Menubar.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.tabXML.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabMonitoring.SuspendLayout();
            this.tabInput.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.audioVideoBox.SuspendLayout();
            this.panelPrefilters.SuspendLayout();
            this.inputPropertiesBox.SuspendLayout();
            this.TabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // Menubar
            // 
            this.Menubar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.controlToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.Menubar.Location = new System.Drawing.Point(0, 0);
            this.Menubar.Name = "Menubar";
            this.Menubar.Size = new System.Drawing.Size(919, 24);
            this.Menubar.TabIndex = 7;
            this.Menubar.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator1,
            this.menuItemRecentFiles,
            this.toolStripSeparator17,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.fileToolStripMenuItem.Text = "文件(&F)";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Image = global::lannera.Properties.Resources.rp_new_norm_16;
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
            this.newToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.newToolStripMenuItem.Text = "新建..";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = global::lannera.Properties.Resources.rp_open_norm_16;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.openToolStripMenuItem.Text = "打开..";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = global::lannera.Properties.Resources.rp_save_norm_16;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.saveToolStripMenuItem.Text = "保存..";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Image = global::lannera.Properties.Resources.rp_saveas_norm_16;
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.saveAsToolStripMenuItem.Text = "另存为..";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(153, 6);
            // 
            // menuItemRecentFiles
            // 
            this.menuItemRecentFiles.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dummyentryToolStripMenuItem});
            this.menuItemRecentFiles.Name = "menuItemRecentFiles";
            this.menuItemRecentFiles.Size = new System.Drawing.Size(156, 22);
            this.menuItemRecentFiles.Text = "最近打开";
            this.menuItemRecentFiles.DropDownOpening += new System.EventHandler(this.menuItemRecentFiles_DropDownOpening);
            // 
            // dummyentryToolStripMenuItem
            // 
            this.dummyentryToolStripMenuItem.Name = "dummyentryToolStripMenuItem";
            this.dummyentryToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.dummyentryToolStripMenuItem.Text = "dummy-entry";
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(153, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = global::lannera.Properties.Resources.rp_delete_norm_161;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Control)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.exitToolStripMenuItem.Text = "退出(&X)";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItemX_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.preferencesToolStripMenuItem,
            this.menuItemDefaultSettings});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.editToolStripMenuItem.Text = "编辑(&E)";
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.preferencesToolStripMenuItem.Text = "首选项...";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem1_Click);
            // 
            // menuItemDefaultSettings
            // 
            this.menuItemDefaultSettings.Name = "menuItemDefaultSettings";
            this.menuItemDefaultSettings.Size = new System.Drawing.Size(171, 22);
            this.menuItemDefaultSettings.Text = "默认输出设置(&D)...";
            this.menuItemDefaultSettings.Click += new System.EventHandler(this.menuItemDefaultSettings_Click);
            // 
            // controlToolStripMenuItem
            // 
            this.controlToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuStartJob,
            this.menuStopJob,
            this.menuCancelJob});
            this.controlToolStripMenuItem.Name = "controlToolStripMenuItem";
            this.controlToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.controlToolStripMenuItem.Text = "控制(&C)";
            // 
            // menuStartJob
            // 
            this.menuStartJob.Image = global::lannera.Properties.Resources.rp_start_norm_16;
            this.menuStartJob.Name = "menuStartJob";
            this.menuStartJob.Size = new System.Drawing.Size(98, 22);
            this.menuStartJob.Text = "开始";
            this.menuStartJob.Click += new System.EventHandler(this.menuStartJob_Click);
            // 
            // menuStopJob
            // 
            this.menuStopJob.Image = global::lannera.Properties.Resources.rp_stop_norm_16;
            this.menuStopJob.Name = "menuStopJob";
            this.menuStopJob.Size = new System.Drawing.Size(98, 22);
            this.menuStopJob.Text = "暂停";
            this.menuStopJob.Click += new System.EventHandler(this.menuStopJob_Click);
            // 
            // menuCancelJob
            // 
            this.menuCancelJob.Image = global::lannera.Properties.Resources.rp_cancel_norm_16;
            this.menuCancelJob.Name = "menuCancelJob";
            this.menuCancelJob.Size = new System.Drawing.Size(98, 22);
            this.menuCancelJob.Text = "结束";
            this.menuCancelJob.Click += new System.EventHandler(this.menuCancelJob_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.inputSettingsTabToolStripMenuItem,
            this.outputSettingsTabToolStripMenuItem,
            this.monitorTabToolStripMenuItem,
            this.xmlTabToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.viewToolStripMenuItem.Text = "查看(&V)";
            // 
            // inputSettingsTabToolStripMenuItem
            // 
            this.inputSettingsTabToolStripMenuItem.Name = "inputSettingsTabToolStripMenuItem";
            this.inputSettingsTabToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space)
            | System.Windows.Forms.Keys.Control)));
            this.inputSettingsTabToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.inputSettingsTabToolStripMenuItem.Text = "输入设置标签";
            this.inputSettingsTabToolStripMenuItem.Click += new System.EventHandler(this.inputSettingsTabToolStripMenuItem_Click);
            // 
            // outputSettingsTabToolStripMenuItem
            // 
            this.outputSettingsTabToolStripMenuItem.Name = "outputSettingsTabToolStripMenuItem";
            this.outputSettingsTabToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space)
            | System.Windows.Forms.Keys.Control)));
            this.outputSettingsTabToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.outputSettingsTabToolStripMenuItem.Text = "输出设置标签";
            this.outputSettingsTabToolStripMenuItem.Click += new System.EventHandler(this.outputSettingsTabToolStripMenuItem_Click);
            // 
            // monitorTabToolStripMenuItem
            // 
            this.monitorTabToolStripMenuItem.Name = "monitorTabToolStripMenuItem";
            this.monitorTabToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton) 
            | System.Windows.Forms.Keys.Cancel) 
            | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space)
            | System.Windows.Forms.Keys.Control)));
            this.monitorTabToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.monitorTabToolStripMenuItem.Text = "控制台标签";
            this.monitorTabToolStripMenuItem.Click += new System.EventHandler(this.monitorTabToolStripMenuItem_Click);
            // 
            // xmlTabToolStripMenuItem
            // 
            this.xmlTabToolStripMenuItem.Name = "xmlTabToolStripMenuItem";
            this.xmlTabToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space)
            | System.Windows.Forms.Keys.Control)));
            this.xmlTabToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.xmlTabToolStripMenuItem.Text = "XML标签";
            this.xmlTabToolStripMenuItem.Click += new System.EventHandler(this.xmlTabToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsToolStripMenuItem,
            this.UserGuideToolStripMenuItem,
            this.toolStripSeparator19,
            this.productFeedbackToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.helpToolStripMenuItem.Text = "帮助(&H)";
            // 
            // contentsToolStripMenuItem
            // 
            this.contentsToolStripMenuItem.Image = global::lannera.Properties.Resources.rp_help_norm_16;
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.contentsToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.contentsToolStripMenuItem.Text = "目录..";
            this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
            // 
            // UserGuideToolStripMenuItem
            // 
            this.UserGuideToolStripMenuItem.Name = "UserGuideToolStripMenuItem";
            this.UserGuideToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.UserGuideToolStripMenuItem.Text = "用户指南";
            this.UserGuideToolStripMenuItem.Click += new System.EventHandler(this.UserGuideToolStripMenuItem_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(120, 6);
            // 
            // productFeedbackToolStripMenuItem
            // 
            this.productFeedbackToolStripMenuItem.Name = "productFeedbackToolStripMenuItem";
            this.productFeedbackToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.productFeedbackToolStripMenuItem.Text = "反馈(&F)..";
            this.productFeedbackToolStripMenuItem.Click += new System.EventHandler(this.productFeedbackToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.aboutToolStripMenuItem.Text = "关于..";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem1_Click);
            // 
            // MenubarControl
            // 
            this.MenubarControl.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startToolStripMenuItem,
            this.stopToolStripMenuItem});
            this.MenubarControl.Name = "MenubarControl";
            this.MenubarControl.Size = new System.Drawing.Size(54, 20);
            this.MenubarControl.Text = "控制";
            // 
            // startToolStripMenuItem
            // 
            this.startToolStripMenuItem.Name = "startToolStripMenuItem";
            this.startToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            this.startToolStripMenuItem.Text = "开始";
            // 
            // stopToolStripMenuItem
            // 
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            this.stopToolStripMenuItem.Text = "暂停";
            // 
            // MenubarView
            // 
            this.MenubarView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewLogToolStripMenuItem,
            this.toolStripSeparator5,
            this.inputSettingsToolStripMenuItem,
            this.outputSettingsToolStripMenuItem,
            this.previewToolStripMenuItem});
            this.MenubarView.Name = "MenubarView";
            this.MenubarView.Size = new System.Drawing.Size(41, 20);
            this.MenubarView.Text = "查看";
            // 
            // viewLogToolStripMenuItem
            // 
            this.viewLogToolStripMenuItem.Name = "viewLogToolStripMenuItem";
            this.viewLogToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.viewLogToolStripMenuItem.Text = "查看日志";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(119, 6);
            // 
            // inputSettingsToolStripMenuItem
            // 
            this.inputSettingsToolStripMenuItem.Name = "inputSettingsToolStripMenuItem";
            this.inputSettingsToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.inputSettingsToolStripMenuItem.Text = "输入设置";
            // 
            // outputSettingsToolStripMenuItem
            // 
            this.outputSettingsToolStripMenuItem.Name = "outputSettingsToolStripMenuItem";
            this.outputSettingsToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.outputSettingsToolStripMenuItem.Text = "输出设置";
            // 
            // previewToolStripMenuItem
            // 
            this.previewToolStripMenuItem.Name = "previewToolStripMenuItem";
            this.previewToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.previewToolStripMenuItem.Text = "预览";
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarNew,
            this.toolbarOpen,
            this.toolbarSave,
            this.toolStripSeparator13,
            this.toolbarStartJob,
            this.toolbarStopJob,
            this.toolbarCancelJob,
            this.toolStripSeparator22,
            this.toolStripButtonShutdown,
            this.toolbarSettingsAdvisor});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(919, 25);
            this.toolStrip.TabIndex = 8;
            this.toolStrip.Text = "toolStrip1";
            this.toolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip_ItemClicked);
            // 
            // toolbarNew
            // 
            this.toolbarNew.Image = ((System.Drawing.Image)(resources.GetObject("toolbarNew.Image")));
            this.toolbarNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarNew.Name = "toolbarNew";
            this.toolbarNew.Size = new System.Drawing.Size(51, 22);
            this.toolbarNew.Text = "新建";
            this.toolbarNew.Click += new System.EventHandler(this.toolStripButton2_Click_1);
            // 
            // toolbarOpen
            // 
            this.toolbarOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolbarOpen.Image")));
            this.toolbarOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarOpen.Name = "toolbarOpen";
            this.toolbarOpen.Size = new System.Drawing.Size(51, 22);
            this.toolbarOpen.Text = "打开";
            this.toolbarOpen.Click += new System.EventHandler(this.toolStripButton11_Click);
            // 
            // toolbarSave
            // 
            this.toolbarSave.Image = ((System.Drawing.Image)(resources.GetObject("toolbarSave.Image")));
            this.toolbarSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarSave.Name = "toolbarSave";
            this.toolbarSave.Size = new System.Drawing.Size(51, 22);
            this.toolbarSave.Text = "保存";
            this.toolbarSave.Click += new System.EventHandler(this.toolStripButton12_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 25);
            // 
            // toolbarStartJob
            // 
            this.toolbarStartJob.Image = ((System.Drawing.Image)(resources.GetObject("toolbarStartJob.Image")));
            this.toolbarStartJob.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarStartJob.Name = "toolbarStartJob";
            this.toolbarStartJob.Size = new System.Drawing.Size(51, 22);
            this.toolbarStartJob.Text = "开始";
            this.toolbarStartJob.Click += new System.EventHandler(this.toolbarStartJob_Click);
            // 
            // toolbarStopJob
            // 
            this.toolbarStopJob.Image = ((System.Drawing.Image)(resources.GetObject("toolbarStopJob.Image")));
            this.toolbarStopJob.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarStopJob.Name = "toolbarStopJob";
            this.toolbarStopJob.Size = new System.Drawing.Size(51, 22);
            this.toolbarStopJob.Text = "暂停";
            this.toolbarStopJob.Click += new System.EventHandler(this.toolbarStopJob_Click);
            // 
            // toolbarCancelJob
            // 
            this.toolbarCancelJob.Image = global::lannera.Properties.Resources.rp_cancel_norm_16;
            this.toolbarCancelJob.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarCancelJob.Name = "toolbarCancelJob";
            this.toolbarCancelJob.Size = new System.Drawing.Size(51, 22);
            this.toolbarCancelJob.Text = "取消";
            this.toolbarCancelJob.Click += new System.EventHandler(this.toolbarCancelJob_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(6, 25);
            // 
            // toolbarSettingsAdvisor
            // 
            this.toolbarSettingsAdvisor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarSettingsAdvisor.Name = "toolbarSettingsAdvisor";
            this.toolbarSettingsAdvisor.Size = new System.Drawing.Size(23, 22);
            this.toolbarSettingsAdvisor.Text = "Settings Advisor";
            this.toolbarSettingsAdvisor.Click += new System.EventHandler(this.toolbarSettingsAdvisor_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 25);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.toolStripProgressBar,
            this.toolStripPercentage});
            this.statusStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip.Location = new System.Drawing.Point(0, 728);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(919, 22);
            this.statusStrip.TabIndex = 9;
            this.statusStrip.Text = "statusStrip1";
            this.statusStrip.Resize += new System.EventHandler(this.statusStrip1_Resize);
            this.statusStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.statusStrip1_ItemClicked);
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.toolStripStatusLabel.Size = new System.Drawing.Size(41, 17);
            this.toolStripStatusLabel.Text = "编码";
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.BackColor = System.Drawing.Color.Transparent;
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(600, 20);
            // 
            // toolStripPercentage
            // 
            this.toolStripPercentage.Name = "toolStripPercentage";
            this.toolStripPercentage.Size = new System.Drawing.Size(27, 17);
            this.toolStripPercentage.Text = "xx%";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(97, 17);
            this.toolStripStatusLabel3.Text = "Status elapsed foo";
            // 
            // toolStripProgressBar2
            // 
            this.toolStripProgressBar2.Name = "toolStripProgressBar2";
            this.toolStripProgressBar2.Size = new System.Drawing.Size(100, 16);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(81, 17);
            this.toolStripStatusLabel1.Text = "100% 1:2/3:40";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(57, 17);
            this.toolStripStatusLabel2.Text = "存储空间";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // settingsAdvisor1
            // 
            this.settingsAdvisor1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.settingsAdvisor1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.settingsAdvisor1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.settingsAdvisor1.Location = new System.Drawing.Point(0, 50);
            this.settingsAdvisor1.Name = "settingsAdvisor1";
            this.settingsAdvisor1.Size = new System.Drawing.Size(919, 80);
            this.settingsAdvisor1.TabIndex = 10;
            this.settingsAdvisor1.Visible = false;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(32, 22);
            this.toolStripButton1.Text = "新建";
            // 
            // ToolStripOpenButton
            // 
            this.ToolStripOpenButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolStripOpenButton.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripOpenButton.Image")));
            this.ToolStripOpenButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripOpenButton.Name = "ToolStripOpenButton";
            this.ToolStripOpenButton.Size = new System.Drawing.Size(37, 22);
            this.ToolStripOpenButton.Text = "打开(&O)";
            this.ToolStripOpenButton.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // ToolStripSaveButton
            // 
            this.ToolStripSaveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolStripSaveButton.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripSaveButton.Image")));
            this.ToolStripSaveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripSaveButton.Name = "ToolStripSaveButton";
            this.ToolStripSaveButton.Size = new System.Drawing.Size(35, 22);
            this.ToolStripSaveButton.Text = "保存";
            this.ToolStripSaveButton.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(36, 22);
            this.toolStripButton3.Text = "撤销";
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(36, 22);
            this.toolStripButton4.Text = "重复";
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton8.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton8.Image")));
            this.toolStripButton8.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.Size = new System.Drawing.Size(28, 22);
            this.toolStripButton8.Text = "剪切";
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton7.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton7.Image")));
            this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new System.Drawing.Size(36, 22);
            this.toolStripButton7.Text = "复制";
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton6.Image")));
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(38, 22);
            this.toolStripButton6.Text = "粘贴";
            // 
            // toolStripButton10
            // 
            this.toolStripButton10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton10.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton10.Image")));
            this.toolStripButton10.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton10.Name = "toolStripButton10";
            this.toolStripButton10.Size = new System.Drawing.Size(35, 22);
            this.toolStripButton10.Text = "开始";
            // 
            // toolStripButton9
            // 
            this.toolStripButton9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton9.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton9.Image")));
            this.toolStripButton9.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton9.Name = "toolStripButton9";
            this.toolStripButton9.Size = new System.Drawing.Size(33, 22);
            this.toolStripButton9.Text = "暂停";
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton5.Image")));
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(38, 22);
            this.toolStripButton5.Text = "Batch";
            // 
            // tabXML
            // 
            this.tabXML.Controls.Add(this.groupBox4);
            this.tabXML.Location = new System.Drawing.Point(4, 22);
            this.tabXML.Name = "tabXML";
            this.tabXML.Size = new System.Drawing.Size(911, 643);
            this.tabXML.TabIndex = 5;
            this.tabXML.Text = "XML";
            this.tabXML.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.textXml);
            this.groupBox4.Location = new System.Drawing.Point(3, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(911, 643);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "XML内容";
            // 
            // textXml
            // 
            this.textXml.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textXml.Location = new System.Drawing.Point(6, 19);
            this.textXml.Multiline = true;
            this.textXml.Name = "textXml";
            this.textXml.ReadOnly = true;
            this.textXml.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textXml.Size = new System.Drawing.Size(997, 886);
            this.textXml.TabIndex = 2;
            this.textXml.Click += new System.EventHandler(this.textXml_Click);
            this.textXml.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textXml_KeyDown);
            // 
            // tabMonitoring
            // 
            this.tabMonitoring.Controls.Add(this.monitoringControl);
            this.tabMonitoring.Location = new System.Drawing.Point(4, 22);
            this.tabMonitoring.Name = "tabMonitoring";
            this.tabMonitoring.Size = new System.Drawing.Size(911, 643);
            this.tabMonitoring.TabIndex = 2;
            this.tabMonitoring.Text = "监视器";
            this.tabMonitoring.UseVisualStyleBackColor = true;
            // 
            // monitoringControl
            // 
            this.monitoringControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.monitoringControl.Location = new System.Drawing.Point(0, 0);
            this.monitoringControl.Margin = new System.Windows.Forms.Padding(0);
            this.monitoringControl.Name = "monitoringControl";
            this.monitoringControl.Size = new System.Drawing.Size(911, 643);
            this.monitoringControl.TabIndex = 0;
            this.monitoringControl.Load += new System.EventHandler(this.monitoringControl_Load);
            // 
            // tabOutput
            // 
            this.tabOutput.Controls.Add(this.outputTab);
            this.tabOutput.Location = new System.Drawing.Point(4, 22);
            this.tabOutput.Name = "tabOutput";
            this.tabOutput.Size = new System.Drawing.Size(911, 643);
            this.tabOutput.TabIndex = 4;
            this.tabOutput.Text = "输出";
            this.tabOutput.UseVisualStyleBackColor = true;
            // 
            // outputTab
            // 
            this.outputTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputTab.Location = new System.Drawing.Point(0, 0);
            this.outputTab.Name = "outputTab";
            this.outputTab.Size = new System.Drawing.Size(911, 643);
            this.outputTab.TabIndex = 1;
            this.outputTab.Load += new System.EventHandler(this.output_Load);
            this.outputTab.Resize += new System.EventHandler(this.outputTab_Resize);
            // 
            // tabInput
            // 
            this.tabInput.BackColor = System.Drawing.Color.White;
            this.tabInput.Controls.Add(this.splitContainer1);
            this.tabInput.Location = new System.Drawing.Point(4, 22);
            this.tabInput.Name = "tabInput";
            this.tabInput.Padding = new System.Windows.Forms.Padding(3);
            this.tabInput.Size = new System.Drawing.Size(911, 643);
            this.tabInput.TabIndex = 0;
            this.tabInput.Text = "输入";
            this.tabInput.UseVisualStyleBackColor = true;
            this.tabInput.Click += new System.EventHandler(this.tabPage1_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.InputSource.Location = new System.Drawing.Point(2, 4);
            this.InputSource.Name = "InputSource";
            this.InputSource.Size = new System.Drawing.Size(430, 380);
            this.InputSource.TabIndex = 19;
            this.splitContainer1.Panel1.Controls.Add(this.InputSource);
            this.splitContainer1.Panel1.Controls.Add(this.audioVideoBox);
            this.splitContainer1.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel1_Paint);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.sourceProperties);
            this.splitContainer1.Panel2.Controls.Add(this.timelineMain);
            this.splitContainer1.Panel2.Controls.Add(this.panelPreviewContainer);
            this.splitContainer1.Panel2.Controls.Add(this.inputPropertiesBox);
            this.splitContainer1.Size = new System.Drawing.Size(905, 637);
            this.splitContainer1.SplitterDistance = 434;
            this.splitContainer1.TabIndex = 13;
            this.splitContainer1.TabStop = false;
            // 
            // audioVideoBox
            // 
            this.audioVideoBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.audioVideoBox.Controls.Add(this.panelPrefilters);
            this.audioVideoBox.Location = new System.Drawing.Point(3, 390);
            this.audioVideoBox.Name = "audioVideoBox";
            this.audioVideoBox.Size = new System.Drawing.Size(428, 244);
            this.audioVideoBox.TabIndex = 12;
            this.audioVideoBox.TabStop = false;
            this.audioVideoBox.Text = "音/视频预处理:";
            // 
            // panelPrefilters
            // 
            this.panelPrefilters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPrefilters.AutoScroll = true;
            this.panelPrefilters.BackColor = System.Drawing.Color.White;
            this.panelPrefilters.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPrefilters.Controls.Add(this.PanelInputAudioGain);
            this.panelPrefilters.Controls.Add(this.verticalPanelFiller5);
            this.panelPrefilters.Controls.Add(this.PanelInputAudioDelay);
            this.panelPrefilters.Controls.Add(this.verticalPanelFiller4);
            this.panelPrefilters.Controls.Add(this.PanelInputCropping);
            this.panelPrefilters.Controls.Add(this.verticalPanelFiller1);
            this.panelPrefilters.Controls.Add(this.PanelInputVideoDeinterlace);
            this.panelPrefilters.Controls.Add(this.verticalPanelFiller2);
            this.panelPrefilters.Controls.Add(this.PanelInputVideoNoiseReduction);
            this.panelPrefilters.Controls.Add(this.verticalPanelFiller6);
            this.panelPrefilters.Controls.Add(this.PanelInputVideoResize);
            this.panelPrefilters.Controls.Add(this.verticalPanelFiller9);
            this.panelPrefilters.Controls.Add(this.PanelInputBlackLevel);
            this.panelPrefilters.Controls.Add(this.verticalPanelFiller8);
            this.panelPrefilters.Controls.Add(this.PanelInputVideoLogoOverlayPrefilter);
            this.panelPrefilters.Controls.Add(this.verticalPanelFiller3);
            this.panelPrefilters.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelPrefilters.Location = new System.Drawing.Point(6, 19);
            this.panelPrefilters.Name = "panelPrefilters";
            this.panelPrefilters.Size = new System.Drawing.Size(417, 216);
            this.panelPrefilters.TabIndex = 0;
            this.panelPrefilters.WrapContents = false;
            // 
            // PanelInputAudioGain
            // 
            this.PanelInputAudioGain.BackColor = System.Drawing.Color.White;
            this.PanelInputAudioGain.Location = new System.Drawing.Point(3, 3);
            this.PanelInputAudioGain.Name = "PanelInputAudioGain";
            this.PanelInputAudioGain.Size = new System.Drawing.Size(390, 107);
            this.PanelInputAudioGain.TabIndex = 40;
            // 
            // verticalPanelFiller5
            // 
            this.verticalPanelFiller5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.verticalPanelFiller5.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.verticalPanelFiller5.Location = new System.Drawing.Point(3, 116);
            this.verticalPanelFiller5.Name = "verticalPanelFiller5";
            this.verticalPanelFiller5.Size = new System.Drawing.Size(390, 1);
            this.verticalPanelFiller5.TabIndex = 14;
            this.verticalPanelFiller5.TabStop = false;
            // 
            // PanelInputAudioDelay
            // 
            this.PanelInputAudioDelay.BackColor = System.Drawing.Color.White;
            this.PanelInputAudioDelay.Location = new System.Drawing.Point(3, 123);
            this.PanelInputAudioDelay.Name = "PanelInputAudioDelay";
            this.PanelInputAudioDelay.Size = new System.Drawing.Size(390, 55);
            this.PanelInputAudioDelay.TabIndex = 50;
            // 
            // verticalPanelFiller4
            // 
            this.verticalPanelFiller4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.verticalPanelFiller4.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.verticalPanelFiller4.Location = new System.Drawing.Point(3, 184);
            this.verticalPanelFiller4.Name = "verticalPanelFiller4";
            this.verticalPanelFiller4.Size = new System.Drawing.Size(390, 1);
            this.verticalPanelFiller4.TabIndex = 8;
            this.verticalPanelFiller4.TabStop = false;
            // 
            // PanelInputCropping
            // 
            this.PanelInputCropping.BackColor = System.Drawing.Color.White;
            this.PanelInputCropping.Location = new System.Drawing.Point(3, 191);
            this.PanelInputCropping.Name = "PanelInputCropping";
            this.PanelInputCropping.Size = new System.Drawing.Size(390, 74);
            this.PanelInputCropping.TabIndex = 60;
            // 
            // verticalPanelFiller1
            // 
            this.verticalPanelFiller1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.verticalPanelFiller1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.verticalPanelFiller1.Location = new System.Drawing.Point(3, 271);
            this.verticalPanelFiller1.Name = "verticalPanelFiller1";
            this.verticalPanelFiller1.Size = new System.Drawing.Size(390, 1);
            this.verticalPanelFiller1.TabIndex = 1;
            this.verticalPanelFiller1.TabStop = false;
            // 
            // PanelInputVideoDeinterlace
            // 
            this.PanelInputVideoDeinterlace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PanelInputVideoDeinterlace.BackColor = System.Drawing.Color.White;
            this.PanelInputVideoDeinterlace.Location = new System.Drawing.Point(3, 278);
            this.PanelInputVideoDeinterlace.Name = "PanelInputVideoDeinterlace";
            this.PanelInputVideoDeinterlace.Size = new System.Drawing.Size(390, 93);
            this.PanelInputVideoDeinterlace.TabIndex = 70;
            // 
            // verticalPanelFiller2
            // 
            this.verticalPanelFiller2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.verticalPanelFiller2.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.verticalPanelFiller2.Location = new System.Drawing.Point(3, 377);
            this.verticalPanelFiller2.Name = "verticalPanelFiller2";
            this.verticalPanelFiller2.Size = new System.Drawing.Size(390, 1);
            this.verticalPanelFiller2.TabIndex = 3;
            this.verticalPanelFiller2.TabStop = false;
            // 
            // PanelInputVideoNoiseReduction
            // 
            this.PanelInputVideoNoiseReduction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PanelInputVideoNoiseReduction.BackColor = System.Drawing.Color.White;
            this.PanelInputVideoNoiseReduction.Location = new System.Drawing.Point(3, 384);
            this.PanelInputVideoNoiseReduction.Name = "PanelInputVideoNoiseReduction";
            this.PanelInputVideoNoiseReduction.Size = new System.Drawing.Size(390, 54);
            this.PanelInputVideoNoiseReduction.TabIndex = 80;
            // 
            // verticalPanelFiller6
            // 
            this.verticalPanelFiller6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.verticalPanelFiller6.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.verticalPanelFiller6.Location = new System.Drawing.Point(3, 444);
            this.verticalPanelFiller6.Name = "verticalPanelFiller6";
            this.verticalPanelFiller6.Size = new System.Drawing.Size(390, 1);
            this.verticalPanelFiller6.TabIndex = 15;
            this.verticalPanelFiller6.TabStop = false;
            // 
            // PanelInputVideoResize
            // 
            this.PanelInputVideoResize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PanelInputVideoResize.BackColor = System.Drawing.Color.White;
            this.PanelInputVideoResize.Location = new System.Drawing.Point(3, 451);
            this.PanelInputVideoResize.Name = "PanelInputVideoResize";
            this.PanelInputVideoResize.Size = new System.Drawing.Size(390, 121);
            this.PanelInputVideoResize.TabIndex = 90;
            // 
            // verticalPanelFiller9
            // 
            this.verticalPanelFiller9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.verticalPanelFiller9.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.verticalPanelFiller9.Location = new System.Drawing.Point(3, 578);
            this.verticalPanelFiller9.Name = "verticalPanelFiller9";
            this.verticalPanelFiller9.Size = new System.Drawing.Size(390, 1);
            this.verticalPanelFiller9.TabIndex = 24;
            this.verticalPanelFiller9.TabStop = false;
            // 
            // PanelInputBlackLevel
            // 
            this.PanelInputBlackLevel.BackColor = System.Drawing.Color.White;
            this.PanelInputBlackLevel.Location = new System.Drawing.Point(3, 585);
            this.PanelInputBlackLevel.Name = "PanelInputBlackLevel";
            this.PanelInputBlackLevel.Size = new System.Drawing.Size(390, 47);
            this.PanelInputBlackLevel.TabIndex = 100;
            // 
            // verticalPanelFiller8
            // 
            this.verticalPanelFiller8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.verticalPanelFiller8.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.verticalPanelFiller8.Location = new System.Drawing.Point(3, 638);
            this.verticalPanelFiller8.Name = "verticalPanelFiller8";
            this.verticalPanelFiller8.Size = new System.Drawing.Size(390, 1);
            this.verticalPanelFiller8.TabIndex = 17;
            this.verticalPanelFiller8.TabStop = false;
            // 
            // PanelInputVideoLogoOverlayPrefilter
            // 
            this.PanelInputVideoLogoOverlayPrefilter.BackColor = System.Drawing.Color.White;
            this.PanelInputVideoLogoOverlayPrefilter.Location = new System.Drawing.Point(3, 645);
            this.PanelInputVideoLogoOverlayPrefilter.Name = "PanelInputVideoLogoOverlayPrefilter";
            this.PanelInputVideoLogoOverlayPrefilter.Size = new System.Drawing.Size(380, 212);
            this.PanelInputVideoLogoOverlayPrefilter.TabIndex = 101;
            // 
            // verticalPanelFiller3
            // 
            this.verticalPanelFiller3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.verticalPanelFiller3.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.verticalPanelFiller3.Location = new System.Drawing.Point(3, 863);
            this.verticalPanelFiller3.Name = "verticalPanelFiller3";
            this.verticalPanelFiller3.Size = new System.Drawing.Size(390, 1);
            this.verticalPanelFiller3.TabIndex = 102;
            this.verticalPanelFiller3.TabStop = false;
            // 
            // sourceProperties
            // 
            this.sourceProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sourceProperties.Location = new System.Drawing.Point(0, 476);
            this.sourceProperties.Margin = new System.Windows.Forms.Padding(0);
            this.sourceProperties.Name = "sourceProperties";
            this.sourceProperties.Size = new System.Drawing.Size(463, 158);
            this.sourceProperties.TabIndex = 17;
            // 
            // timelineMain
            // 
            this.timelineMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timelineMain.BackColor = System.Drawing.SystemColors.InfoText;
            this.timelineMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("timelineMain.BackgroundImage")));
            this.timelineMain.ClipDuration = 0;
            this.timelineMain.ClipTitle = "";
            this.timelineMain.CurrentFrame = 0;
            this.timelineMain.Enabled = false;
            this.timelineMain.EndEnabled = false;
            this.timelineMain.EndFrame = 0;
            this.timelineMain.Location = new System.Drawing.Point(0, 408);
            this.timelineMain.MaxFrame = 0;
            this.timelineMain.Name = "timelineMain";
            this.timelineMain.Size = new System.Drawing.Size(466, 68);
            this.timelineMain.StartEnabled = false;
            this.timelineMain.StartFrame = 0;
            this.timelineMain.TabIndex = 16;
            this.timelineMain.ThumbEnabled = true;
            // 
            // panelPreviewContainer
            // 
            this.panelPreviewContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPreviewContainer.BackColor = System.Drawing.Color.Transparent;
            this.panelPreviewContainer.Location = new System.Drawing.Point(0, 0);
            this.panelPreviewContainer.Margin = new System.Windows.Forms.Padding(0);
            this.panelPreviewContainer.Name = "panelPreviewContainer";
            this.panelPreviewContainer.Size = new System.Drawing.Size(466, 408);
            this.panelPreviewContainer.TabIndex = 14;
            // 
            // inputPropertiesBox
            // 
            this.inputPropertiesBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.inputPropertiesBox.Controls.Add(this.propertiesTree);
            this.inputPropertiesBox.Location = new System.Drawing.Point(274, 642);
            this.inputPropertiesBox.Name = "inputPropertiesBox";
            this.inputPropertiesBox.Size = new System.Drawing.Size(322, 84);
            this.inputPropertiesBox.TabIndex = 11;
            this.inputPropertiesBox.TabStop = false;
            this.inputPropertiesBox.Text = "输入属性:";
            this.inputPropertiesBox.Visible = false;
            // 
            // propertiesTree
            // 
            this.propertiesTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.propertiesTree.Location = new System.Drawing.Point(6, -7);
            this.propertiesTree.Name = "propertiesTree";
            treeNode1.Name = "Node1";
            treeNode1.Text = "N/A";
            this.propertiesTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.propertiesTree.Size = new System.Drawing.Size(310, 85);
            this.propertiesTree.TabIndex = 110;
            // 
            // TabControl
            // 
            this.TabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabControl.Controls.Add(this.tabInput);
            this.TabControl.Controls.Add(this.tabOutput);
            this.TabControl.Controls.Add(this.tabMonitoring);
            this.TabControl.Controls.Add(this.tabXML);
            this.TabControl.Location = new System.Drawing.Point(0, 56);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(919, 669);
            this.TabControl.TabIndex = 0;
            this.TabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            this.TabControl.ClientSizeChanged += new System.EventHandler(this.TabControl_ClientSizeChanged);
            // 
            // toolStripButtonShutdown
            // 
            this.toolStripButtonShutdown.Image = global::lannera.Properties.Resources.shutdown;
            this.toolStripButtonShutdown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonShutdown.Name = "toolStripButtonShutdown";
            this.toolStripButtonShutdown.Size = new System.Drawing.Size(135, 22);
            this.toolStripButtonShutdown.Text = "任务完成后自动关机";
            this.toolStripButtonShutdown.Click += new System.EventHandler(this.toolbarShutdown_Click);
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(919, 750);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.TabControl);
            this.Controls.Add(this.Menubar);
            this.Controls.Add(this.settingsAdvisor1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.Menubar;
            this.MinimumSize = new System.Drawing.Size(800, 550);
            this.Name = "MainForm";
            this.SaveKey = "MainWindow";
            this.Text = "   ";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Menubar.ResumeLayout(false);
            this.Menubar.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.tabXML.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabMonitoring.ResumeLayout(false);
            this.tabInput.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.audioVideoBox.ResumeLayout(false);
            this.panelPrefilters.ResumeLayout(false);
            this.inputPropertiesBox.ResumeLayout(false);
            this.TabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Container for designer components that need disposal, such as the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.MenuStrip Menubar;
        private System.Windows.Forms.ToolStripMenuItem MenubarControl;
        private System.Windows.Forms.ToolStripMenuItem startToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MenubarView;
        private System.Windows.Forms.ToolStripMenuItem viewLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem inputSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outputSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previewToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton ToolStripOpenButton;
        private System.Windows.Forms.ToolStripButton ToolStripSaveButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton toolStripButton10;
        private System.Windows.Forms.ToolStripButton toolStripButton9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        /// <summary>
        /// Custom progress item whose SetProgressBar is used by OnEncoderStateChange, and whose
        /// width statusStrip1_Resize adjusts.
        /// </summary>
        private lannera.ProgressBarToolStripItem toolStripProgressBar;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar2;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem controlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolbarNew;
        private System.Windows.Forms.ToolStripButton toolbarOpen;
        private System.Windows.Forms.ToolStripButton toolbarSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuStartJob;
        private System.Windows.Forms.ToolStripMenuItem menuStopJob;
        private System.Windows.Forms.ToolStripMenuItem inputSettingsTabToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outputSettingsTabToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem monitorTabToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xmlTabToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolbarStartJob;
        private System.Windows.Forms.ToolStripButton toolbarStopJob;
        private System.Windows.Forms.ToolStripButton toolbarCancelJob;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripButton toolbarSettingsAdvisor;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel toolStripPercentage;
        private System.Windows.Forms.ToolStripMenuItem menuCancelJob;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Starts hidden at the top of the form. Its height drives the window and tab-control
        /// adjustments in OpenSettingsAdvisor and CloseSettingsAdvisor.
        /// </summary>
        private lannera.SettingsAdvisor settingsAdvisor1;
        private System.Windows.Forms.TabPage tabXML;
        private System.Windows.Forms.GroupBox groupBox4;
        /// <summary>
        /// Starts read-only. Ctrl+T makes it editable so that edits are loaded back into the job
        /// when the XML tab is left.
        /// </summary>
        private System.Windows.Forms.TextBox textXml;
        private System.Windows.Forms.TabPage tabMonitoring;
        private lannera.TabPreview monitoringControl;
        private System.Windows.Forms.TabPage tabOutput;
        private lannera.TabOutput outputTab;
        private System.Windows.Forms.TabPage tabInput;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox audioVideoBox;
        private System.Windows.Forms.FlowLayoutPanel panelPrefilters;
        private lannera.PanelInputAudioGainPrefilter PanelInputAudioGain;
        private lannera.VerticalPanelFiller verticalPanelFiller5;
        private lannera.PanelInputAudioDelayPrefilter PanelInputAudioDelay;
        private lannera.VerticalPanelFiller verticalPanelFiller4;
        private lannera.PanelInputCroppingPrefilter PanelInputCropping;
        private lannera.VerticalPanelFiller verticalPanelFiller1;
        private lannera.PanelInputDeinterlacePrefilter PanelInputVideoDeinterlace;
        private lannera.VerticalPanelFiller verticalPanelFiller2;
        private lannera.PanelInputVideoNoiseReduction PanelInputVideoNoiseReduction;
        private lannera.VerticalPanelFiller verticalPanelFiller6;
        private lannera.PanelInputVideoResizePrefilter PanelInputVideoResize;
        private lannera.VerticalPanelFiller verticalPanelFiller9;
        private lannera.PanelInputBlackLevelPrefilter PanelInputBlackLevel;
        private lannera.VerticalPanelFiller verticalPanelFiller8;
        private lannera.SourcePropertiesControl sourceProperties;
        /// <summary>
        /// Works in frames. MaxFrame and the markers are set from the encoder's framerate and
        /// duration, and its events drive OnTimelineChanged.
        /// </summary>
        private lannera.TimelineControl timelineMain;
        /// <summary>
        /// Home of the preview control while any tab other than monitoring is selected.
        /// </summary>
        private System.Windows.Forms.Panel panelPreviewContainer;
        private System.Windows.Forms.GroupBox inputPropertiesBox;
        private System.Windows.Forms.TreeView propertiesTree;
        /// <summary>
        /// Its tab order defines the indices 0 to 3 that TabControl_SelectedIndexChanged and the
        /// View menu handlers rely on.
        /// </summary>
        private System.Windows.Forms.TabControl TabControl;
        private lannera.PanelInputVideoLogoOverlayPrefilter PanelInputVideoLogoOverlayPrefilter;
        private lannera.VerticalPanelFiller verticalPanelFiller3;
        private System.Windows.Forms.ToolStripMenuItem menuItemDefaultSettings;
        /// <summary>
        /// The designer also stores this instance in the static InputSourceControl.InputSource.
        /// </summary>
        private lannera.InputSourceControl InputSource;
        private System.Windows.Forms.ToolStripMenuItem menuItemRecentFiles;
        private System.Windows.Forms.ToolStripMenuItem dummyentryToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem UserGuideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem productFeedbackToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        /// <summary>
        /// Its image reflects the mi_auto_shutdown flag and is swapped on each click.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolStripButtonShutdown;
    }

}
