/*
 * Main window of the encoder front end: it builds a borderless form with custom-shaped toolbar
 * labels and connects mouse, drag-and-drop, timeline and EncoderControl events to handlers that
 * update the selected job in JobFile.JobMan. When EncoderControl reports new input properties, the
 * duration, frame rate and video size go into the selected job's file input and cropping
 * prefilter, and then into the timeline, logo overlay and file property controls. Dropped files
 * are added one at a time through addAFile. A plain-text UI log is recreated at startup and
 * appended to later, and an upgrade check runs on its own thread.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Management;
using System.Media;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;

using JobFile;
using ZenroBex.Mixpanel;

#endregion Using directives

namespace lannera
{
    /// <summary>
    /// Form Producer shows the graphic UI. 
    /// It reads the job from JobMan, and send the job to EncoderControl. 
    /// Then EncoderControl passes the job to native code.
    /// </summary>
    public partial class NewMainForm : Form
    {
        public OpenFileDialog m_openFileDialog;
        public string m_fileName;
        private int maximizeCount;
        private int minimizeCount;
        private bool adDisplay;
        private bool mouseDown;
        /// <summary>
        /// Display value for the automatic choice; the other three strings below are literal option
        /// texts.
        /// </summary>
        const string Auto = "自动";
        const string None = "None";
        const string NA = "N/A";
        const string Custom = "Custom";
        private const string VERSION = "VERSION";
        private const string TYPE = "TYPE";
        private const string LANGUAGE = "LANGUAGE";
        private const string INSTALLERURL = "INSTALLERURL";
        private const string RELEASENOTEURL = "RELEASENOTEURL";

        /// <summary>
        /// Fixed download target for the upgrade installer in the user's temp folder, so each
        /// download overwrites the same file.
        /// </summary>
        private static readonly string upgradeInstallerFileName = Path.Combine(Path.GetTempPath(), "RealProducerHD_Upgrade_Setup.exe");
        /// <summary>
        /// Registry subkey paths, one for a version the user chose to skip and one for a "remind
        /// later" choice.
        /// </summary>
        private const string skipVerRegkey = @"Software\RealProducer HD\UpgradeSkipVersion";
        private const string laterRemindRegkey = @"Software\RealProducer HD\UpgradeLaterRemind";
        /// <summary>
        /// Two weeks expressed in seconds: 14 * 24 * 60 * 60 = 1,209,600.
        /// </summary>
        private const int twoWeeksTimeInSeconds = 14 * 24 * 60 * 60;

        private const int httpRequestTimeout = 2000;

        /// <summary>
        /// These values match the Win32 message and command codes of the same names, declared next
        /// to the user32 imports below.
        /// </summary>
        public const int WM_SYSCOMMAND = 274;
        public const int SC_MOVE = 61456;
        public const int HTCAPTION = 2;

        //metadata
        private List<MetadataItem> MetadataList = null;
        public string metadataTitle = "标题";
        public string metadataAuthor = "作者";
        public string metadataKeywords = "关键词";
        public string metadataCopyright = "版权";
        
        //selctedOutput stores current output selected by user.
        JobFile.Output selectedOutput;   
        /// <summary>
        /// Last output and input section kept as valid copies, separate from the output the user
        /// currently has selected.
        /// </summary>
        JobFile.Output lastValidOutput;
        JobFile.InputSection lastValidInputSection;

        /// <summary>
        /// Key names for input video properties: average bit rate, width and height.
        /// </summary>
        private const string InputVideoAvgBitRate = "InputVideoAvgBitRate";
        private const string InputVideoWidth = "InputVideoWidth";
        private const string InputVideoHeight = "InputVideoHeight";

        /// <summary>
        /// Starts as JOB_STATE_NONE until the encoder reports a state.
        /// </summary>
        EncoderControl.JobState EncoderState = EncoderControl.JobState.JOB_STATE_NONE;       

        /// <summary>
        /// Counter-style flags and booleans used to suppress re-entrant form updates while values
        /// are being set in code.
        /// </summary>
        int DisableCheckFormValues = 0;
        bool m_disableComboBoxOutputPresetSelectedChangeMsg = false;

        bool m_disableUpdateOutput = false;
        bool m_disableUpdateInput = false;

        /// <summary>
        /// Starts at zero, meaning no combined audio plus video bit rate limit has been computed
        /// yet.
        /// </summary>
        int maxCombinedAudioVideoBitrate = 0;

        //when set to a non-zero number, some events will be ignored.
        int DisableEvents = 0;
        /// <summary>
        /// Both advanced panels start closed, and both "apply to all" options start off.
        /// </summary>
        bool m_isAdvacnedOutputClosed = true;
        bool m_isAdvacnedInputClosed = true;
        bool m_isApplyToAllOutput = false;
        bool m_isApplyToAllInput = false;
        /// <summary>
        /// Starts true, so frame rate constraints take precedence over resolution unless changed.
        /// </summary>
        bool prioritizeFrameRateConstraintsOverResolution = true;

        // templates object
        List<JobFile.Audience> m_templateAudiences = null;

        /// <summary>
        /// Lists of RealMedia file extensions and default audience names; both stay null until
        /// filled elsewhere.
        /// </summary>
        List<string> m_realMediaExtsList = null;

        List<string> m_defaultAudienceList = null;

        /// <summary>
        /// Maximum key frame interval value, fixed at 5.
        /// </summary>
        int RMHDMaxkeyFrameInterval = 5;

        FolderBrowserDialog m_folderBrowserDialog;

        /// <summary>
        /// Currently selected rows in the input and output list views; null means no row is
        /// selected.
        /// </summary>
        ListViewItem currentListViewInputItem = null;
        ListViewItem currentListViewOutputItem = null;

        /// <summary>
        /// Encoding complexity choices from very low (fastest) to high (slow), four entries in
        /// order.
        /// </summary>
        private object[] EncodingComplexity ={ "非常低 (最快)", "低 (快)", "中等", "高 (慢)" };
        /// <summary>
        /// Colors for the custom toolbar and list views; each is built from a base color and then
        /// forced fully opaque with alpha 255.
        /// </summary>
        private Color enableColor = Color.FromArgb(255, Color.FromArgb(14412530));
        private Color disableColor = Color.FromArgb(255, Color.FromArgb(165, 184, 199));
        private Color highlightBackground = Color.FromArgb(255, Color.FromArgb(11, 153, 236));
        private Color whiteColor = Color.FromArgb(255, Color.FromArgb(219, 234, 242));
        private Color blackColor = Color.FromArgb(255, Color.FromArgb(82, 94, 103));
        private Color blueColor = Color.FromArgb(255, Color.FromArgb(2, 138, 217));
        /// <summary>
        /// Shared point, static so every instance of the form sees the same value.
        /// </summary>
        public static Point CPoint;
        /// <summary>
        /// Heights in pixels for the top panel when closed (174) and open (521); the "now" value
        /// starts equal to the open height.
        /// </summary>
        private int panelTopHeightClose = 174;
        private int panelTopHeightOpen = 521;
        private int panelTopHeightOpenNow = 521;

        /// <summary>
        /// Minimum width of 1280 pixels.
        /// </summary>
        private int minWidth = 1280;

        private DownloadScreen downloadScreen;
        private NewVersionInfo newVersionInfoDlg;
        private Thread downloadThread;

        /// <summary>
        /// Progress percentage, starting at 0.
        /// </summary>
        public int m_percent = 0;

        /// <summary>
        /// Stays false until the original layout rectangles below have been recorded.
        /// </summary>
        private bool isRecordOriginalLocation = false;

        /// <summary>
        /// Saved location and size of controls, so their layout can be restored after it changes.
        /// </summary>
        private LocationAndSize panelPreviewOriginal;
        private LocationAndSize timelineUserControlOriginal;
        private LocationAndSize filePropertiesUserControlOriginal;
        private LocationAndSize checkboxInputApplyToAllOriginal;
        private LocationAndSize groupBoxAudioVedioPrefilterOriginal;

        private int outputSectionSelectedValue;

        private System.Windows.Forms.Timer KillSplashTimer;

        /// <summary>
        /// Marked volatile so that reads and writes on different threads are not cached or
        /// reordered; -1 means no job is active.
        /// </summary>
        public volatile int currentJobIndex = -1;
        public volatile bool isEncoding = false;
        public volatile bool isStartScheduling = false;

        /// <summary>
        /// True while a group of dropped files is being added; the last file of a drop is added
        /// with this flag already false.
        /// </summary>
        public bool isInBatchAdd = false;

        public volatile bool isInSingleEncodingJob;
        public Process pController;
        public bool isFullCPU;
        /// <summary>
        /// Full path of the UI log file, set in the constructor before any call to writeLog.
        /// </summary>
        private string logFileName;
        private MsgReader m_pipeToCmd;

        /// <summary>
        /// Empty destination folder by default, and real-time preview disabled by default.
        /// </summary>
        public string destinationDir = "";
        public bool disableRealTimePreview = true;
        /// <summary>
        /// Upgrade type stays "Unknown" until set.
        /// </summary>
        private string upgradeType = "Unknown";

        /// <summary>
        /// Designer-managed controls; the toolbar "buttons" are Labels whose shapes are cut by
        /// regions in the constructor.
        /// </summary>
        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem defaultSettingsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem userGuilderToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private Panel panel1;
        private Panel panelTitle;
        private ToolStrip toolStripToolbar;
        private Label toolStripButtonInput;
        private Label toolStripButtonStart;
        private Label toolStripButtonStop;
        private Label spliter;
        private Panel panelInputTop;
        private Panel panelOutputTop;
        private Label labelInputSource;
        private PictureBox pictureBoxRemoveAllInputfile;
        private PictureBox pictureBoxRemoveInputfile;
        private PictureBox pictureBoxAddInputFile;
        private ListViewNF listViewInput;
        private ColumnHeader columnHeaderInput;
        private ColumnHeader columnHeader1;
        private ListViewEx listViewOutput;
        private ColumnHeader outputFile;
        private ColumnHeader columnHeaderState;
        private Label labelOutputSource;
        private PictureBox pictureBoxRemoveAllOutput;
        private PictureBox pictureBoxRemoveOutput;
        private PictureBox pictureBoxAddOutput;
        private ToolStripLabel productIcon;
        private Label miniWindow;
        private Label maxWindow;
        private Label closeWindow;
        private Panel panelAdvancedOutput;
        private PictureBox pictureBoxAdvancedOutputSwitcher;
        private Label labelAdvancedOutputSettings;
        private Panel panelAdvancedOutputDetails;
        private Label labelOutputPreset;
        private CheckBox checkBoxOutputApplyToAll;
        private Button buttonSaveOutputSettings;
        private ComboBox comboBoxOutputPreset;
        private GroupBox groupBoxVideo;
        private Label labelVideoEncoder;
        private ComboBox comboBoxVideoEncoder;
        private Label labelVideoAvgBitRate;
        private Label labelVideoBitRateUnit;
        private NumericUpDown numericUpDownVideoAvgBitRate;
        private GroupBox groupBoxFrameSize;
        private Label labelFrameRateUnit;
        private NumericUpDown numericUpDownVideoFrameRate;
        private Label labelVideoFrameRate;
        private Label labelEncodingComplexity;
        private CheckBox checkBoxFrameHQResize;
        private ComboBox comboBoxFrameRateMode;
        private Label labelFrameRateMode;
        private ComboBox comboBoxEncodingComplexity;
        private GroupBox groupBoxAdvancedVideoSettings;
        private CheckBox checkBoxVBR;
        private Label labelAdvancedVideoKbps;
        private NumericUpDown numericUpDownMaxBitrate;
        private Label label4;
        private NumericUpDown numericUpDownMaxVideoBuffer;
        private Label labelMaxVideoBuffer;
        private Label labelTargetQualityUnit;
        private NumericUpDown numericUpDownTargetQuality;
        private Label label5;
        private NumericUpDown numericUpDownMaxkeyFrameInterval;
        private Label labelMaxKeyFrameInterval;
        private GroupBox groupBoxAudio;
        private ComboBox comboBoxChannels;
        private Label labelChannels;
        private ComboBox comboBoxAudioEncoder;
        private Label labelAudioEncoder;
        private Label labelAudiokbps;
        private ComboBox comboBoxAudioAvgBitrate;
        private Label labelAudioAvgBitrate;
        private Label labelAudioHz;
        private ComboBox comboBoxSampleRate;
        private Label labelSampleRate;
        private Panel panelMetadata;
        private Label labelMetadata;
        private ComboBox comboBoxMetadata;
        private Button buttonAddMetadata;
        private FrameSizeControl frameSizeUserControl;
        private PictureBox pictureBoxChangeOutputFolder;
        private ToolTip toolTip;
        private Panel panelAdvancedInput;
        private Label labelAdvancedInputSettings;
        private PictureBox pictureBoxAdvancedInputSwitcher;
        private Panel panelAdvancedInputDetails;
        private Panel panelPreview;
        private TimelineUserControl timelineUserControl;
        private FilePropertiesUserControl filePropertiesUserControl;
        private GroupBox groupBoxAudioVedioPrefilter;
        private PanelInputAudioGainPrefilter panelInputAudioGainPrefilter;
        private VerticalPanelFiller verticalPanelFiller1;
        private PanelInputCroppingPrefilter panelInputCroppingPrefilter;
        private VerticalPanelFiller verticalPanelFiller2;
        private PanelInputAudioDelayPrefilter panelInputAudioDelayPrefilter;
        private VerticalPanelFiller verticalPanelFiller3;
        private VerticalPanelFiller verticalPanelFiller4;
        private PanelInputDeinterlacePrefilter panelInputDeinterlacePrefilter;
        private PanelInputVideoNoiseReduction panelInputVideoNoiseReduction;
        private VerticalPanelFiller verticalPanelFiller6;
        private PanelInputVideoResizePrefilter panelInputVideoResizePrefilter;
        private VerticalPanelFiller verticalPanelFiller5;
        private VerticalPanelFiller verticalPanelFiller7;
        private PanelInputBlackLevelPrefilter panelInputBlackLevelPrefilter;
        private PanelInputVideoLogoOverlayPrefilter panelInputVideoLogoOverlayPrefilter;
        private CheckBox checkBoxInputApplyToAll;
        private FlowLayoutPanel flowLayoutPanelPrefilters;
        private Label ErrMsg;
        private ToolStripMenuItem userFeedbackToolStripMenuItem;
        private Label testLabel;
        private PictureBox pictureBoxInputDown;
        private PictureBox pictureBoxInputLeft;
        private PictureBox pictureBoxInputRight;
        private PictureBox pictureBoxOutputLeft;
        private PictureBox pictureBoxOutputRight;
        private PictureBox pictureBoxInputSettingDown;
        private PictureBox pictureBoxOutputDown;
        private PictureBox pictureBoxOutputSettingsDown;
        private PictureBox pictureBoxInputAdvanceDown;
        private PictureBox pictureBoxOutputAdvanceDown;
        private TextBox textboxErrorMsg;
        private WebBrowser webBrowserAd;
        private PictureBox pictureBox1;
        private Panel panelRTPreviewTurnOff;
        private Panel panelPreviewPicture;
        private Label labelDisablePreview;
        private ToolStripMenuItem checkUpdateStripMenuItem;
        private PanelInputSubtitle panelInputSubtitle1;
        private VerticalPanelFiller verticalPanelFiller8;
        private CheckBox checkBoxTwopass;
        private Label labelMaxBitrate;
        private CheckBox checkBoxTargetQuality;
        private ComboBox comboBoxVideoAvgBitrate;
        private ComboBox comboBoxVideoMaxBitrate;

        /// <summary>
        /// Win32 imports for releasing mouse capture and sending a window message by handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

		/// <summary>
		/// Adds bit 0x20000 to the window style before the native window is created, keeping every
		/// other base parameter; the managed border style is set to None later in the constructor.
		/// </summary>
		protected override CreateParams CreateParams
        {
            // Read by WinForms when it creates the window handle, so a change here takes effect
            // only on handle creation.
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style = cp.Style | 0x20000; // <--- use 0x20000
                return cp;
            }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public NewMainForm()
        {
            // Stored before any other setup, so code that reaches the form through this shared
            // reference during construction finds it already set.
            newMainFormInstance = this;

            // The encoder singleton is created and its log event attached before the controls
            // exist, so the first encoder messages already have a handler.
            EncoderControl.CreateInstance();
            EncoderControl.EncoderEvent += new EncoderControl.EncoderEventHandler(this.Encoder_OnEncoderEvent);

            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            // These subscriptions use timelineUserControl, so they must follow
            // InitializeComponent, which assigns the designer controls.
            timelineUserControl.TimelineStartChanged += new TimelineUserControl.TimelineStartTimeChangedEvent(timelineUserControl_TimelineStartChanged);
            timelineUserControl.TimelineEndChanged += new TimelineUserControl.TimelineEndTimeChangedEvent(timelineUserControl_TimelineEndChanged);
            timelineUserControl.TimelineCurrentChanged += new TimelineUserControl.TimelineCurrentTimeChangedEvent(timelineUserControl_TimelineCurrentChanged);

            //set the max size
            MaximumSize = new Size(SystemInformation.WorkingArea.Width, SystemInformation.WorkingArea.Height);
            // Initial toolbar colors: Input and Stop use the enabled color and Start uses the
            // disabled color.
            toolStripButtonInput.ForeColor = enableColor;
            toolStripButtonStart.ForeColor = disableColor;
            toolStripButtonStop.ForeColor = enableColor;

            // The output list draws encoding progress in the highlight color.
            listViewOutput.ProgressColor = highlightBackground;
            labelDisablePreview.ForeColor = SystemColors.HighlightText;
            
            // The error text box is also stored under a second reference used for messages.
            textboxMessage = textboxErrorMsg;

            // The UI is synced to the current encoder state, then the preview cache is cleared and
            // the producer is reset to stopped, in this order.
            OnEncoderStateChange();
            EncoderControl.ResetProducerPreviewCache();

            EncoderControl.ResetProducerToStopped();


            // Input, encoder, crop and can-encode notifications are attached here; each handler
            // reads JobMan.jobMan.selectedJob, so a job must be selected before these events fire.
            EncoderControl.OnInputChanged += new EncoderControl.OnInputChangedHandler(EncoderControl_OnInputChanged);
            EncoderControl.EncoderChangeEvent += new EncoderControl.EncoderChangeEventHandler(EncoderControl_EncoderChangeEvent);
            EncoderControl.CropChangedEvent += new EncoderControl.CropChangedEventHandler(EncoderControl_CropChangedEvent);
            Validation.ValidationCanEncodeStateEvent += new Validation.ValidationCanEncodeStateHandler(Validation_ValidationCanEncodeStateEvent);

            // The form draws its own title area and window buttons because the border is removed.
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;

            // Region for the Input label: a 233 by 62 shape whose right edge narrows from x=218 to
            // a flat tip between y=28 and y=34, clipping both painting and mouse hits to that
            // outline.
            var graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
            graphicsPath.AddLines(new System.Drawing.Point[]{
                 new Point(0, 0), //左上
                 new Point(218, 0), //右上
                 new Point(233, 28), //右上
                 new Point(233, 34), //右下
                 new Point(218, 62), //右下
                 new Point(0, 62), //左下
            });
            graphicsPath.CloseFigure();
            this.toolStripButtonInput.Region = new System.Drawing.Region(graphicsPath);


            // Region for Start and Stop: a 232 by 62 rectangle with a V cut into the left edge,
            // reaching x=16 at mid-height y=31; one path builds a separate Region for each of the
            // two labels.
            var graphicsPath1 = new System.Drawing.Drawing2D.GraphicsPath();
            graphicsPath1.AddLines(new System.Drawing.Point[]{
                 new Point(0, 0), //左上
                 new Point(232, 0), //右上
                 new Point(232, 62), //右下
                 new Point(0, 62), //左下
                 new Point(16,31), //箭头
                 new Point(0, 2), //左上
            });
            graphicsPath1.CloseFigure();
            this.toolStripButtonStart.Region = new System.Drawing.Region(graphicsPath1);
            this.toolStripButtonStop.Region = new System.Drawing.Region(graphicsPath1);


            // Each custom window button and toolbar label gets enter, leave, down and up handlers,
            // since Labels and PictureBoxes have no built-in pressed or hover look.
            closeWindow.MouseLeave += closeWindow_MouseLeave;
            closeWindow.MouseEnter += closeWindow_MouseEnter;
            closeWindow.MouseDown += closeWindow_MouseDown;
            closeWindow.MouseUp += closeWindow_MouseUp;

            miniWindow.MouseLeave += miniWindow_MouseLeave;
            miniWindow.MouseEnter += miniWindow_MouseEnter;
            miniWindow.MouseDown += miniWindow_MouseDown;
            miniWindow.MouseUp += miniWindow_MouseUp;

            maxWindow.MouseLeave += maxWindow_MouseLeave;
            maxWindow.MouseEnter += maxWindow_MouseEnter;
            maxWindow.MouseDown += maxWindow_MouseDown;
            maxWindow.MouseUp += maxWindow_MouseUp;

            // The three toolbar labels also handle Paint, so they draw their own content inside
            // the clipped region.
            toolStripButtonInput.MouseLeave += toolStripButtonInput_MouseLeave;
            toolStripButtonInput.MouseEnter += toolStripButtonInput_MouseEnter;
            toolStripButtonInput.MouseClick += toolStripButtonInput_MouseClick;
            toolStripButtonInput.MouseDown += toolStripButtonInput_MouseDown;
            toolStripButtonInput.MouseUp += toolStripButtonInput_MouseUp;
            toolStripButtonInput.Paint += toolStripButtonInput_Paint;

            toolStripButtonStop.MouseLeave += toolbarStop_MouseLeave;
            toolStripButtonStop.MouseEnter += toolbarStop_MouseEnter;
            toolStripButtonStop.MouseClick += toolStripButtonStop_MouseClick;
            toolStripButtonStop.MouseDown += toolStripButtonStop_MouseDown;
            toolStripButtonStop.MouseUp += toolStripButtonStop_MouseUp;
            toolStripButtonStop.Paint += toolStripButtonStop_Paint;

            toolStripButtonStart.MouseLeave += toolbarStart_MouseLeave;
            toolStripButtonStart.MouseEnter += toolbarStart_MouseEnter;
            toolStripButtonStart.MouseClick += toolStripButtonStart_MouseClick;
            toolStripButtonStart.MouseDown += toolStripButtonStart_MouseDown;
            toolStripButtonStart.MouseUp += toolStripButtonStart_MouseUp;
            toolStripButtonStart.Paint += toolStripButtonStart_Paint;

            pictureBoxAddInputFile.MouseEnter += pictureBoxAddInputFile_MouseEnter;
            pictureBoxAddInputFile.MouseLeave += pictureBoxAddInputFile_MouseLeave;
            pictureBoxAddInputFile.MouseDown += pictureBoxAddInputFile_MouseDown;
            pictureBoxAddInputFile.MouseUp += pictureBoxAddInputFile_MouseUp;

            pictureBoxRemoveInputfile.MouseEnter += pictureBoxRemoveInputfile_MouseEnter;
            pictureBoxRemoveInputfile.MouseLeave += pictureBoxRemoveInputfile_MouseLeave;
            pictureBoxRemoveInputfile.MouseDown += pictureBoxRemoveInputfile_MouseDown;
            pictureBoxRemoveInputfile.MouseUp += pictureBoxRemoveInputfile_MouseUp;

            pictureBoxRemoveAllInputfile.MouseEnter += pictureBoxRemoveAllInputfile_MouseEnter;
            pictureBoxRemoveAllInputfile.MouseLeave += pictureBoxRemoveAllInputfile_MouseLeave;
            pictureBoxRemoveAllInputfile.MouseDown += pictureBoxRemoveAllInputfile_MouseDown;
            pictureBoxRemoveAllInputfile.MouseUp += pictureBoxRemoveAllInputfile_MouseUp;

            pictureBoxChangeOutputFolder.MouseEnter += pictureBoxChangeOutputFolder_MouseEnter;
            pictureBoxChangeOutputFolder.MouseLeave += pictureBoxChangeOutputFolder_MouseLeave;
            pictureBoxChangeOutputFolder.MouseDown += pictureBoxChangeOutputFolder_MouseDown;
            pictureBoxChangeOutputFolder.MouseUp += pictureBoxChangeOutputFolder_MouseUp;

            pictureBoxAddOutput.MouseEnter += pictureBoxAddOutput_MouseEnter;
            pictureBoxAddOutput.MouseLeave += pictureBoxAddOutput_MouseLeave;
            pictureBoxAddOutput.MouseDown += pictureBoxAddOutput_MouseDown;
            pictureBoxAddOutput.MouseUp += pictureBoxAddOutput_MouseUp;

            pictureBoxRemoveOutput.MouseEnter += pictureBoxRemoveOutput_MouseEnter;
            pictureBoxRemoveOutput.MouseLeave += pictureBoxRemoveOutput_MouseLeave;
            pictureBoxRemoveOutput.MouseDown += pictureBoxRemoveOutput_MouseDown;
            pictureBoxRemoveOutput.MouseUp += pictureBoxRemoveOutput_MouseUp;

            // Drag-and-drop onto the input list: DragEnter chooses the allowed effect and DragDrop
            // adds the files.
            listViewInput.DragDrop += listViewInput_DragDrop;
            listViewInput.DragEnter += listViewInput_DragEnter;

            // InitUI runs after all handlers are attached, so changes it makes to controls can
            // already raise them.
            InitUI();

            //Health

            Dictionary<string, string> registerMixpanelProperties = new Dictionary<string, string>();

            // Sends one "Launch" event to Mixpanel with an empty property set.
            Mixpanel.getInstance().track("Launch", registerMixpanelProperties);

            //remove the old UI log file and create a new log file

            logFileName = Application.StartupPath
                    + "\\UI_runtime.log";

            {
                // FileMode.Create truncates any earlier log from a previous run, so the log holds
                // only this session after the first line.
                FileStream fs = new FileStream(logFileName, System.IO.FileMode.Create);
                StreamWriter streamWriter = new StreamWriter(fs);

                streamWriter.WriteLine("Start Producer GUI");
                streamWriter.Close();
                fs.Close();
            }

            // Upgrade check on a new thread so startup does not wait for it; IsBackground is left
            // false, so the thread can keep the process alive until it ends.
            Thread t = new Thread(new ThreadStart(autoUpgradeEntry));
            t.Start();

        }

        /// <summary>
        /// Forwards every encoder event to AddLogMessage, turning the timestamp into a string.
        /// </summary>
        private void Encoder_OnEncoderEvent(EncoderEventArgs ev)
        {
            AddLogMessage(ev.Type, ev.TimeStamp.ToString(), ev.Message);
        }

        /// <summary>
        /// Acts only on one exact encoder message: it is replaced by a localized text and added to
        /// the selected job's error list, then DisplayError shows it. The type and date play no
        /// part in the result.
        /// </summary>
        private void AddLogMessage(EncoderEventArgs.EventTypeEnum type, string date, string message)
        {
            if (message.Equals("Failed to load QuickTime libraries.  QuickTime 5 or later is required."))
            {
                message = "QuickTime支持库加载失败, 需要安装QucicTime 5或以上版本来支持当前的任务.\r\n";

                // The comparison uses the localized text including its trailing line break, so a
                // repeat of the same failure returns here and is neither added nor shown twice.
                foreach (string error in JobFile.JobMan.jobMan.selectedJob.errorList)
                {
                    if (error == message)
                    {
                        return;
                    }
                }

                JobFile.JobMan.jobMan.selectedJob.errorList.Add(message);
                DisplayError();
            }
        }

        /// <summary>
        /// Opens the log in append mode for each line and closes it right away, so no handle stays
        /// open between calls; Append also creates the file if it is missing, and IO errors
        /// propagate to the caller.
        /// </summary>
        public void writeLog(string log)
        {
            FileStream fs = new FileStream(logFileName, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.Write);
            StreamWriter streamWriter = new StreamWriter(fs);

            streamWriter.WriteLine(log);
            streamWriter.Close();

            fs.Close();

        }

        /// <summary>
        /// Copy is allowed only while the encoder is not running; otherwise the cursor shows that
        /// dropping is refused.
        /// </summary>
        private void listViewInput_DragEnter(object sender, DragEventArgs e)
        {
            if (!EncoderControl.IsEncoderRunning())
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
 
        }

        /// <summary>
        /// The isEncoding flag is checked again at drop time, since the encoder may have started
        /// after DragEnter.
        /// </summary>
        public void listViewInput_DragDrop(object sender, DragEventArgs e)
        {
            if (isEncoding) return;
            try
            {
                // FileDrop data is an array of path strings; for a drop of other data the cast
                // yields null and nothing is added.
                Array array = (Array)e.Data.GetData(DataFormats.FileDrop);

                if (array != null)
                {
                    // The flag is true for all files but the last, e.g. for three files k=0 and
                    // k=1 run with true and k=2 with false; for one file it is false from the
                    // start.
                    isInBatchAdd = true;
                    for (int k = 0; k < array.Length; k++)
                    {
                        if (k == array.Length - 1)
                        {
                            isInBatchAdd = false;
                        }

                        // ToString on each element gives the dropped path passed to addAFile.
                        string source = array.GetValue(k).ToString();

                        addAFile(source);
                    }
                    isInBatchAdd = false;
                 }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Index of the output being encoded; -1 means none.
        /// </summary>
        public int m_encodingOutputIndex = -1;

        // Event when the cropping changes
        //   We only get them during Preview mode
        private void EncoderControl_CropChangedEvent(EncoderControl.CropChangedEventArgs ea)
        {
            // Get the current value
            JobFile.InputCroppingPrefilter pf = JobFile.JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter;

            // Ensure the EncoderControl data is up to date, which might not be true since
            //   the engine start may have been delayed (the delayed property invocation during
            //   preview may have occured after the CropChange event)
            EncoderControl.GetInputProperties();
            // Update the Left/Top/etc
            pf.Left = ea.Left;
            // All four edges come straight from the event and replace the job's values.
            pf.Top = ea.Top;
            pf.Right = ea.Right;
            pf.Bottom = ea.Bottom;
            // Update the UI with the new data
            this.panelInputCroppingPrefilter.SetPrefilter(pf);
        }

        // Event when the native code has determined all the allowabled parameters of the job
        private void EncoderControl_OnInputChanged()
        {
            // The input duration is in milliseconds, so each use here divides by 1000.0 to get
            // seconds.
            JobFile.FileInput fi = JobMan.jobMan.selectedJob.InputSection.GetFileInput();
            EncoderControl.InputProperties pb = EncoderControl.GetInputProperties();


           
                // A clip with no positive duration, such as a still or an unknown length, disables
                // the timeline.
                if (pb.Duration <= 0L)
                {
                    timelineUserControl.Enabled = false;
                }
                else
                {
                    timelineUserControl.Enabled = true;
                }

 
            if (fi != null)
            {
                // When no explicit end time is set, the end time follows the full clip, e.g. a
                // duration of 90500 gives 90.5 seconds; this runs before JobFileToTimeline so the
                // end frame uses it.
                if (!fi.EndTimeEnabled)
                {
                    fi.EndTime = pb.Duration / 1000.0;
                }
            }

            JobFile.InputCroppingPrefilter pf = JobFile.JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter;
            // Source size is stored only when both dimensions are known, and resolution
            // constraints are applied to the job from the same properties.
            if (pb.VideoWidth != 0 && pb.VideoHeight != 0)
            {
                JobMan.jobMan.selectedJob.ToInputResolutionConstraints(pb);
                pf.SourceWidth = pb.VideoWidth;
                pf.SourceHeight = pb.VideoHeight;
                panelInputVideoLogoOverlayPrefilter.SetInputResolution(pb.VideoWidth, pb.VideoHeight);
            }
            else
            {
                // With no known video size, the logo overlay is given 2000 for both width and
                // height.
                panelInputVideoLogoOverlayPrefilter.SetInputResolution(2000, 2000);
            }

            // Stays 0.0 when the duration is not positive, so the timeline never gets a negative
            // length.
            double clipDuration = 0.0;
            if (pb.Duration > 0L)
            {
                clipDuration = pb.Duration / 1000.0;
            }

            timelineUserControl.ClipDuration = clipDuration;

            // MaxFrame is the last zero-based frame index: 10000 ms at 25 fps gives 10000 * 25 /
            // 1000 = 250 frames, so 249.
            if (pb.Duration > 0L && pb.VideoFramerate > 0.0)
            {
                timelineUserControl.MaxFrame = (int)(pb.Duration * pb.VideoFramerate / 1000.0) - 1;
                timelineUserControl.VideoFramerate = pb.VideoFramerate;

            }
            else
            {
                // Without a duration or frame rate, frame counting is turned off with both values
                // at zero.
                timelineUserControl.MaxFrame = 0;
                timelineUserControl.VideoFramerate = 0.0;
            }

            // Times are pushed into the timeline first, then the file properties control gets the
            // same input properties.
            JobFileToTimeline();
            filePropertiesUserControl.OnInputChange(pb);
        }

        /// <summary>
        /// Each timeline handler calls OnTimelineChanged with three flag and value pairs (start,
        /// end, current) and sets only the pair that changed to true.
        /// </summary>
        private void timelineUserControl_TimelineCurrentChanged(int currentFrame)
        {
            OnTimelineChanged(
                false, 0,
                false, 0,
                true, currentFrame);
        }

        private void timelineUserControl_TimelineEndChanged(int endFrame)
        {
            OnTimelineChanged(false, 0, true, endFrame, false, 0);
        }
        private void timelineUserControl_TimelineStartChanged(int startFrame)
        {
            OnTimelineChanged(true, startFrame, false, 0, false, 0);
        }

        /// <summary>
        /// Turns the job's start and end times in seconds into frame numbers with the input frame
        /// rate, truncating toward zero, and resets the current frame to 0.
        /// </summary>
        public void JobFileToTimeline()
        {

            // The file input may be null, in which case all three frames are zero.
            JobFile.FileInput fi = JobFile.JobMan.jobMan.selectedJob.InputSection.GetFileInput();

            EncoderControl.InputProperties inputProperties = EncoderControl.GetInputProperties();
            // A zero frame rate, as for audio-only input, cannot be turned into frames, so all
            // positions are zeroed and nothing else is read.
            if (inputProperties.VideoFramerate == 0)
            {
                timelineUserControl.CurrentFrame = 0;
                timelineUserControl.StartFrame = 0;
                timelineUserControl.EndFrame = 0;

                return;
            }

            if (fi != null)
            {
                timelineUserControl.CurrentFrame = 0;
                // For example, StartTime 2.5 s at 29.97 fps gives 74.925, stored as frame 74;
                // EndFrame is assigned before StartFrame.
                timelineUserControl.EndFrame = (int)(fi.EndTime * inputProperties.VideoFramerate);
                timelineUserControl.StartFrame = (int)(fi.StartTime * inputProperties.VideoFramerate);
            }
            else
            {
                timelineUserControl.CurrentFrame = 0;
                timelineUserControl.EndFrame = 0;
                timelineUserControl.StartFrame = 0;

            }
        }

    }
}
