using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AxHelixProducerLib;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections;
using System.Security.Cryptography;
using JobFile;
using ZenroBex.Mixpanel;
using Microsoft.Win32;


namespace lannera
{
    public class EncoderControl : System.Windows.Forms.UserControl
    {    	
        /// <summary>
        /// HRESULT compared, after an unchecked cast to int, against Marshal.GetHRForException in
        /// StartEncoder and StartPreview. A StartJob or StartJobPreview failure carrying exactly
        /// this code is dropped without calling ShowActivexException; any other code is reported.
        /// </summary>
        const uint LIC_LIMIT = 2147745813;
        
        /// <summary>
        /// Designer container released in Dispose when disposing is true; Dispose skips it while it
        /// is null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Consumed by PostInit, which disposes it and clears the field on its first tick, so the
        /// timer fires only once.
        /// </summary>
        private Timer PostInitTimer;

        /// <summary>
        /// Releases designer components before the base UserControl disposal; when disposing is
        /// false only the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the black background, the default font and the 606x435 size. Reset calls this,
        /// so every Reset reapplies these values. The same 606x435 is the fallback size
        /// UnsafeRecreateProducer gives a first-time Producer control.
        /// </summary>
        private void InitializeComponent()
        {
        	this.SuspendLayout();
        	// 
        	// encoderControl1
        	// 
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        	this.BackColor = System.Drawing.Color.Black;
        	this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.Name = "EncoderControl";
        	this.Size = new System.Drawing.Size(606, 435);
        	this.ResumeLayout(false);
        }
    	/// <summary>
    	/// Its Tick handler, StatsChangetimer_Tick, raises EncodingStatsChange.
    	/// </summary>
    	private System.Windows.Forms.Timer StatsChangetimer;
    	
        // Events
        //-----------------------------------------------------
        public delegate void EncoderEventHandler(EncoderEventArgs ev);
        /// <summary>
        /// Backing multicast delegate for EncoderEvent. It is static, so all subscribers share it
        /// across instances, and PollQueue invokes it once per dequeued EncoderEventArgs.
        /// </summary>
        private static EncoderEventHandler EncoderEventHandlers;
        /// <summary>
        /// Custom accessors marked MethodImplOptions.Synchronized lock on the type for static
        /// members, so concurrent add and remove calls cannot lose a handler. The same pattern
        /// repeats for every event below.
        /// </summary>
        public static event EncoderEventHandler EncoderEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { EncoderEventHandlers += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { EncoderEventHandlers -= value; }
        }


        /// <summary>
        /// Raised with no arguments by OnEncoderStateChange, which PollQueue calls after a source
        /// change and when a batch run finishes.
        /// </summary>
        public delegate void EncoderChangeEventHandler();
        private static EncoderChangeEventHandler EncoderChangeHandlers;
        public static event EncoderChangeEventHandler EncoderChangeEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { EncoderChangeHandlers += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { EncoderChangeHandlers -= value; }
        }

        /// <summary>
        /// Raised from StatsChangetimer_Tick when at least one handler is attached.
        /// </summary>
        public delegate void EncodingStatsChangeHandler();
        private static EncodingStatsChangeHandler EncodingStatsChangeHandlers;
        public static event EncodingStatsChangeHandler EncodingStatsChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add 
            { 
                EncodingStatsChangeHandlers += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { EncodingStatsChangeHandlers -= value; }
         }

        // this event is called when a new source becomes active
        public delegate void OnInputChangedHandler();
        /// <summary>
        /// Invoked by SafeResetProducer after a job reset, and by PollQueue after a source change
        /// once the cached input resolution has been refreshed, so handlers already see the new
        /// GetCurrentInputResolution value.
        /// </summary>
        private static OnInputChangedHandler OnInputChangedHandlers;
        public static event OnInputChangedHandler OnInputChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { OnInputChangedHandlers += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { OnInputChangedHandlers -= value; }
        }

        // this event is called when the crop points of the video overlay are changed
        public struct CropChangedEventArgs
        {
            /// <summary>
            /// Filled field by field from the SDK crop settings in
            /// Producer_OnPrefilterVideoCropChanged, and delivered to CropChangedEvent handlers on
            /// the next PollQueue tick.
            /// </summary>
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
        public delegate void CropChangedEventHandler(CropChangedEventArgs ea);
        /// <summary>
        /// Only the most recent crop change per poll tick reaches these handlers, because the SDK
        /// callback overwrites QueueCropChangedEventArgs each time.
        /// </summary>
        private static CropChangedEventHandler CropChangedHandlers;
        public static event CropChangedEventHandler CropChangedEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { CropChangedHandlers += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { CropChangedHandlers -= value; }
        }


        /// <summary>
        /// Drives PollQueue every 200 ms on the UI thread once Reset has created it.
        /// </summary>
        public System.Windows.Forms.Timer QueuePollTimer;
        /// <summary>
        /// Set by Producer_OnSourceChanged and cleared by the next PollQueue tick, which then
        /// finishes any deferred preview or encoder start.
        /// </summary>
        private bool QueueOnSourceChange = false;

        /// <summary>
        /// Summary state computed by GetEncoderState. Its checks run in a fixed priority, so a job
        /// that is both initializing and running reports JOB_STATE_INIT.
        /// </summary>
        public enum JobState
        {
            /// <summary>
            /// Returned when a job is loaded but the SDK reports neither running nor ready; also
            /// the initial value of PreviousState.
            /// </summary>
            JOB_STATE_INVALID = 0,
            JOB_STATE_NONE = 1,
            JOB_STATE_INIT = 2,
            JOB_STATE_READY = 3,
            JOB_STATE_RUNNING = 4,
        }

        // Data
        //-----------------------------------------------------
        static AxHelixProducer Producer;

        // SDK validation doesn't need to be done more than once, so store validation results in here
        private static Dictionary<string, bool> ValidationCache = new Dictionary<string, bool>();
        /// <summary>
        /// Loaded lazily from the persistent list named ValidateAudienceCache and used only when
        /// Program.DebugDialogs is set. It holds MD5 hashes of kind, SDK version and contents for
        /// templates that passed, and is shared by audience and server validation.
        /// </summary>
        private static List<string> _PersistentValidationCache = null;

        /// <summary>
        /// Filled by Producer_OnSettingsAdvisorMessages and emptied in one block by PollQueue,
        /// which passes the block to Validation.HandleAsyncSettingsAdvisorMessage.
        /// </summary>
        public Queue<ValidationError> AsyncSettingsAdvisorQueue = new Queue<ValidationError>();
        /// <summary>
        /// One settings-advisor message converted to the program's severity scale, with the SDK's
        /// quoted buffer placeholder replaced by the job file name in both title and message.
        /// </summary>
        public struct ValidationError
        {
            public SettingsAdvisorItem.SeverityEnum Severity;
            public int MessageID;
            public string Title;
            public string Message;
            
            /// <summary>
            /// Example: with filename C:\jobs\a.xml, the text Cannot read "buffer" becomes Cannot
            /// read "C:\jobs\a.xml". Only the exact spellings Buffer and buffer inside double
            /// quotes are matched, so an unquoted or all-caps form is left as is.
            /// </summary>
            static string ReplaceBufferWithFilename(string text, string filename)
            {
            	// Escape the magic string Buffer/buffer with filename
            	// because on Localized machine, the buffer may be displayed as localized string
            	// and SDK won't replace it, instead it'll add prefix directory
            	const string BUFFER_DEFAULT_NAME_UPPER = "\"Buffer\"";
            	const string BUFFER_DEFAULT_NAME_LOWER = "\"buffer\"";
            	filename = string.Format("\"{0}\"", filename);
            	text = text.Replace(BUFFER_DEFAULT_NAME_UPPER, filename);
            	text = text.Replace(BUFFER_DEFAULT_NAME_LOWER, filename);
            	return text;
            }

            /// <summary>
            /// Maps message.Level case-insensitively. The levels error, warn, alert and info map to
            /// their severity; any other level, including an empty one, is treated as ERROR.
            /// </summary>
            public ValidationError(string JobFilename, HelixProducerLib.SettingsAdvisorMessage message)
            {
                switch (message.Level.ToLower())
                {
                    case "error":
                        Severity = SettingsAdvisorItem.SeverityEnum.ERROR;
                        break;

                    case "warn":
                        Severity = SettingsAdvisorItem.SeverityEnum.WARNING;
                        break;

                    case "alert":
                        Severity = SettingsAdvisorItem.SeverityEnum.ALERT;
                        break;

                    case "info":
                        Severity = SettingsAdvisorItem.SeverityEnum.INFO;
                        break;

                    default:
                        Severity = SettingsAdvisorItem.SeverityEnum.ERROR;
                        break;
                }
                MessageID = message.MessageID;
                Title    = ReplaceBufferWithFilename(message.Title, JobFilename);
                Message  = ReplaceBufferWithFilename(message.Message, JobFilename);
            }
        };

        

        // SDK queues these errors until we ask about them, so store them here
        static List<string> pendingActivexErrors = new List<string>();
        /// <summary>
        /// Last job XML handed to the SDK for preview; ResetProducerToStopped is the only code that
        /// writes it.
        /// </summary>
        static string LastPreviewJobFile = "";

        //-----------------------------------------------------


        public static EncoderControl Instance = null;

        /// <summary>
        /// Assigns Instance before calling Reset; constructing another EncoderControl replaces the
        /// static Instance.
        /// </summary>
        public EncoderControl()
        {
            Instance = this;
            Reset();
        }

        /// <summary>
        /// Rebuilds the control. It reruns designer setup and recreates the Producer control,
        /// keeping a previous control's layout and display flags. It preloads audience and
        /// destination templates and prints how long that took. Outside Visual Studio it reads the
        /// machine ID and license to update the SKU, and loads the codec table. It then ensures the
        /// poll timer exists, resets the pass counters and publishes the SDK version string.
        /// </summary>
        public void Reset()
        {
            InitializeComponent();
            SafeRecreateProducer();
            
            DateTime t3 = DateTime.Now;
            TabOutputAudienceTemplates.PreloadAudienceTemplates();
            TabOutputDestinationTemplates.PreloadDestinationTemplates();
            DateTime t4 = DateTime.Now;
            System.Console.WriteLine("PRELOAD+VALIDATE TEMPLATES TOOK: {0}", t4 - t3);

            // The license and codec steps are skipped inside Visual Studio, where
            // UnsafeRecreateProducer also creates no Producer control.
            if (!Program.RunningInsideVisualStudio())
            {

                string machineid = "";
                try
                {
                    // A failure reading MachineID is ignored, and the empty ID is passed on to
                    // UpdateSKUBasedOnLicense.
                    machineid = Producer.MachineID;
                }
                catch (System.Exception ex)
                {
                }

                // Clears pending SDK error messages, so a LicenseXML failure is reported only with
                // the messages produced from here on.
                ResetErrorState();
                try
                {
                    SKU.UpdateSKUBasedOnLicense(machineid, Producer.LicenseXML);
                }
                catch (System.Exception ex)
                {
                    ShowActivexException("Producer.LicenseXML", ex);
                }

                CodecTable.LoadCodecTable();
            }
            
            // Only the first Reset starts polling; later calls keep the existing timer and its
            // single PollQueue subscription.
            if (QueuePollTimer == null)
            {
                QueuePollTimer = new Timer();
                QueuePollTimer.Interval = 200;
                QueuePollTimer.Tick += PollQueue;
                QueuePollTimer.Start();
            }

            // Back to single-pass progress mapping before any job starts.
            ResetPasses();
            ResetErrorState();
			try
			{
                // Stored on Program for other code. A failure goes through ShowActivexException
                // with any ERROR messages queued since the preceding ResetErrorState.
                Program.SDKVersionString = Producer.VersionString;
			}
			catch (System.Exception ex)
			{
                ShowActivexException("VersionString", ex);
			}
        }

        

        /// <summary>
        /// Logs the tick, then raises EncodingStatsChange when anyone is subscribed.
        /// </summary>
        private void StatsChangetimer_Tick(object sender, EventArgs e)
        {
            Log.LogTimerCall("StatsChangetimer_Tick");
            if (EncodingStatsChangeHandlers != null)
            {
                EncodingStatsChangeHandlers();
            }
        }

        /// <summary>
        /// Creates the singleton once and lays it out at the origin with size 345x320, anchored on
        /// all four sides. Later calls return without touching the existing instance.
        /// </summary>
        public static void CreateInstance()
        {
            if (Instance != null)
            {
                return;
            }
            Instance = new EncoderControl();
            Instance.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right;
            Instance.BackColor = System.Drawing.Color.Black;
            Instance.Location = new System.Drawing.Point(0, 0);
            Instance.Margin = new System.Windows.Forms.Padding(0);
            Instance.Name = "encoderControl1";
            Instance.Size = new System.Drawing.Size(345, 320);
            Instance.TabIndex = 0;
        }

        /// <summary>
        /// Wraps UnsafeRecreateProducer. Any exception is shown and preferences are not applied.
        /// Only after a successful recreate does PreferencesFile.ApplySettingsToProducer push the
        /// preferences into the new control.
        /// </summary>
        public void SafeRecreateProducer()
        {
            try
            {
                UnsafeRecreateProducer();
            }
            catch (Exception ex)
            {
                ShowActivexException("Producer SDK initialization", ex);
                return;
            }
            PreferencesFile.ApplySettingsToProducer();
        }

        /// <summary>
        /// Asks the SDK to drop its current job without recreating the control, reapplies
        /// preferences, then raises OnInputChanged. A failing ResetJob is shown and skips both
        /// later steps. ResetProducerToStopped calls this when a loaded job becomes empty.
        /// </summary>
        public void SafeResetProducer()
        {
            try
            {
                Producer.ResetJob();
            }
            catch (Exception ex)
            {
                ShowActivexException("Producer SDK reset", ex);
                return;
            }
            PreferencesFile.ApplySettingsToProducer();
            if (OnInputChangedHandlers!=null)
            {
            	OnInputChangedHandlers();
            }
        }

        /// <summary>
        /// Replaces the static Producer with a fresh ActiveX control. When one already exists, its
        /// size, location, parent and six Show* flags are captured before disposal and restored on
        /// the new control. Otherwise the control is 606x435 at the origin, parented to this
        /// EncoderControl, showing the output and prefiltered panes but not the input panes.
        /// Exceptions propagate; SafeRecreateProducer is the wrapper that reports them.
        /// </summary>
        public void UnsafeRecreateProducer()
        {
            // Inside Visual Studio no control is created, so Producer keeps its previous value,
            // which is null on a first run.
            if (Program.RunningInsideVisualStudio())
            {
                return;
            }

            Size producerSize = new Size(606, 435);
            Point producerLocation = new Point(0, 0);
            Control producerParent = this;

            bool showInputAudio = false;
            bool showInputVideo = false;
            bool showOutputAudio = true;
            bool showOutputVideo = true;
            bool showPrefilteredAudio = true;
            bool showPrefilteredVideo = true;

            // Zeroed for every new control.
            LastKnownCurrentInputTime = 0;

            if (Producer != null)
            {
                producerSize = Producer.Size;
                producerLocation = Producer.Location;
                producerParent = Producer.Parent;

                showInputAudio = Producer.ShowInputAudio;
                showInputVideo = Producer.ShowInputVideo;
                showOutputAudio = Producer.ShowOutputAudio;
                showOutputVideo = Producer.ShowOutputVideo;
                showPrefilteredAudio = Producer.ShowPrefilteredAudio;
                showPrefilteredVideo = Producer.ShowPrefilteredVideo;

                // The old control is disposed before the new one is built.
                Producer.Dispose();
            }

            Producer = null;

            Producer = new AxHelixProducer();
            // Property setup and event wiring happen between BeginInit and EndInit. The control
            // stays hidden until all the settings below are applied.
            Producer.BeginInit();
            Producer.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right;
            Producer.Enabled = true;
            Producer.Location = producerLocation;
            Producer.Margin = new Padding(0, 0, 0, 0);
            Producer.Name = "Producer";
            Producer.Size = producerSize;
            Producer.TabIndex = 0;
            Producer.Visible = false;

            // Every SDK callback is routed to a handler in this class. These handlers mostly queue
            // events or set flags that PollQueue acts on later.
            Producer.OnJobStarted += new EventHandler(Encoder_OnJobStarted);
            Producer.OnLogMessage += new AxHelixProducerLib._IProducerCtrlEvents_OnLogMessageEventHandler(Encoder_OnLogMessage);
            Producer.OnEvent += new AxHelixProducerLib._IProducerCtrlEvents_OnEventEventHandler(Encoder_OnEvent);
            Producer.OnProgress += new AxHelixProducerLib._IProducerCtrlEvents_OnProgressEventHandler(Encoder_OnProgress);
            Producer.OnJobDone += new EventHandler(Encoder_OnJobDone);
            Producer.OnSourceChanged += new AxHelixProducerLib._IProducerCtrlEvents_OnSourceChangedEventHandler(Producer_OnSourceChanged);
            Producer.OnPrefilterVideoCropChanged += new AxHelixProducerLib._IProducerCtrlEvents_OnPrefilterVideoCropChangedEventHandler(Producer_OnPrefilterVideoCropChanged);
            Producer.OnSettingsAdvisorMessages += new AxHelixProducerLib._IProducerCtrlEvents_OnSettingsAdvisorMessagesEventHandler(Producer_OnSettingsAdvisorMessages);

            // Added to the remembered parent, which is this EncoderControl on first creation,
            // before EndInit completes initialization.
            producerParent.Controls.Add(Producer);
            Producer.EndInit();


            // The display flags are restored after EndInit. Input monitoring is then disabled,
            // StatisticsUpdateInterval is set to 3 and SDK log events are turned on before the
            // control is shown.
            Producer.ShowInputAudio = showInputAudio;
            Producer.ShowInputVideo = showInputVideo;
            Producer.ShowOutputAudio = showOutputAudio;
            Producer.ShowOutputVideo = showOutputVideo;
            Producer.ShowPrefilteredAudio = showPrefilteredAudio;
            Producer.ShowPrefilteredVideo = showPrefilteredVideo;
            Producer.EnableInputAudio = false;
            Producer.EnableInputVideo = false;
            Producer.StatisticsUpdateInterval = 3;
            Producer.DoLogEvents = true;
            Producer.PrefilteredVideoScaleMode = HelixProducerLib.eVideoScaleMode.hxVideoScaleModeStretchToFit;
            Producer.Visible = true;
        }

        /// <summary>
        /// Converts each SDK message to a ValidationError and queues it for PollQueue. The selected
        /// job's CurrentFile is used for the buffer placeholder, and repeated messages from several
        /// input sections are queued as they arrive.
        /// </summary>
        void Producer_OnSettingsAdvisorMessages(object sender, _IProducerCtrlEvents_OnSettingsAdvisorMessagesEvent e)
        {
            Log.LogEvent("Producer_OnSettingsAdvisorMessages");

            // Producer calls this 'once for every source' i.e. once for each input "section" used.
            // So for example if on live producer we both encode output from an autofeed file and also
            // from a CX capture, we get these once for each, ie. messages relevant to the input processing
            // will get called twice.
            //
            // On the other hand VOD producer calls this once for only the file specified by input so all
            // is consistent in that environment

            string src = JobFile.JobMan.jobMan.selectedJob.CurrentFile;
            System.Console.WriteLine("OnSettingsAdvisorMessages count= {0}", e.@return.Message.Length);
            foreach (HelixProducerLib.SettingsAdvisorMessage message in e.@return.Message)
            {
                AsyncSettingsAdvisorQueue.Enqueue(new ValidationError(src, message));
            }
        }

        /// <summary>
        /// Copies the new crop edges into CropChangedEventArgs and flags them for PollQueue. If
        /// several changes arrive between ticks, handlers only see the last one.
        /// </summary>
        void Producer_OnPrefilterVideoCropChanged(object sender, _IProducerCtrlEvents_OnPrefilterVideoCropChangedEvent e)
        {
            Log.LogEvent("Producer_OnPrefilterVideoCropChanged");
            System.Console.WriteLine("OnPrefilterVideoCropChanged {0}, {1}, {2}, {3}", e.cropSettings.CropLeft, e.cropSettings.CropTop, e.cropSettings.CropRight, e.cropSettings.CropBottom);
            CropChangedEventArgs ea = new CropChangedEventArgs();
            ea.Left = e.cropSettings.CropLeft;
            ea.Top = e.cropSettings.CropTop;
            ea.Right = e.cropSettings.CropRight;
            ea.Bottom = e.cropSettings.CropBottom;
            QueueOnPrefilterVideoCropChanged = true;
            QueueCropChangedEventArgs = ea;
        }

        /// <summary>
        /// Pending-crop flag and payload; set by the SDK callback and cleared by PollQueue after it
        /// raises CropChangedEvent.
        /// </summary>
        bool QueueOnPrefilterVideoCropChanged = false;
        CropChangedEventArgs QueueCropChangedEventArgs;

        /// <summary>
        /// Only sets QueueOnSourceChange. Readiness checks, resolution caching and deferred starts
        /// all happen in PollQueue.
        /// </summary>
        void Producer_OnSourceChanged(object sender, _IProducerCtrlEvents_OnSourceChangedEvent e)
        {
            Log.LogEvent("Producer_OnSourceChanged");
            QueueOnSourceChange = true;
        }

        /// <summary>
        /// Reads LicenseXML from the SDK on the first call and caches it;
        /// Program.LicenseXMLPropertyRepro forces a fresh read every time. An empty license string
        /// counts as corrupted. Requires a live Producer control.
        /// </summary>
        public static bool LicenseIsCorrupted()
        {
            if (!CachedLicenseXMLLoaded || Program.LicenseXMLPropertyRepro)
            {
                CachedLicenseXML = Producer.LicenseXML;
                CachedLicenseXMLLoaded = true;
            }
            return (CachedLicenseXML == "");
        }


        /// <summary>
        /// Passes the seek time straight to the SDK; no range check is done here.
        /// </summary>
        public static void SetCurrentInputTime(double time)
        {
            Producer.CurrentInputTime = time;
        }

        /// <summary>
        /// Cache pair for LicenseIsCorrupted; the Loaded flag separates "not read yet" from a
        /// cached value.
        /// </summary>
        static bool CachedLicenseXMLLoaded = false;
        static string CachedLicenseXML = null;

        /// <summary>
        /// Shared UTF-8 encoder that HashString uses to turn text into bytes before hashing.
        /// </summary>
        static UTF8Encoding _encoding = new UTF8Encoding();

        /// <summary>
        /// Returns the MD5 of the UTF-8 bytes of s as 32 lowercase hex characters. Each byte is
        /// split into its high and low nibble; nibbles 0-9 become the digits 0-9 and 10-15 become
        /// a-f. Example: byte 0xAB gives nibbles 10 and 11, written as ab.
        /// </summary>
        static string HashString(string s)
        {
            int a, b;
            MD5 md5= MD5.Create();
            string result = "";
            foreach (byte hash_byte in md5.ComputeHash(_encoding.GetBytes(s)))
            {
                a = hash_byte >> 4;
                b = hash_byte & 15;
                if (a <= 9)
                    result += (char)(48 + a);
                else
                    result += (char)(97 + a - 10);
                if (b <= 9)
                    result += (char)(48 + b);
                else
                    result += (char)(97 + b - 10);
            }
            return result;
        }

        /// <summary>
        /// Validates an audience template through the SDK once per distinct content string.
        /// Results, pass or fail, are kept in ValidationCache keyed by the full contents. In
        /// DebugDialogs mode a pass is also remembered across runs as a hash that includes the SDK
        /// version, so a different VersionString forces revalidation. A NullReferenceException or
        /// COMException from the SDK counts as a failure.
        /// </summary>
        public static bool _ValidateAudienceTemplate(string audienceFileContents, string audienceFilename)
        {
            // The in-memory cache is shared with _ValidateServerTemplate and keyed only by
            // contents, so identical text validated as either kind returns the first stored
            // result.
            if (ValidationCache.ContainsKey(audienceFileContents))
            {
                return (ValidationCache[audienceFileContents]);
            }

            bool validOK = false;
            string hash_string = null;
            // The persistent hash lookup runs before the SDK call and returns true on a hit
            // without filling ValidationCache.
            if (Program.DebugDialogs)
            {
                if (_PersistentValidationCache==null)
                    _PersistentValidationCache = Persistent.LoadList("ValidateAudienceCache");
                // The hashed text has the form audience:::VersionString:::contents; the audience
                // prefix keeps audience and server hashes apart in the one shared list.
                hash_string = HashString("audience:::"+Producer.VersionString+":::"+audienceFileContents);
                if (_PersistentValidationCache.Contains(hash_string))
                    return true;
            }

            // Clears pending SDK error text. This method reports failures only to the console,
            // never through ShowActivexException.
            ResetErrorState();
            DateTime time1 = System.DateTime.Now;
            try
            {
                HelixProducerLib.ValidationReturn validat_ret = Producer.ValidateAudience(audienceFileContents, false);
                // Valid == 0 means the template failed; every returned message title is then
                // printed.
                if (validat_ret.Valid == 0)
                {
                    Console.WriteLine("Destination template {0} fails validation (Valid= {1}, Errorcount={2})", audienceFilename, validat_ret.Valid, validat_ret.Message.Length);
                    foreach (HelixProducerLib.SettingsAdvisorMessage message in validat_ret.Message)
                    {
                    	Console.WriteLine(message.Title);
                    }
                }
                else
                {
                    Console.WriteLine("Destination template {0} validates ok", audienceFilename);
                }
                 
                validOK = !(validat_ret.Valid == 0);
            }
            catch (NullReferenceException ex)
            {
                Console.WriteLine("Validate exception: {0}", ex);
            }
            catch (COMException)
            {
            }
            DateTime time2 = System.DateTime.Now;
            // Cached even when false, so a template that failed or threw once is not revalidated
            // during this run.
            ValidationCache[audienceFileContents] = validOK;
            if (Program.DebugDialogs)
            {
            	if (validOK)
	            {
            		// Only passing hashes are persisted, and the whole list is saved after each
            		// addition.
            		_PersistentValidationCache.Add(hash_string);
            		Persistent.SaveList("ValidateAudienceCache", _PersistentValidationCache);
                }
            }

            return validOK;
        }
        
        /// <summary>
        /// Reads the file, discarding the relative name it returns, and validates its contents; the
        /// file name appears only in console messages.
        /// </summary>
        public static bool ValidateAudienceTemplateFile(string audienceFilename)
        {
            string audienceFileRelativeName;
            string audienceFileContents = Utils.ReadFile(audienceFilename, out audienceFileRelativeName);
            
            return _ValidateAudienceTemplate(audienceFileContents, audienceFilename);
        }


        /// <summary>
        /// Same flow as _ValidateAudienceTemplate, but calls ValidateServer and uses a server hash
        /// prefix. In DebugDialogs mode each failure message is also shown in a message box. Its
        /// persistent hashes go into the same ValidateAudienceCache list.
        /// </summary>
        public static bool _ValidateServerTemplate(string serverFileContents, string serverFilename)
        {
            if (ValidationCache.ContainsKey(serverFileContents))
            {
	            return (ValidationCache[serverFileContents]);
            }

            bool validOK = false;
            string hash_string=null;
            if (Program.DebugDialogs)
            {
                if (_PersistentValidationCache==null)
                    _PersistentValidationCache = Persistent.LoadList("ValidateAudienceCache");
                hash_string = HashString("server:::"+Producer.VersionString+":::"+serverFileContents);
                if (_PersistentValidationCache.Contains(hash_string))
                    return true;
            }
            
            ResetErrorState();
            DateTime time1 = System.DateTime.Now;
            try
            {
                HelixProducerLib.ValidationReturn validat_ret = Producer.ValidateServer(serverFileContents, false);
                if (validat_ret.Valid == 0)
                {
                    Console.WriteLine("Server template {0} fails validation (Valid= {1}, Errorcount={2})", serverFilename, validat_ret.Valid, validat_ret.Message.Length);
                    foreach (HelixProducerLib.SettingsAdvisorMessage message in validat_ret.Message)
                    {
                    	if (Program.DebugDialogs)
                    	{
                    		System.Windows.Forms.MessageBox.Show(message.Message, "ValidateServerTemplate error: "+serverFilename);
                    	}
                    	Console.WriteLine(message.Title);
                    }
                }
                else
                {
                    Console.WriteLine("Server template {0} validates ok", serverFilename);
                }
                 
                validOK = !(validat_ret.Valid == 0);
            }
            catch (NullReferenceException ex)
            {
                Console.WriteLine("Validate exception: {0}", ex);
            }
            catch (COMException)
            {
            }
            DateTime time2 = System.DateTime.Now;
            ValidationCache[serverFileContents] = validOK;
            if (Program.DebugDialogs)
            {
            	if (validOK)
	            {
            		_PersistentValidationCache.Add(hash_string);
            		Persistent.SaveList("ValidateAudienceCache", _PersistentValidationCache);
                }
            }

            return validOK;
        }
        
        /// <summary>
        /// Reads the server template file and validates its contents through
        /// _ValidateServerTemplate.
        /// </summary>
        public static bool ValidateServerTemplateFile(string serverFilename)
        {
            string serverFileRelativeName;
            string serverFileContents = Utils.ReadFile(serverFilename, out serverFileRelativeName);
            
            return _ValidateServerTemplate(serverFileContents, serverFilename);
        }

        /// <summary>
        /// Device name caches filled from the SDK. The Update* methods always refill them; the Get*
        /// methods fill them only while they are null.
        /// </summary>
        static List<string> VideoDeviceslist = null;
        static List<string> AudioDeviceslist = null;
        public static JobState PreviousState = JobState.JOB_STATE_INVALID;

        /// <summary>
        /// True once a job has been handed to the SDK through SetJobFilename, SetJobContents or a
        /// preview load. ResetProducerToStopped sets it false for a job with no ready input. The
        /// prefilter Apply* methods do nothing while it is false.
        /// </summary>
        static bool JobInitialized = false;
        /// <summary>
        /// True from the moment a job is assigned until the SDK reports ready, either at once or on
        /// the next source change handled in PollQueue. While set, GetEncoderState reports
        /// JOB_STATE_INIT.
        /// </summary>
        static bool SourceInitializing = false;
        /// <summary>
        /// Set by Stop and Cancel; cleared by ResetProducerToStopped only once the encoder is no
        /// longer running. While set, GetEncoderState reports RUNNING and further Stop or Cancel
        /// calls are ignored.
        /// </summary>
        static bool EncoderStopping = false;
        /// <summary>
        /// Set when a start found the SDK not yet ready. PollQueue starts the encoder on a later
        /// source change at which IsReady holds. An input error clears it.
        /// </summary>
        static bool EncoderStarting = false;
        /// <summary>
        /// Set when a preview job was loaded before the SDK was ready. PollQueue starts the preview
        /// on the next source change. An input error clears it.
        /// </summary>
        static bool PreviewStarting = false;

        /// <summary>
        /// ETA state kept by UpdateEstimatedTimeLeft. Available says whether an estimate applies to
        /// the current input. Calculated says whether a first estimate exists. EncodingDoneETA is
        /// the smoothed number of seconds remaining, set to -1 by StartEncoder.
        /// </summary>
        public static bool EncodingDoneETAAVailable = false;
        public static bool EncodingDoneETACalculated = false;
        public static double EncodingDoneETA = 0;
        /// <summary>
        /// Percent complete across all passes, after the two-pass remapping in Encoder_OnProgress.
        /// </summary>
        public static int PercentProgress = 0;
        /// <summary>
        /// Seconds elapsed; written both by the SDK progress callback and by
        /// UpdateEstimatedTimeLeft from StartJobTime.
        /// </summary>
        public static double TimeProgressed = 0;
        /// <summary>
        /// Switched to 2 when the SDK reports two-pass analysis; ResetPasses restores both counters
        /// to 1.
        /// </summary>
        public static int NumberOfPasses = 1;
        public static int CurrentPass = 1;

        /// <summary>
        /// Output and audience names that Start pushes to the SDK before encoding; null means the
        /// SDK's current choice is left unchanged.
        /// </summary>
        static string PreviewedOutputName = null;
        static string PreviewedAudienceName = null;

        /// <summary>
        /// Reentrancy guard. PollQueue returns at once while it is set and sets it itself for the
        /// length of a tick. UpgradeJobFile sets it around its round trip through the SDK.
        /// </summary>
        public static bool DisableEncoderQueueProcessing = false;
        /// <summary>
        /// While true, Encoder_OnEvent drops SDK events; ResetProducerToStopped sets it around
        /// loading a preview job.
        /// </summary>
        public static bool IgnoreProducerEvents = false;

        /// <summary>
        /// Last known input frame size; 0x0 until the first source change refreshes it through
        /// UpdateCurrentInputResolution.
        /// </summary>
        static Size cachedCurrentInputResolution = new Size(0, 0);
        /// <summary>
        /// Set by StartEncoder; UpdateEstimatedTimeLeft measures elapsed time from it.
        /// </summary>
        static DateTime StartJobTime;
        /// <summary>
        /// Recorded by Stop when a stop is requested.
        /// </summary>
        static DateTime StopJobTime;
        /// <summary>
        /// Zeroed whenever the Producer control is recreated.
        /// </summary>
        static double LastKnownCurrentInputTime = 0;


        /// <summary>
        /// Whether the last preview attempt had no ready input. Because it starts as true, a first
        /// empty job does not trigger SafeResetProducer; only a change from loaded to empty does.
        /// </summary>
        static bool LastPreviewStateEmpty = true;
        /// <summary>
        /// Last SDK_PREVIEW serialization seen by ResetProducerToStopped; an identical string makes
        /// that method return early. ResetProducerPreviewCache clears it to force a reload.
        /// </summary>
        static string LastPreviewXmlJobfile = "";
        /// <summary>
        /// Updates TimeProgressed from StartJobTime. For file input, or capture input with a
        /// duration, it also keeps a smoothed ETA. Nothing is estimated during the first 5 seconds
        /// or while progress is 0%.
        /// </summary>
        public static void UpdateEstimatedTimeLeft()
        {
            TimeSpan so_far = System.DateTime.Now - StartJobTime;
            TimeProgressed = so_far.TotalMilliseconds / 1000.0;
            // Any input other than a file leaves EncodingDoneETAAVailable false, unless it is
            // capture input with a duration enabled.
            if (JobFile.JobMan.jobMan.selectedJob.InputSection.CurrentInputType != JobFile.InputSection.InputTypeEnum.FileInput)
            {
                // capture or live input, estimate only works on fixed input
                var getIt = false;
                if (JobFile.JobMan.jobMan.selectedJob.InputSection.CurrentInputType ==
                    JobFile.InputSection.InputTypeEnum.CaptureInput)
                {
                    var capInput = (JobFile.CaptureInput) JobFile.JobMan.jobMan.selectedJob.InputSection.CurrentInput;
                    if (capInput.DurationEnabled)
                    {
                        getIt = true;
                    }
                }

                if (!getIt)
                {
                    EncodingDoneETAAVailable = false;
                    return;
                }
            }


            EncodingDoneETAAVailable = true;
            // Too early for a meaningful estimate; the ETA stays unchanged.
            if (TimeProgressed < 5)
                return;

            // we want to compute and "smooth" our estimate over time otherwise
            // early estimates are bound to be highly suspect.
            var percentCompleted = PercentProgress;

            if (percentCompleted == 0)
                return;

            // Linear extrapolation. Example: 30 s elapsed at 20% gives a total of 30*100/20 = 150
            // s and a remaining time of 150*80/100 = 120 s.
            double encodingTotalTime  = TimeProgressed * 100 / percentCompleted;
            double entryCompleted = encodingTotalTime * (100 - percentCompleted) / 100; 

            if (Program.DebugDialogs)
            {
                Console.WriteLine("so far {0}, pc {1}, todo {2}, total {3}, pass {4}/{5}", TimeProgressed, PercentProgress, entryCompleted, encodingTotalTime, CurrentPass, NumberOfPasses);
            }

            // The first estimate is used as is. Each later one counts the old ETA down by the real
            // time since the previous update, then blends in 2% of the new estimate. Example: old
            // ETA 120 s, 3 s later, new estimate 110 s gives 117*0.98 + 110*0.02 = 116.86.
            if (!EncodingDoneETACalculated)
            {
            	EncodingDoneETACalculated = true;
            	EncodingDoneETA = entryCompleted;
                lastUpdate = DateTime.Now;
            }
            else
            {
                var timeSinceLastUpdate = (DateTime.Now - lastUpdate).TotalMilliseconds / 1000.0;
                lastUpdate = DateTime.Now;
                Console.WriteLine("timeSinceLastUpdate {0}", timeSinceLastUpdate);
                EncodingDoneETA -= timeSinceLastUpdate;

                const double slope = 0.98;
                EncodingDoneETA = (EncodingDoneETA * slope) + (entryCompleted * (1.0 - slope));
            }
        }

        /// <summary>
        /// Time of the previous ETA update, used to count the ETA down between calls.
        /// </summary>
        static DateTime lastUpdate;

        /// <summary>
        /// Queues an INFO event, which reaches EncoderEvent subscribers on the next PollQueue tick.
        /// </summary>
        private void Encoder_OnJobStarted(object sender, System.EventArgs e)
        {
            Log.LogEvent("Encoder_OnJobStarted");
    		Enqueue(new EncoderEventArgs(EncoderEventArgs.EventTypeEnum.INFO, System.DateTime.Now, "Encoding started"));
        }

        /// <summary>
        /// Marks the selected job SUCCEED before queueing the stop event; PollQueue's batch loop
        /// skips jobs with that status.
        /// </summary>
        private void Encoder_OnJobDone(object sender, System.EventArgs e)
        {
        	Log.LogEvent("Encoder_OnJobDone");
        	JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.SUCCEED;
    		Enqueue(new EncoderEventArgs(EncoderEventArgs.EventTypeEnum.INFO, System.DateTime.Now, "Encoding stopped"));
        }

        /// <summary>
        /// Translates SDK job events into EncoderEventArgs. Analysis start switches to two-pass
        /// counting and analysis finish moves to pass 2, which Encoder_OnProgress uses to remap
        /// progress. Progress-style events are only written to the console. An input error also
        /// clears the starting and initializing flags. Events left with an empty message are not
        /// queued.
        /// </summary>
        private void Encoder_OnEvent(object sender, AxHelixProducerLib._IProducerCtrlEvents_OnEventEvent e)
        {
            Log.LogEvent("Encoder_OnEvent");
         
            // Dropped entirely, pass changes included, while ResetProducerToStopped is loading a
            // preview job.
            if (IgnoreProducerEvents)
            {
                return;
            }
            
            string message="";
            EncoderEventArgs.EventTypeEnum event_type=EncoderEventArgs.EventTypeEnum.INFO;
            switch (e.eEventType)
            {
                case HelixProducerLib.eProducerCrtlEventType.hxEventAnalysisStarted:
                    NumberOfPasses = 2;
                    CurrentPass = 1;
                    event_type = EncoderEventArgs.EventTypeEnum.INFO;
                    message = "Two pass analysis started";
                    break;
                case HelixProducerLib.eProducerCrtlEventType.hxEventAnalysisFinished:
                    CurrentPass = 2;
                    event_type = EncoderEventArgs.EventTypeEnum.INFO;
                    message = "Two pass analysis finished";
                    break;
                case HelixProducerLib.eProducerCrtlEventType.hxEventEncodeStarted:
                    event_type = EncoderEventArgs.EventTypeEnum.INFO;
                    message = "Two pass encoding using analysis started";
                    break;
                case HelixProducerLib.eProducerCrtlEventType.hxEventEncodeFinished:
                    event_type = EncoderEventArgs.EventTypeEnum.INFO;
                    message = "Two pass encoding using analysis finished";
                    break;
                case HelixProducerLib.eProducerCrtlEventType.hxEventDestinationStarted:
                    event_type = EncoderEventArgs.EventTypeEnum.INFO;
                    message = "Destination started";
                    break;
                case HelixProducerLib.eProducerCrtlEventType.hxEventDestinationListening:
                	event_type = EncoderEventArgs.EventTypeEnum.INFO;
                    message = "Destination listening";
                    break;
                case HelixProducerLib.eProducerCrtlEventType.hxEventDestinationBroadcasting:
                	event_type = EncoderEventArgs.EventTypeEnum.INFO;
                    message = "Destination broadcasting";
                    break;
                case HelixProducerLib.eProducerCrtlEventType.hxEventDestinationReconnecting:
                	event_type = EncoderEventArgs.EventTypeEnum.INFO;
                    message = "Destination reconnecting";
                    break;
                case HelixProducerLib.eProducerCrtlEventType.hxEventDestinationFinished:
                	event_type = EncoderEventArgs.EventTypeEnum.INFO;
                    message = "Destination finished";
                    break;
                case HelixProducerLib.eProducerCrtlEventType.hxEventDestinationError:
                	event_type = EncoderEventArgs.EventTypeEnum.ERROR;
                    message = "Destination error";
                    break;
                case HelixProducerLib.eProducerCrtlEventType.hxEventAnalysisProgress:
                    Console.WriteLine("hxEventAnalysisProgress");
                    break;
                case HelixProducerLib.eProducerCrtlEventType.hxEventDestinationCanceled:
                    Console.WriteLine("hxEventDestinationCanceled");
                    break;
                case HelixProducerLib.eProducerCrtlEventType.hxEventDestinationMergeProgress:
                    Console.WriteLine("hxEventDestinationMergeProgress");
                    break;
                case HelixProducerLib.eProducerCrtlEventType.hxEventEncodeProgress:
                    Console.WriteLine("hxEventEncodeProgress");
                    break;
                case HelixProducerLib.eProducerCrtlEventType.hxEventInputFinished:
                    Console.WriteLine("hxEventInputFinished");
                    break;
                // Clearing these flags keeps PollQueue from later starting a preview or an encode
                // for the input that failed, and stops GetEncoderState from reporting INIT or
                // RUNNING because of them.
                case HelixProducerLib.eProducerCrtlEventType.hxEventInputError:
                    message = "Input error";
                    event_type = EncoderEventArgs.EventTypeEnum.ERROR;
                    EncoderStarting = false;
                    PreviewStarting = false;
                    SourceInitializing = false;
                    break;
            }
            if (message == "")
                return;
            Enqueue(new EncoderEventArgs(event_type, System.DateTime.Now, message));
        }
        
        
        /// <summary>
        /// Stores the raw SDK progress and elapsed seconds, then folds two passes into one 0-100
        /// scale: pass 1 covers 0-25 and pass 2 covers 25-100. Example: 50% in pass 1 gives 12; 50%
        /// in pass 2 gives 25 + 150/4 = 62 with integer division.
        /// </summary>
        private void Encoder_OnProgress(object sender, AxHelixProducerLib._IProducerCtrlEvents_OnProgressEvent e)
        {
        	Log.LogEvent("Encoder_OnProgress");
            PercentProgress = e.lPercentProgress;
            TimeProgressed = e.lfTimeInSeconds;

            if (NumberOfPasses == 2)
            {
                if (CurrentPass == 1)
                {
                    PercentProgress /= 4;
                }
                else if (CurrentPass == 2)
                {
                    PercentProgress = 25 + (PercentProgress * 3) / 4;
                }
            }
        }

        /// <summary>
        /// Single-pass defaults, restored before every start, stop and cancel.
        /// </summary>
        public static void ResetPasses()
        {
            NumberOfPasses = 1;
            CurrentPass = 1;
        }

        /// <summary>
        /// Returns the oldest queued event, or null when the queue is empty, because Queue.Dequeue
        /// throws InvalidOperationException in that case.
        /// </summary>
        public EncoderEventArgs Deque()
        {
            try
            {
                return EventQueue.Dequeue();
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Every event goes onto EventQueue. ERROR events are also recorded in
        /// pendingActivexErrors, so the next ShowActivexException call can attach their text.
        /// </summary>
        public void Enqueue(EncoderEventArgs ev)
        {
            if (ev.Type == EncoderEventArgs.EventTypeEnum.ERROR && pendingActivexErrors != null)
            {
            	Console.WriteLine("MSG "+ev.Message);
                pendingActivexErrors.Add(ev.Message); 
            }

            EventQueue.Enqueue(ev);
        }

        /// <summary>
        /// Maps the SDK log category to an event type (verbose, info and unknown all become INFO)
        /// and queues the message with the SDK's own timestamp.
        /// </summary>
        private void Encoder_OnLogMessage(object sender, AxHelixProducerLib._IProducerCtrlEvents_OnLogMessageEvent e)
        {
            Log.LogEvent("Encoder_OnLogMessage");
            EncoderEventArgs.EventTypeEnum messageType;
            switch (e.eLogCategory)
            {
                case HelixProducerLib.eLogCategory.hxLogCategoryVerbose:
                    messageType = EncoderEventArgs.EventTypeEnum.INFO;
                    break;
                case HelixProducerLib.eLogCategory.hxLogCategoryError:
                    messageType = EncoderEventArgs.EventTypeEnum.ERROR;
                    break;
                case HelixProducerLib.eLogCategory.hxLogCategoryInfo:
                    messageType = EncoderEventArgs.EventTypeEnum.INFO;
                    break;
                case HelixProducerLib.eLogCategory.hxLogCategoryWarning:
                    messageType = EncoderEventArgs.EventTypeEnum.WARNING;
                    break;
                default:
                    messageType = EncoderEventArgs.EventTypeEnum.INFO;
                    break;
            }
            String message = e.bstrMessageString;
            Enqueue(new EncoderEventArgs(messageType, e.timeStamp, message));
        }

        /// <summary>
        /// Timer callback for one-time setup after the control exists: it disposes its own timer,
        /// then turns on SDK log events and reports any failure.
        /// </summary>
        public void PostInit(object sender, System.EventArgs eArgs)
        {
            Log.LogTimerCall("PostInit");
            
            PostInitTimer.Dispose();
            PostInitTimer = null;

            ResetErrorState();
            try
            {
                Producer.DoLogEvents = true;
            }
            catch (System.Exception ex)
            {
                ShowActivexException("DoLogEvents", ex);
            }

        }

        /// <summary>
        /// Folds the static flags and SDK status into one JobState, checked in this order: no job,
        /// initializing, running (including starting and stopping), ready, otherwise invalid. The
        /// last two checks call into the SDK, and each of them resets the pending error text.
        /// </summary>
        public static JobState GetEncoderState()
        {
            if (!JobInitialized)
            {
                return JobState.JOB_STATE_NONE;
            }
            if (SourceInitializing)
            {
                return JobState.JOB_STATE_INIT;
            }
            if (IsEncoderRunning() || EncoderStarting || EncoderStopping)
            {
                return JobState.JOB_STATE_RUNNING;
            }
            if (IsEncoderReady())
            {
                return JobState.JOB_STATE_READY;
            }
            return JobState.JOB_STATE_INVALID;
        }


        /// <summary>
        /// Any SDK failure is shown and reported as not running.
        /// </summary>
        public static bool IsEncoderRunning()
        {
            ResetErrorState();
            try
            {
                return Producer.IsRunning;
            }
            catch (System.Exception ex)
            {
                ShowActivexException("IsRunning", ex);
                return false;
            }
        }

        /// <summary>
        /// Any SDK failure is shown and reported as not ready.
        /// </summary>
        public static bool IsEncoderReady()
        {
            ResetErrorState();
            try
            {
                return Producer.IsReady;
            }
            catch (System.Exception ex)
            {
                ShowActivexException("IsReady", ex);
                return false;
            }
        }

        /// <summary>
        /// Makes the directory of the selected job's file the process working directory, against
        /// which relative paths then resolve. Any exception from the directory lookup or change is
        /// ignored.
        /// </summary>
        public static void SetupWorkingDirectory()
        {
            try
            {
                // Changing the base dir from under the SDK can crash it...
                // as of SDK 11.2 probably not longer an issue...
                System.IO.Directory.SetCurrentDirectory(Utils.SafeGetDirectoryName(JobFile.JobMan.jobMan.selectedJob.CurrentFile));
            }
            catch (System.Exception ex)
            {
            }

        }

        /// <summary>
        /// Forces the next ResetProducerToStopped to reload the preview job, even if its
        /// serialization is unchanged.
        /// </summary>
        public static void ResetProducerPreviewCache()
        {
            LastPreviewXmlJobfile = "";
        }

        /// <summary>
        /// Loads the selected job into the SDK as a preview whenever it is not encoding. It clears
        /// progress and the initializing and stopping flags, then returns early if the SDK_PREVIEW
        /// serialization matches the last one. Otherwise it rebuilds the job from that XML with the
        /// live crop values copied in. Then it either resets the SDK, when the input is not ready,
        /// or loads the XML and starts or defers the preview.
        /// </summary>
        public static void ResetProducerToStopped()
        {
            // While encoding nothing changes, EncoderStopping included, so a pending Stop stays in
            // effect until a later call finds the encoder stopped.
            if (IsEncoderRunning())
            {
                return;
            }

            DateTime encdate1 = System.DateTime.Now;

            DateTime encdate2 = System.DateTime.Now;
            DateTime encdateJUST = System.DateTime.Now;

            PercentProgress = 0;
            SourceInitializing = false;
            EncoderStopping = false;

            
            DateTime encdate4 = System.DateTime.Now;

            string pendingXmlJobString = JobFile.JobMan.jobMan.selectedJob.Serialize(JobFile.Top.SerializeFormat.SDK_PREVIEW);

            // Compared before any SDK work, so an unchanged job is never reloaded.
            if (pendingXmlJobString == LastPreviewXmlJobfile)
            {
                // return immediately instead of resetting!
                return;
            }
            
            // Updated before deserializing, so XML that fails to deserialize is not retried until
            // the job text changes or ResetProducerPreviewCache clears the cache.
            LastPreviewXmlJobfile = pendingXmlJobString;

            JobFile.Top job = new Top();
            string errorMsg = job.DeserializeFromString(pendingXmlJobString);
            if (errorMsg != "")
                    return;
            // The crop rectangle, resolution flags and source size are copied from the live job
            // onto the deserialized copy, so the preview XML carries the current values.
            job.CurrentFile = JobFile.JobMan.jobMan.selectedJob.CurrentFile;
            job.InputSection.InputCroppingPrefilter.Left = JobFile.JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.Left;
            job.InputSection.InputCroppingPrefilter.Top = JobFile.JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.Top;
            job.InputSection.InputCroppingPrefilter.Width = JobFile.JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.Width;
            job.InputSection.InputCroppingPrefilter.Height = JobFile.JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.Height;
            job.InputSection.InputCroppingPrefilter.InputResolutionLoadedFromFile = JobFile.JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.InputResolutionLoadedFromFile;
            job.InputSection.InputCroppingPrefilter.InputResolutionKnown = JobFile.JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.InputResolutionKnown;
            job.InputSection.InputCroppingPrefilter.Right = JobFile.JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.Right;
            job.InputSection.InputCroppingPrefilter.Bottom = JobFile.JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.Bottom;
            job.InputSection.InputCroppingPrefilter.SourceWidth = JobFile.JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.SourceWidth;
            job.InputSection.InputCroppingPrefilter.SourceHeight = JobFile.JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.SourceHeight;

            // Producer events are ignored from here to the end of the method, covering the SDK
            // reset or job load below.
            IgnoreProducerEvents = true;
            pendingXmlJobString = job.Serialize(JobFile.Top.SerializeFormat.SDK_PREVIEW);
            bool emptyJobFile = false;
            // A job whose input is not ready to encode is treated as empty, and the job is marked
            // as not initialized.
            if (!job.InputSection.ReadyToEncode())
            {
                emptyJobFile = true;
                JobInitialized = false;
                SourceInitializing = false;
            }
            if (emptyJobFile)
            {
                // The SDK is reset only on the transition from a loaded job to an empty one;
                // consecutive empty jobs do nothing.
                if (LastPreviewStateEmpty != emptyJobFile)
                {
                    DateTime encdate31 = System.DateTime.Now;
                    // SafeResetProducer is an instance method, so this static path goes through
                    // Instance, which must already exist.
                    EncoderControl.Instance.SafeResetProducer();
                    DateTime encdate32 = System.DateTime.Now;
                }
            }
            else
            {
                // The working directory is switched before the job XML is handed to the SDK.
                SetupWorkingDirectory();
                try
                {
                    DateTime encdate3 = System.DateTime.Now;
                    // SourceInitializing is raised before the assignment, so GetEncoderState
                    // reports INIT while the SDK loads the source. JobInitialized is set only if
                    // the assignment does not throw.
                    LastPreviewJobFile = pendingXmlJobString;
                    SourceInitializing = true;
                    Producer.JobXMLString = pendingXmlJobString;
                    JobInitialized = true;
                    DateTime encdate31 = System.DateTime.Now;
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    ShowActivexException("Producer.JobXMLString", ex);
                    SourceInitializing = false;
                }

                // A ready SDK clears SourceInitializing here instead of waiting for PollQueue.
                if (Producer.IsReady)
                {
                    SourceInitializing = false;
                    StartPreview();
                }
                else
                {
                    PreviewStarting = true; // wait for ready event, start preview then
                }
            }


            // Remembered for the loaded-to-empty transition check on the next call.
            LastPreviewStateEmpty = emptyJobFile;

            IgnoreProducerEvents = false;

            DateTime encdate6 = System.DateTime.Now;
        }


        /// <summary>
        /// Pending debounce timer for DelayedResetProducerToStopped; null when no reset is pending.
        /// </summary>
        static Timer DelayedResetTimer = null;

        /// <summary>
        /// Tick handler: disposes the timer first so it fires only once, then runs the reset.
        /// </summary>
        public static void DelayedResetProc(object sender, EventArgs args)
        {
            DelayedResetTimer.Dispose();
            DelayedResetTimer = null;
            Log.LogTimerCall("DelayedResetProc");
            EncoderControl.ResetProducerToStopped();
        }

        /// <summary>
        /// Debounces resets. Each call discards any pending timer and starts a new 100 ms one, so a
        /// burst of calls produces a single ResetProducerToStopped 100 ms after the last call.
        /// </summary>
        public static void DelayedResetProducerToStopped()
        {
            if (DelayedResetTimer != null)
            {
                DelayedResetTimer.Dispose();
                DelayedResetTimer = null;
            }
            DelayedResetTimer = new Timer();
            DelayedResetTimer.Tick += DelayedResetProc;
            DelayedResetTimer.Interval = 100*1;
            DelayedResetTimer.Start();
        }

        /// <summary>
        /// Formats a duration given in milliseconds as [d:][h:]mm:ss. Sub-second remainders are
        /// truncated, 0 gives 0:00 and negative values give NA. Leading zero days, then leading
        /// zero hours, are stripped. Example: 3,725,000 ms gives 0:1:02:05, shown as 1:02:05;
        /// 125,000 ms gives 0:0:02:05, shown as 02:05.
        /// </summary>
        private string DurationToSourceProperties(double _duration)
        {
			_duration = _duration / 1000;
			int days; int hours; int minutes; int seconds;
			int duration = (int) _duration;
			if (duration < 0 )
				return "NA";
			if (duration == 0)
				return "0:00";
			
			seconds = duration % 60;
			duration = duration / 60;
			minutes = duration % 60;
			duration = duration / 60;
			hours = duration % 24;
			duration = duration / 24;
			days = duration;
			string sourceDuration = String.Format("{0}:{1}:{2:d2}:{3:d2}", days, hours, minutes, seconds);
			
			if (sourceDuration.StartsWith("0:"))
				sourceDuration = sourceDuration.Substring(2);
			if (sourceDuration.StartsWith("0:"))
				sourceDuration = sourceDuration.Substring(2);
			return sourceDuration;
        }

        /// <summary>
        /// Prints the rate with three decimals in the current culture, then trims trailing zeros
        /// and a dangling decimal separator: 29.970 becomes 29.97 and 25.000 becomes 25.
        /// </summary>
        private string FramerateToSourceProperties(double framerate)
        {
        	string result = String.Format("{0:f3}", framerate);
        	string decimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        	while (result.Contains(decimalSeparator) && result.EndsWith("0"))  // only trim 0 in the length of  fraction
        		result = result.Substring(0, result.Length - 1);

			if (result.EndsWith(decimalSeparator))
				result = result.Substring(0, result.Length - 1);

			return result;
        }

        /// <summary>
        /// Sends one InputFile analytics event for the selected job's input. It always includes the
        /// container extension, the realtime preview setting, each prefilter's Enable or Disable
        /// state and the load status. On a successful load it adds duration, a combined
        /// extension-video-audio format, audio channels and depth, frame rate, resolution and file
        /// size from GetInputProperties. On a failed load only the output count is added.
        /// </summary>
        public void SendInputFileEvent(bool loadResult)
        {
        	const string CONTAINER = "Container";
			const string DUANTION = "Duration";
			const string FORMAT = "Format";
			const string AUDIO_CHANNEL = "AudioChannels";
			const string AUDIO_DEPTH = "AudioDepth";
			const string VIDEO_FPS = "VideoFps";
			const string VIDEO_RESO = "VideoReso";
			const string VIDEO_SIZE = "Size";
			const string LOAD_STATUS = "loadStatus";
			const string OUTPUT_COUNT = "OutputCount";
			
			Dictionary<string, string> properties = new Dictionary<string, string>();
			// The extension without its leading dot, lowercased; empty when the file name has no
			// extension.
			string container = Path.GetExtension(JobFile.JobMan.jobMan.selectedJob.InputSection.GetFileInput().Filename);
			if (container.StartsWith("."))
				container = container.Substring(1, container.Length - 1);
			properties.Add(CONTAINER, container.ToLower());
			
			// The realtime preview setting comes from the main form when it exists; without a form
			// it is reported as Enable.
			if (NewMainForm.newMainFormInstance != null && NewMainForm.newMainFormInstance.disableRealTimePreview)
				properties.Add("RealtimePreview", "Disable");
			else
				properties.Add("RealtimePreview", "Enable");
			if (!loadResult)
			{
				properties.Add(OUTPUT_COUNT, JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs.Count.ToString());
			}
			else
			{
				EncoderControl.InputProperties inputInfo = GetInputProperties();
				properties.Add(DUANTION, DurationToSourceProperties(inputInfo.Duration));
				// Example: a.mp4 with video format H264 and audio format AAC becomes mp4-h264-aac
				// after the dot is removed and the text lowercased.
				string format = Path.GetExtension(inputInfo.VideoFilename) + "-" + inputInfo.VideoFormat + "-" + inputInfo.AudioFormat;
				if (format.StartsWith("."))
					format = format.Substring(1, format.Length - 1);
				properties.Add(FORMAT, format.ToLower());
				properties.Add(AUDIO_CHANNEL, inputInfo.AudioChannels);
				properties.Add(AUDIO_DEPTH, inputInfo.AudioBitDepth.ToString());
				properties.Add(VIDEO_FPS, FramerateToSourceProperties(inputInfo.VideoFramerate));
				string videoReso = inputInfo.VideoWidth.ToString() + "x" + inputInfo.VideoHeight.ToString();
				properties.Add(VIDEO_RESO, videoReso);
				properties.Add(VIDEO_SIZE, Utils.FileSizeToPretty(inputInfo.VideoFileSize));
				properties.Add(OUTPUT_COUNT, JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs.Count.ToString());
			}
			
			
			if (JobFile.JobMan.jobMan.selectedJob.InputSection.AudioGainPrefilter.Enabled)
				properties.Add("AudioLevelAdust", "Enable");
			else
				properties.Add("AudioLevelAdust", "Disable");
			if (JobFile.JobMan.jobMan.selectedJob.InputSection.AudioDelayCompPrefilter.Enabled)
				properties.Add("AudioSyncComp", "Enable");
			else
				properties.Add("AudioSyncComp", "Disable");
			if (JobFile.JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.Enabled)
				properties.Add("VideoInputCrop", "Enable");
			else
				properties.Add("VideoInputCrop", "Disable");
			if (JobFile.JobMan.jobMan.selectedJob.InputSection.DeinterlacePrefilter.Enabled)
				properties.Add("VideoDeInter", "Enable");
			else
				properties.Add("VideoDeInter", "Disable");
			if (JobFile.JobMan.jobMan.selectedJob.InputSection.VideoNoiseReductionPrefilter.Enabled)
				properties.Add("VideoNoiseReduc", "Enable");
			else
				properties.Add("VideoNoiseReduc", "Disable");
			if (JobFile.JobMan.jobMan.selectedJob.InputSection.VideoResizePrefilter.Enabled)
				properties.Add("VideoResize", "Enable");
			else
				properties.Add("VideoResize", "Disable");
			if (JobFile.JobMan.jobMan.selectedJob.InputSection.BlackLevelPrefilter.Enabled)
				properties.Add("VideoBlackLvlAdj", "Enable");
			else
				properties.Add("VideoBlackLvlAdj", "Disable");
			if (JobFile.JobMan.jobMan.selectedJob.InputSection.VideoLogoOverlayPrefilter.Enabled)
				properties.Add("VideoWaterMark", "Enable");
			else
				properties.Add("VideoWaterMark", "Disable");
			
			properties.Add(LOAD_STATUS, loadResult ? "Success" : "Load_Error");
			Mixpanel.getInstance().track("InputFile", properties);
		}
        
		/// <summary>
		/// Sends one OutputFile analytics event per output of the selected job. Each event
		/// describes the video and audio settings of the output's first audience, its clip
		/// metadata, the input and transcoding durations, and the given result string. Bitrates are
		/// divided by 1000 and labeled kbps.
		/// </summary>
		public void SendOutputFileEvent(string transcodingResult, double transcodingDuration)
		{
			const string FILE_NAME = "FileName";
			const string PRESET = "Preset";
			const string VIDEO_ENCODER = "VideoEncoder";
			const string VIDEO_AVERAGE_BITRATE = "VideoAverageBitRate";
			const string VIDEO_FPS = "VideoFps";
			const string VIDEO_RESO = "VideoReso";
			const string VIDEO_COMPLEXITY = "VideoComplexity";
			const string VIDEO_FRAME_MODE = "VideoFrameMode";
			const string VIDEO_RATE_CONTROL = "RateControlMethod";
			const string VIDEO_MAX_RATE = "VideoMaxBitRate";
			const string VIDEO_QUALITY = "VideoQuality";
			const string VIDEO_PRE_ROLL = "VideoPreRoll";
			const string VIDEO_KEY_FRAME_INTERVAL = "VideoKFrameInt";
			const string AUDIO_ENCODER = "AudioEncoder";
			const string AUDIO_CHANNEL = "AudioChannels";
			const string AUDIO_AVG_BIT_RATE = "AudioAverageBitRate";
			const string AUDIO_SAMPLE_RATE = "AudioSampleRate";
			const string META_DATA = "Metadata";
			const string TRANSCODING_DURATION = "InputDur/TransDur:";
			const string TRANSCODING_STATUS = "TranscodingStatus";
			
			foreach (Output output in JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs)
			{
				Dictionary<string, string> properties = new Dictionary<string, string>();
				properties.Add(FILE_NAME, Path.GetFileName(output.FileDestination.FileName));
				// Every output must have at least one audience here, since Audiences[0] is indexed
				// directly.
				properties.Add(PRESET, output.Audiences[0].Name);
				VideoStream vs = output.Audiences[0].VideoStream;
				properties.Add(VIDEO_ENCODER, vs.DisplayedName);
				properties.Add(VIDEO_AVERAGE_BITRATE, (vs.AvgBitrate / 1000).ToString() + " kbps");
				properties.Add(VIDEO_FPS, vs.MaxFramerate.ToString());
				string videoResolution = vs.OutputWidth.ToString() + "x" + vs.OutputHeight;
				// A zero width or height is reported as NoChange instead of a resolution.
				if (vs.OutputWidth == 0 || vs.OutputHeight == 0)
					videoResolution = "NoChange";
				properties.Add(VIDEO_RESO, videoResolution);
				properties.Add(VIDEO_COMPLEXITY, vs.EncodingComplexity.ToString());
				properties.Add(VIDEO_FRAME_MODE, vs.FrameRateMode.ToString());
				properties.Add(VIDEO_RATE_CONTROL, vs.RateControlMethod.ToString());
				properties.Add(VIDEO_MAX_RATE, (vs.MaxBitrate / 1000).ToString() + " kbps");
				properties.Add(VIDEO_QUALITY, vs.Quality.ToString());
				properties.Add(VIDEO_PRE_ROLL, vs.MaxVideoBufferTime.ToString());
				properties.Add(VIDEO_KEY_FRAME_INTERVAL, vs.MaxKeyFrameInterval.ToString());
				
				AudioStream audioStream = output.Audiences[0].AudioStream;
				properties.Add(AUDIO_ENCODER, audioStream.CodecName);
				properties.Add(AUDIO_CHANNEL, audioStream.Channels);
				properties.Add(AUDIO_AVG_BIT_RATE, (audioStream.Bitrate / 1000).ToString() + " kbps");
				properties.Add(AUDIO_SAMPLE_RATE, audioStream.Samplerate.ToString());
				string metaData = "";
				// Metadata is flattened into <name-value> pairs in the order GetEntryNames returns
				// them.
				List<string> list = output.ClipInfo.GetEntryNames();
				foreach(string name in list)
				{
					metaData += "<" + name + "-" + output.ClipInfo.GetEntry(name) +  ">";
				}
				properties.Add(META_DATA, metaData);
				EncoderControl.InputProperties inputInfo = GetInputProperties();
				// Both durations go through DurationToSourceProperties, so transcodingDuration is
				// read as milliseconds. Example: 125,000 and 62,000 give 02:05/01:02.
				string encodeDuration = DurationToSourceProperties(inputInfo.Duration) + "/" + DurationToSourceProperties(transcodingDuration);
				properties.Add(TRANSCODING_DURATION, encodeDuration);
				properties.Add(TRANSCODING_STATUS, transcodingResult);
				Mixpanel.getInstance().track("OutputFile", properties);
			}
			
		}

        /// <summary>
        /// Remembered here and applied by Start just before encoding.
        /// </summary>
        public static void SetPreviewedOutput(string name)
        {
            PreviewedOutputName = name;
        }

        public static void SetPreviewedAudience(string name)
        {
            PreviewedAudienceName = name;
        }


        /// <summary>
        /// Pushes a crop rectangle to the SDK for the live preview. It does nothing without a
        /// loaded job or while encoding. The bool becomes the SDK's 1/0 Enabled flag, and a COM
        /// failure is only logged to the console.
        /// </summary>
        public static void ApplyCroppingPrefilterChange(bool enabled, int left, int top, int right, int bottom)
        {
            if (!JobInitialized)
                return;

            if (IsEncoderRunning())
                return; // avoid updating the preview again if the encoding is ongoing

            HelixProducerLib.PrefilterVideoCropSettings c = new HelixProducerLib.PrefilterVideoCropSettings();
            if (enabled)
            {
                c.Enabled = 1;
            }
            else
            {
                c.Enabled = 0;
            }
            c.CropLeft = left;
            c.CropTop = top;
            c.CropRight = right;
            c.CropBottom = bottom;

            // The input size is fetched only for the console trace.
            var info = GetInputProperties();

            System.Console.WriteLine("ApplyCroppingPrefilterChange {0}, {1}, {2}, {3}, [w={4}, h={5}]", left, top, right, bottom, info.VideoWidth, info.VideoHeight);

            try
            {
                Producer.PrefilterVideoCropSettings = c;
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                Console.WriteLine("APPLY_CROP_FAILED");
            }
        }

        /// <summary>
        /// Same guards and 1/0 flag conversion as the crop variant, applied to the four deinterlace
        /// options.
        /// </summary>
        public static void ApplyDeinterlacePrefilterChange(bool enabled, bool manual, bool deinterlace, bool inverseTelecine)
        {
            if (!JobInitialized)
                return;
            if (IsEncoderRunning())
                return; // avoid updating the preview again if the encoding is ongoing

            HelixProducerLib.PrefilterVideoDeinterlaceSettings c = new HelixProducerLib.PrefilterVideoDeinterlaceSettings();
            if (enabled)
            {
                c.Enabled = 1;
            }
            else
            {
                c.Enabled = 0;
            }
            if (manual)
            {
                c.Manual = 1;
            }
            else
            {
                c.Manual = 0;
            }
            if (deinterlace)
            {
                c.Deinterlace = 1;
            }
            else
            {
                c.Deinterlace = 0;
            }
            if (inverseTelecine)
            {
                c.InverseTelecine = 1;
            }
            else
            {
                c.InverseTelecine = 0;
            }
            try
            {
                Producer.PrefilterVideoDeinterlaceSettings = c;
            }
            catch (COMException)
            {
                Console.WriteLine("APPLY_DEINTERLACE_FAILED");
            }
        }

        /// <summary>
        /// noiseLevelHigh selects Level 1, otherwise Level 0; same guards as the other prefilters.
        /// </summary>
        public static void ApplyNoiseReductionPrefilterChange(bool enabled, bool noiseLevelHigh)
        {
            if (!JobInitialized)
                return;

            if (IsEncoderRunning())
                return; // avoid updating the preview again if the encoding is ongoing

            HelixProducerLib.PrefilterVideoNoiseReductionSettings c = new HelixProducerLib.PrefilterVideoNoiseReductionSettings();
            if (enabled)
            {
                c.Enabled = 1;
            }
            else
            {
                c.Enabled = 0;
            }
            if (noiseLevelHigh)
            {
                c.Level = 1;
            }
            else
            {
                c.Level = 0;
            }
            try
            {
                Producer.PrefilterVideoNoiseReductionSettings = c;
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                Console.WriteLine("APPLY_NOISE_REDUCTION_FAILED");
            }
        }

        /// <summary>
        /// Width and height are passed as given, whether or not resizing is enabled.
        /// </summary>
        public static void ApplyResizePrefilterChange(bool enabled, int width, int height)
        {
            if (!JobInitialized)
                return;

            if (IsEncoderRunning())
                return; // avoid updating the preview again if the encoding is ongoing

            Console.WriteLine("ApplyResizePrefilterChange {0} x {1}", width, height);
            HelixProducerLib.PrefilterVideoResizeSettings c = new HelixProducerLib.PrefilterVideoResizeSettings();
            if (enabled)
            {
                c.Enabled = 1;
            }
            else
            {
                c.Enabled = 0;
            }
            c.ResizeWidth = width;
            c.ResizeHeight = height;
            try
            {
                Producer.PrefilterVideoResizeSettings = c;
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                Console.WriteLine("APPLY_RESIZE_FAILED");
            }
        }

        /// <summary>
        /// Only an on/off flag is sent, under the same guards as the other prefilters.
        /// </summary>
        public static void ApplyBlackLevelPrefilterChange(bool enabled)
        {
            if (!JobInitialized)
                return;

            if (IsEncoderRunning())
                return; // avoid updating the preview again if the encoding is ongoing

            HelixProducerLib.PrefilterVideoBlackLevelSettings c = new HelixProducerLib.PrefilterVideoBlackLevelSettings();
            if (enabled)
            {
                c.Enabled = 1;
            }
            else
            {
                c.Enabled = 0;
            }            
            try
            {
                Producer.PrefilterVideoBlackLevelSettings = c;
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                Console.WriteLine("APPLY_BLACKLEVEL_FAILED");
            }
        }

        /// <summary>
        /// Position is passed as strings and visibility and scale as given, except in the disabled
        /// case handled below.
        /// </summary>
        public static void ApplyVideoLogoOverlayPrefilterChange(bool enabled, String filename, String x, String y, double vis, double scale)
        {
            if (!JobInitialized)
                return;

            if (IsEncoderRunning())
                return; // avoid updating the preview again if the encoding is ongoing

            HelixProducerLib.PrefilterLogoOverlaySettings c = new HelixProducerLib.PrefilterLogoOverlaySettings();
            if (enabled)
            {
                c.Enabled = 1;
            }
            else
            {
                c.Enabled = 0;
            }
            c.FileName = filename;
            c.Scale = scale;
            c.Visibility = vis;
            c.X = x;
            c.Y = y;
            
            // When the overlay is off or has no file, scale is forced to 1.0 and visibility to
            // 0.0, whatever the caller passed.
            if (c.Enabled == 0 || c.FileName == "") {
            	c.Scale = 1.0;
            	c.Visibility = 0.0;
            }
            
            try
            {
                Producer.PrefilterLogoOverlaySettings = c;
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                Console.WriteLine("APPLY_LOGO_OVERLAY_FAILED");
            }
        }
        
        /// <summary>
        /// Always replaces the cached audio device list. The new list is created before the SDK
        /// call, so a failure leaves it empty or partly filled, and GetAudioDevices will then
        /// return that list without asking the SDK again.
        /// </summary>
        public static void UpdateAudioDevices()
        {
            ResetErrorState();
            try
            {
                AudioDeviceslist = new List<string>();
                foreach (object o in (object[])Producer.GetAudioDevices())
                {
                    AudioDeviceslist.Add(o.ToString());
                }
            }
            catch (System.Exception ex)
            {
                ShowActivexException("UpdateAudioDevices", ex);
            }
        }

        /// <summary>
        /// Queries the SDK on first use, then returns the same cached list object, so callers that
        /// modify it change the cache. After a failure the current cached list is returned.
        /// </summary>
        public static List<string> GetAudioDevices()
        {
            ResetErrorState();
            try
            {
                if (AudioDeviceslist == null)
                {
                    AudioDeviceslist = new List<string>();
                    foreach (object o in (object[])Producer.GetAudioDevices())
                    {
                        AudioDeviceslist.Add(o.ToString());
                    }
                }
                return (AudioDeviceslist);
            }
            catch (System.Exception ex)
            {
                ShowActivexException("GetAudioDevices", ex);
                return (AudioDeviceslist);
            }
        }
        
        /// <summary>
        /// Lists the dialog names the SDK offers for the audio device at index. An SDK failure is
        /// shown and yields an empty or partial list.
        /// </summary>
        public static List<string> GetAudioDialogs(int index)
        {
            List<string> displayDialogs = new List<string>();
            ResetErrorState();
            try
            {
                foreach (object o in (object[])Producer.GetAudioDeviceDialogNames(index))
                {
                    displayDialogs.Add(o.ToString());
                }
            }
            catch (System.Exception ex)
            {
                ShowActivexException("GetAudioDeviceDialogNames", ex);
            }
            return displayDialogs;
        }
        
        /// <summary>
        /// Video counterpart of UpdateAudioDevices, with the same behavior on failure.
        /// </summary>
        public static void UpdateVideoDevices()
        {
            ResetErrorState();
            try
            {
                VideoDeviceslist = new List<string>();
                foreach (object o in (object[])Producer.GetVideoDevices())
                {
                    VideoDeviceslist.Add(o.ToString());
                }
            }
            catch (System.Exception ex)
            {
                ShowActivexException("UpdateVideoDevices", ex);
            }
        }

        /// <summary>
        /// Video counterpart of GetAudioDevices: the list is filled on first use and then returned
        /// from the cache.
        /// </summary>
        public static List<string> GetVideoDevices()
        {
            ResetErrorState();
            try
            {
                if (VideoDeviceslist == null)
                {
                    VideoDeviceslist = new List<string>();
                    foreach (object o in (object[])Producer.GetVideoDevices())
                    {
                        VideoDeviceslist.Add(o.ToString());
                    }
                }
                return (VideoDeviceslist);
            }
            catch (System.Exception ex)
            {
                ShowActivexException("GetVideoDevices", ex);
                return (VideoDeviceslist);
            }
        }

        /// <summary>
        /// Lists the dialog names the SDK offers for the video device at index; an empty or partial
        /// list is returned after a failure.
        /// </summary>
        public static List<string> GetVideoDialogs(int index)
        {
            List<string> displayDialogs = new List<string>();
            ResetErrorState();
            try
            {
                foreach (object o in (object[])Producer.GetVideoDeviceDialogNames(index))
                {
                    displayDialogs.Add(o.ToString());
                }
            }
            catch (System.Exception ex)
            {
                ShowActivexException("GetVideoDeviceDialogNames", ex);
            }
            return displayDialogs;
        }

        
        
        /// <summary>
        /// Preview layout used while editing the input: only prefiltered video is shown and
        /// enabled, stretched to fit, with the audio panes hidden. With Program.DisablePreview
        /// every pane is hidden and every stream disabled instead. In the normal branch the other
        /// Enable* flags keep their previous values.
        /// </summary>
        public static void SetPreviewInputState()
        {
			if (Program.DisablePreview)
			{
				Producer.ShowInputAudio = false;
				Producer.ShowInputVideo = false;
				Producer.ShowOutputAudio = false;
				Producer.ShowOutputVideo = false;
				Producer.ShowPrefilteredAudio = false;
				Producer.ShowPrefilteredVideo = false;
				Producer.EnableInputAudio = false;
				Producer.EnableInputVideo = false;
				Producer.EnablePrefilteredAudio = false;
				Producer.EnablePrefilteredVideo = false;
				Producer.EnableOutputAudio = false;
				Producer.EnableOutputVideo = false;
				Producer.PrefilteredVideoScaleMode = HelixProducerLib.eVideoScaleMode.hxVideoScaleModeStretchToFit;
			}
			else
			{
				Producer.ShowInputAudio = false;
				Producer.ShowInputVideo = false;
				Producer.ShowOutputAudio = false;
				Producer.ShowOutputVideo = false;
				Producer.ShowPrefilteredAudio = false; // turned off to avoid imaginary D3D chatter 
				Producer.EnablePrefilteredVideo = true;
				Producer.ShowPrefilteredVideo = true;
				Producer.PrefilteredVideoScaleMode = HelixProducerLib.eVideoScaleMode.hxVideoScaleModeStretchToFit;
			}
        }

        /// <summary>
        /// Monitoring layout: output audio and video and prefiltered audio and video are shown,
        /// keeping the aspect ratio. With Program.DisablePreview everything is hidden and disabled.
        /// The normal branch leaves every Enable* flag untouched.
        /// </summary>
        public static void SetPreviewMonitorState()
        {
			if (Program.DisablePreview)
			{
				Producer.ShowInputAudio = false;
				Producer.ShowInputVideo = false;
				Producer.ShowOutputAudio = false;
				Producer.ShowOutputVideo = false;
				Producer.ShowPrefilteredAudio = false;
				Producer.ShowPrefilteredVideo = false;
				Producer.EnableInputAudio = false;
				Producer.EnableInputVideo = false;
				Producer.EnablePrefilteredAudio = false;
				Producer.EnablePrefilteredVideo = false;
				Producer.EnableOutputAudio = false;
				Producer.EnableOutputVideo = false;
				Producer.PrefilteredVideoScaleMode = HelixProducerLib.eVideoScaleMode.hxVideoScaleModeStretchToFit;
			}
			else
			{
				Producer.ShowInputAudio = false;
				Producer.ShowInputVideo = false;
				Producer.ShowOutputAudio = true;
				Producer.ShowOutputVideo = true;
				Producer.ShowPrefilteredAudio = true;
				Producer.ShowPrefilteredVideo = true;
				Producer.PrefilteredVideoScaleMode = HelixProducerLib.eVideoScaleMode.hxVideoScaleModeMaintainAspect;
			}
        }

        /// <summary>
        /// Opens the named settings dialog for an audio device; failures are shown, not thrown.
        /// </summary>
        public static void LoadAudioDeviceDialog(int device, string dialog)
        {
            ResetErrorState();
            try
            {
                Producer.LoadAudioDeviceDialog(device, dialog);
            }
            catch (System.Exception ex)
            {
                ShowActivexException("LoadAudioDeviceDialog ", ex);
            }
        }

        /// <summary>
        /// Opens a video device dialog, then reads the job back from the SDK and returns the
        /// capture input's frame size through width and height. If the job cannot be parsed or has
        /// no capture input, the ref values stay as passed in. The read-back runs even when the
        /// dialog call failed.
        /// </summary>
        public static void LoadVideoDeviceDialog(int device, string dialog, ref int width, ref int height)
        {
            ResetErrorState();
            try
            {
                Producer.LoadVideoDeviceDialog(device, dialog);
            }
            catch (System.Exception ex)
            {
                ShowActivexException("LoadVideoDeviceDialog ", ex);
            }

            {
                JobFile.Top job = JobFile.Top.CreateFromString(Producer.JobXMLString);
                if (job != null)
                {
                    JobFile.CaptureInput input = job.InputSection.GetCaptureInput();
                    if (input != null)
                    {
                        width = input.VideoFrameWidth;
                        height = input.VideoFrameHeight;
                    }
                }
            }

            
        }

        /// <summary>
        /// Refreshes the cached input size from the SDK's source properties; PollQueue calls it
        /// after a source change.
        /// </summary>
        private static void UpdateCurrentInputResolution()
        {
            InputProperties inputInfo = GetInputProperties();
            cachedCurrentInputResolution = new Size(inputInfo.VideoWidth, inputInfo.VideoHeight);
        }

        /// <summary>
        /// Returns the cached size without calling the SDK, so it can lag until the next source
        /// change; 0x0 before the first one.
        /// </summary>
        public static Size GetCurrentInputResolution()
        {
            return cachedCurrentInputResolution;
        }


        /// <summary>
        /// Snapshot of the SDK's source properties. Any field that could not be read because the
        /// SDK threw keeps its default value.
        /// </summary>
        public struct InputProperties
        {
            public int AudioBitDepth;
            public string AudioChannels;
            public string AudioDevice;
            public string AudioDevicePort;
            public long _AudioDuration;
            public string AudioFilename;
            public double AudioFileSize;
            public string AudioFormat;
            public string AudioSourceType;
            public long Duration;

            public string VideoDevice;
            public string VideoDevicePort;
            public long _VideoDuration;
            public string VideoFilename;
            public double VideoFileSize;
            public string VideoFormat;
            public double VideoFramerate;
            public int VideoHeight;
            public int VideoWidth;
            public string VideoSourceType;
        }



        /// <summary>
        /// True when the source reports a positive duration. A zero duration, which is also what a
        /// failed read leaves, disables the timeline.
        /// </summary>
        public static bool MayUseTimeline()
        {
            InputProperties inInfo = GetInputProperties();

            return inInfo.Duration > 0;
        }

        /// <summary>
        /// Reads every property from Producer.sourceProperties in a fixed order. If one read
        /// throws, the error is shown, and the fields read before it are returned with the rest
        /// left at their defaults.
        /// </summary>
        public static InputProperties GetInputProperties()
        {
            InputProperties returnValue = new InputProperties();
            ResetErrorState();
            try
            {
                returnValue.AudioBitDepth = Producer.sourceProperties.AudioSource.BitDepth;
                returnValue.AudioChannels = Producer.sourceProperties.AudioSource.Channels;
                returnValue.AudioDevice = Producer.sourceProperties.AudioSource.DeviceName;
                returnValue.AudioDevicePort = Producer.sourceProperties.AudioSource.DevicePort;
                returnValue._AudioDuration = Producer.sourceProperties.AudioSource.Duration;
                returnValue.AudioFilename = Producer.sourceProperties.AudioSource.FileName;
                returnValue.AudioFileSize = Producer.sourceProperties.AudioSource.FileSize;
                returnValue.AudioFormat = Producer.sourceProperties.AudioSource.Format;
                returnValue.AudioSourceType = Producer.sourceProperties.AudioSource.SourceType;

                returnValue.Duration = Producer.sourceProperties.Duration;

                returnValue.VideoDevice = Producer.sourceProperties.VideoSource.DeviceName;
                returnValue.VideoDevicePort = Producer.sourceProperties.VideoSource.DevicePort;
                returnValue._VideoDuration = Producer.sourceProperties.VideoSource.Duration;
                returnValue.VideoFilename = Producer.sourceProperties.VideoSource.FileName;
                returnValue.VideoFileSize = Producer.sourceProperties.VideoSource.FileSize;
                returnValue.VideoFormat = Producer.sourceProperties.VideoSource.Format;
                returnValue.VideoFramerate = Producer.sourceProperties.VideoSource.Framerate;
                returnValue.VideoHeight = Producer.sourceProperties.VideoSource.Height;
                returnValue.VideoWidth = Producer.sourceProperties.VideoSource.Width;
                returnValue.VideoSourceType = Producer.sourceProperties.VideoSource.SourceType;
            }
            catch (System.Exception ex)
            {
                ShowActivexException("InputProperties", ex);
            }
            return returnValue;
        }

        /// <summary>
        /// Statistics snapshot built by UnsafeGetOutputStats; the estimated sizes and disk space
        /// are keyed by output name.
        /// </summary>
        public struct OutputStats
        {
            public List<AudienceStats> Audiences;
            public List<DestinationStats> Destinations;
            public Dictionary<string, int> EstimatedOutputFileSize;
            public Dictionary<string, long> EstimatedOutputDiskSpace;
            /// <summary>
            /// The bool is ignored. This constructor only allocates the four collections, which
            /// default(OutputStats) would leave null.
            /// </summary>
            public OutputStats(bool dummy)
            {
                Audiences = new List<AudienceStats>();
                Destinations = new List<DestinationStats>();
                EstimatedOutputFileSize = new Dictionary<string, int>();
                EstimatedOutputDiskSpace = new Dictionary<string, long>();
            }
        };

        /// <summary>
        /// Per-audience statistics. Both bitrates combine audio and video, and UnsafeGetOutputStats
        /// does not fill PreRoll.
        /// </summary>
        public struct AudienceStats
        {
            public string OutputName;
            public string AudienceName;
            public int AvgBitrate;
            public int MaxBitrate;
            public double AvgFPS;
            public double MinFPS;
            public int AvgQuality;
            public int MinQuality;
            public int PreRoll;
        }

        /// <summary>
        /// Per-destination server statistics, copied field by field from the SDK.
        /// </summary>
        public struct DestinationStats
        {
            public string OutputName;
            public string DestinationName;
            public int MediaBitrate;
            public int PacketizedBitrate;
            public double PacketsSent;
            public double PacketsResent;
            public int AvgLatency;
            public int MaxLatency;
        };

        public struct OutputStreamStats
        {
            public string Name;
            public string AudioCodecName;
            public int AudioBitrate;
            public int AudioLatency;
            public string VideoCodecName;
            public string VideoCodecLevel;
            public int VideoAvgBitrate;
            public int VideoMinBitrate;
            public int VideoMaxBitrate;
            public string VideoComplexity;
            public string VideoMinComplexity;
            public string VideoMaxComplexity;
            public double VideoFps;
            public double VideoMaxFps;
            public double VideoMinFps;
            public int VideoLatency;
            public int VideoTargetBitrate; // from xml
            public int VideoBitrate;  // from stats
            public int VideoQualityIndex;
            public int VideoMaxQuality;
            public int VideoMinQuality;
        };

        /// <summary>
        /// Starts a fresh list of pending SDK error messages. It is called before SDK calls, so a
        /// following ShowActivexException reports only the errors from that call.
        /// </summary>
        private static void ResetErrorState()
        {
            pendingActivexErrors = new List<string>();
        }

        /// <summary>
        /// Reports an SDK failure through ExceptionHandling, with the name of the failing call and
        /// all ERROR messages queued since the last ResetErrorState, joined by newlines. It does
        /// nothing inside Visual Studio and waits 5 ms before collecting the messages.
        /// </summary>
        public static void ShowActivexException(String function, System.Exception ex)
        {
            if (Program.RunningInsideVisualStudio())
            {
                return;
            }
            int delay = 5;
            System.Threading.Thread.Sleep(delay);

            String errortext = "";
            foreach (string s in pendingActivexErrors)
            {
                if (errortext != "")
                {
                    errortext += "\n";
                }
                errortext += s;
            }

            ExceptionHandling.HandleException(ExceptionHandling.ExceptionType.ACTIVEX, function, ex, errortext);
        }

        /// <summary>
        /// Loads a job by file name. SourceInitializing is set first and cleared at once if the SDK
        /// is already ready; otherwise PollQueue clears it on the next source change. Returns
        /// false, after showing the error, when the SDK rejects the file.
        /// </summary>
        public static bool SetJobFilename(string filename)
        {
            ResetErrorState();
            try
            {
                SourceInitializing = true;
                Producer.JobFilename = filename;
                JobInitialized = true;

                if (Producer.IsReady)
                {
                    SourceInitializing = false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                ShowActivexException("JobFilename", ex);
                SourceInitializing = false;
                return false;
            }
        }

        /// <summary>
        /// XML counterpart of SetJobFilename. It first switches the working directory to the job
        /// file's folder, and in DebugDialogs mode logs the full XML.
        /// </summary>
        public static bool SetJobContents(string xml)
        {
            ResetErrorState();

            SetupWorkingDirectory();
            if (Program.DebugDialogs)
            {
                Log.Write("Encoded jobfile:\n" + xml);
            }
            try
            {
                SourceInitializing = true;
                Producer.JobXMLString = xml;
                JobInitialized = true;

                if (Producer.IsReady)
                {
                    SourceInitializing = false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                ShowActivexException("JobXMLString", ex);
                SourceInitializing = false;
                return false;
            }
        }

        /// <summary>
        /// Turns null into an empty string; other values pass through unchanged.
        /// </summary>
        private static string _EnsureNotNull(string s)
        {
            if (s == null)
                return "";
            return s;
        }

        /// <summary>
        /// Walks the SDK's JobStats and builds one AudienceStats per output stream and one
        /// DestinationStats per destination server. For each output it also records the estimated
        /// clip size and free disk space of its first file destination, or 0 when there is none.
        /// Exceptions propagate. With Program.DisableStats set, empty collections are returned
        /// without asking the SDK.
        /// </summary>
        public static EncoderControl.OutputStats UnsafeGetOutputStats()
        {
            EncoderControl.OutputStats returnValue = new EncoderControl.OutputStats(true);

            if (!Program.DisableStats)
            {
                foreach (HelixProducerLib.OutputStats output in ((HelixProducerLib.IProducerCtrlStatistics)Producer.Statistics).JobStats.Outputs)
                {
                    foreach (HelixProducerLib.OutputStreamStats audience in output.OutputStreams)
                    {
                        EncoderControl.AudienceStats as1 = new EncoderControl.AudienceStats();
                        as1.OutputName = output.Name;
                        as1.AudienceName = audience.Name;
                        // Example: audio 64,000 plus average video 936,000 gives an AvgBitrate of
                        // 1,000,000; MaxBitrate uses the video maximum instead.
                        as1.AvgBitrate = audience.AudioBitrate + audience.VideoBitrateAvg;
                        as1.MaxBitrate = audience.AudioBitrate + audience.VideoBitrateMax;
                        as1.AvgFPS = audience.VideoFPS;
                        as1.MinFPS = audience.VideoFPSMin;
                        as1.AvgQuality = audience.VideoQualityIndex;
                        as1.MinQuality = audience.VideoQualityMin;
                        returnValue.Audiences.Add(as1);
                    }
                    foreach (HelixProducerLib.OutputDestinationServerStats destination in output.OutputDestinationServers)
                    {
                        EncoderControl.DestinationStats ds = new EncoderControl.DestinationStats();
                        ds.OutputName = output.Name;
                        ds.DestinationName = destination.Name;
                        ds.MediaBitrate = destination.MediaBitrate;
                        ds.PacketizedBitrate = destination.PacketizedBitrate;
                        ds.PacketsSent = destination.PacketsSent;
                        ds.PacketsResent = destination.PacketsResent;
                        ds.AvgLatency = destination.AvgLatency;
                        ds.MaxLatency = destination.MaxLatency;
                        returnValue.Destinations.Add(ds);
                    }
                    int eststat = 0;
                    long eststatDisk = 0;
                    if (output.OutputDestinationFiles.Length > 0)
                    {
                        eststat = output.OutputDestinationFiles[0].ClipSize;
                        eststatDisk = output.OutputDestinationFiles[0].DiskSpaceAvailable;
                    }
                    // Two outputs with the same name share one dictionary entry, and the later one
                    // wins.
                    returnValue.EstimatedOutputFileSize[output.Name] = eststat;
                    returnValue.EstimatedOutputDiskSpace[output.Name] = eststatDisk;
                };
            }
            return returnValue;
        }

        /// <summary>
        /// Never throws: any failure yields empty statistics, and the message is printed only in
        /// DebugDialogs mode.
        /// </summary>
        public static EncoderControl.OutputStats SafeGetOutputStats()
        {
            ResetErrorState();

            try
            {
                return UnsafeGetOutputStats();
            }
            catch (System.Exception ex)
            {
                if (Program.DebugDialogs)
                {
                    System.Console.WriteLine("DUMP STATS EXCEPTION {0}", ex.Message);
                }
            }
            return new EncoderControl.OutputStats(true);
        }

        /// <summary>
        /// Copies the preferences into one SDK preference object and assigns it in a single
        /// property set. It is skipped when no control exists or while encoding. Booleans become -1
        /// for true and 0 for false, the COM VARIANT_BOOL convention.
        /// </summary>
        public static void ApplyPreferencesSettings()
        {
            if (Producer==null) return;
            if (IsEncoderRunning())
            {
                return;
            }

            ResetErrorState();
            try
            {
                PreferencesFile prefs = PreferencesFile.Preferences;
                HelixProducerLib.HelixProducerPreferenceProperties pp =new HelixProducerLib.HelixProducerPreferenceProperties();
                if (prefs.AudioSignalDetectionDisabled)
                {
                    pp.AudioSignalDetection.Disabled = -1;
                }
                else
                {
                    pp.AudioSignalDetection.Disabled = 0;
                }
                pp.AudioSignalDetection.ChannelImbalanceReportingInterval = prefs.ChannelImbalanceReportingInterval;
                pp.AudioSignalDetection.ChannelImbalanceThresholdDuration = prefs.ChannelImbalanceThresholdDuration;
                pp.AudioSignalDetection.ClippingReportingInterval = prefs.ClippingReportingInterval;
                pp.AudioSignalDetection.ClippingThresholdDuration = prefs.ClippingThresholdDuration;
                pp.AudioSignalDetection.OutOfPhaseReportingInterval = prefs.OutOfPhaseReportingInterval;
                pp.AudioSignalDetection.OutOfPhaseThresholdDuration = prefs.OutOfPhaseThresholdDuration;
                pp.AudioSignalDetection.SilenceReportingInterval = prefs.SilenceReportingInterval;
                pp.AudioSignalDetection.SilenceThreshold = (float)prefs.SilenceThreshold;
                pp.AudioSignalDetection.SilenceThresholdDuration = prefs.SilenceThresholdDuration;

                if (prefs.VideoSignalDetectionDisabled)
                {
                    pp.VideoSignalDetection.Disabled = -1;
                }
                else
                {
                    pp.VideoSignalDetection.Disabled = 0;
                }
                pp.VideoSignalDetection.FramePollInterval = prefs.FramePollInterval;
                pp.VideoSignalDetection.FrozenSignalComplexityChangeThreshold = (float)prefs.FrozenSignalComplexityChangeThreshold;
                pp.VideoSignalDetection.FrozenSignalReportingInterval = prefs.FrozenSignalReportingInterval;
                pp.VideoSignalDetection.FrozenSignalThresholdDuration = prefs.FrozenSignalThresholdDuration;
                pp.VideoSignalDetection.NoisySignalComplexityThreshold = (float)prefs.NoisySignalComplexityThreshold;
                pp.VideoSignalDetection.NoisySignalReportingInterval = prefs.NoisySignalReportingInterval;
                pp.VideoSignalDetection.NoisySignalThresholdDuration = prefs.NoisySignalThresholdDuration;
                pp.VideoSignalDetection.NoSignalComplexityThreshold = (float)prefs.NoSignalComplexityThreshold;
                pp.VideoSignalDetection.NoSignalReportingInterval = prefs.NoSignalReportingInterval;
                pp.VideoSignalDetection.NoSignalThresholdDuration = prefs.NoSignalThresholdDuration;

                pp.FileLocations.AudiencesDirectory = prefs.DefaultAudienceTemplateDirectory;
                // The license directory is always the licenses folder under Program.BaseDirectory;
                // it is not a preference.
                pp.FileLocations.LicenseDirectory = Program.BaseDirectory + "licenses";
                pp.FileLocations.ServersDirectory = prefs.DefaultDestinationTemplateDirectory;

                // The %temp% token is matched case-insensitively by lowercasing the whole path
                // first, so the rest of the path ends up lowercase too. Example: %TEMP%\Enc
                // becomes GetTempPath() followed by the lowercased remainder \enc.
                if (prefs.DefaultTemporaryDirectory.ToLowerInvariant().Contains("%temp%"))
                {
                    pp.FileLocations.TempDirectory = prefs.DefaultTemporaryDirectory.ToLowerInvariant().Replace("%temp%", System.IO.Path.GetTempPath());
                }
                else
                {
                    pp.FileLocations.TempDirectory = prefs.DefaultTemporaryDirectory;
                }
                if (prefs.FileLogging.Disabled)
                {
                    pp.LogFile.Disabled = -1;
                }
                else
                {
                    pp.LogFile.Disabled = 0;
                }

                pp.LogFile.Category = PreferencesFile.ListToCommaSeparated(prefs.FileLogging.Category);
                if (prefs.FileLogging.EnableRolling)
                {
                    pp.LogFile.EnableRolling = -1;
                }
                else
                {
                    pp.LogFile.EnableRolling = 0;
                }
                // support identical name LogDetailedMessageFormat and disabled version LogShortMessageFormat, only use the "Log" optition
                if (prefs.FileLogging.LogDetailedMessageFormat)
                {
                    pp.LogFile.Format = "detailed";
                }
                else
                {
                    pp.LogFile.Format = "short";
                }
                pp.LogFile.FormatSeparator = prefs.FileLogging.FormatSeparator;
                // File logging takes its functional area through TextToFunctionalArea, while
                // screen logging below sends a comma-separated list.
                pp.LogFile.FunctionalArea = PreferencesFile.TextToFunctionalArea(prefs.FileLogging.FunctionalArea);

                // A relative log file name is resolved against Program.BaseDirectory.
                string saveTo = Utils.RelativeToAbsolute(Program.BaseDirectory, prefs.FileLogging.Filename);
                

                pp.LogFile.LogFilename = saveTo;
                pp.LogFile.RollSize = prefs.FileLogging.SizeLimit;
                pp.LogFile.RollTimeIntervalType = prefs.FileLogging.TimeLimit;
                // Any roll type other than SIZE is sent as time.
                if (prefs.FileLogging.RollType == PreferencesFile.LogRollTypeEnum.SIZE)
                {
                    pp.LogFile.RollType = "size";
                }
                else
                {
                    pp.LogFile.RollType = "time";
                }

                if (prefs.ScreenLogging.Disabled)
                {
                    pp.LogEvents.Disabled = -1;
                }
                else
                {
                    pp.LogEvents.Disabled = 0;
                }
                pp.LogEvents.Category = PreferencesFile.ListToCommaSeparated(prefs.ScreenLogging.Category);
                pp.LogEvents.FunctionalArea = PreferencesFile.ListToCommaSeparated(prefs.ScreenLogging.FunctionalArea);

                if (prefs.SnmpDisabled)
                {
                    pp.SNMP.Disabled = -1;
                }
                else
                {
                    pp.SNMP.Disabled = 0;
                }
                pp.SNMP.MasterAddress = prefs.MasterAddress;
                pp.SNMP.MasterPort = prefs.MasterPort;
                if (prefs.SendTraps)
                {
                    pp.SNMP.SendTraps = -1;
                }
                else
                {
                    pp.SNMP.SendTraps = 0;
                }
                pp.SNMP.Trap_CPUUsage = prefs.TrapCpuUsage;
                pp.SNMP.Trap_MemUsage1 = prefs.TrapMemUsage1;
                pp.SNMP.Trap_MemUsage2 = prefs.TrapMemUsage2;
                pp.SNMP.Trap_MemUsage3 = prefs.TrapMemUsage3;
                pp.SNMP.TrapRepeatInterval = prefs.TrapRepeatInterval;
                Producer.HelixProducerPreferenceProperties = pp;
                pp = new HelixProducerLib.HelixProducerPreferenceProperties();
            }
            catch (System.Exception ex)
            {
                ShowActivexException("Applying Preferences", ex);
            }
            if (Program.DebugDialogs)
            {
                Producer.WriteToLog((HelixProducerLib.eLogCode)0xF0, (HelixProducerLib.eLogFuncArea)1, "GUI SDK Log write test #2");
            }
        }

        /// <summary>
        /// Raises EncoderChangeEvent when anyone is subscribed.
        /// </summary>
        public void OnEncoderStateChange()
        {
            if (EncoderChangeHandlers != null)
            {
                EncoderChangeHandlers();
            }
        }

        /// <summary>
        /// Starts encoding the selected job, unless a start is already pending or the SDK is
        /// already running. The job is serialized and loaded and the chosen preview output and
        /// audience are applied. The encoder starts at once if the SDK is ready; otherwise
        /// EncoderStarting defers the start to PollQueue's next source change.
        /// </summary>
        public static void Start()
        {
            if (EncoderStarting)
            {
                return;
            }
            if (Producer.IsRunning)
            {
                return;
            }

            ResetPasses();

            SettingsAdvisor.RemoveStickyNotices();

            ResetErrorState();
            try
            {
                // SetJobContents reports its own failures and returns false, which aborts the
                // start; this catch covers exceptions thrown by serialization.
                if (!SetJobContents(JobFile.JobMan.jobMan.selectedJob.Serialize(JobFile.Top.SerializeFormat.SDK_PREVIEW)))
                {
                    return;
                }
            }
            catch (System.Exception ex)
            {
                ShowActivexException("SetJobContents", ex);
            }

            // A failure to select the displayed output or audience is logged and does not stop the
            // start.
            try
            {
                if (PreviewedOutputName != null)
                {
                    Producer.CurrentlyDisplayedOutputName = PreviewedOutputName;
                }
                if (PreviewedAudienceName != null)
                {
                    Producer.CurrentlyDisplayedAudienceName = PreviewedAudienceName;
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("Can't set previewed output/audience: " + ex.Message);
            }


            if (Producer.IsReady)
            {
                StartEncoder();
            }
            else
            {
                EncoderStarting = true;
            }
        }

        /// <summary>
        /// Alternative start for the selected job through StartOneJob. It advances jobIndex, so
        /// StartNextJob continues with the list entry at that index.
        /// </summary>
        public static void Start_new()
        {
            if (EncoderStarting)
            {
                return;
            }
            if (Producer.IsRunning)
            {
                return;
            }

            ResetPasses();

            SettingsAdvisor.RemoveStickyNotices();

            ResetErrorState();
            Top job = JobFile.JobMan.jobMan.selectedJob;
            if (job != null)
            {
                StartOneJob(job);
                jobIndex++;
            }
        }

        /// <summary>
        /// Position in JobMan.listJobs used by StartNextJob; incremented after every job started
        /// through Start_new or StartNextJob.
        /// </summary>
        private static int jobIndex = 0;
        /// <summary>
        /// Starts listJobs[jobIndex] and advances the index. It does nothing once the index reaches
        /// the end of the list; a null entry is not skipped and leaves the index where it is.
        /// </summary>
        private static void StartNextJob()
        {
            if (jobIndex < JobFile.JobMan.jobMan.listJobs.Count)
            {
                Top job = JobFile.JobMan.jobMan.listJobs[jobIndex];
                if (job != null)
                {
                    StartOneJob(job);
                    jobIndex++;
                }
            }
        }
        
        /// <summary>
        /// Loads one job and starts it now, or defers the start to PollQueue, the same way as Start
        /// but without selecting the preview output or audience.
        /// </summary>
        private static void StartOneJob(Top job)
        {
            try
            {
                if (!SetJobContents(job.Serialize(JobFile.Top.SerializeFormat.SDK_PREVIEW)))
                {
                    return;
                }
            }
            catch (System.Exception ex)
            {
                ShowActivexException("SetJobContents", ex);
            }

            if (Producer.IsReady)
            {
                StartEncoder();
            }
            else
            {
                EncoderStarting = true;
            }
        }
        
        /// <summary>
        /// Records the start time and clears the ETA (-1, with Calculated false) before calling
        /// StartJob, so UpdateEstimatedTimeLeft measures from this moment.
        /// </summary>
        private static void StartEncoder()
        {
            try
            {
                StartJobTime = System.DateTime.Now;
                EncodingDoneETACalculated = false;
                EncodingDoneETA = -1;
                Producer.StartJob();
            }
            catch (System.Exception ex)
            {
                // A failure whose HRESULT equals LIC_LIMIT is not reported; any other failure is
                // shown.
                int hr = Marshal.GetHRForException(ex);
                if (hr != unchecked((int)LIC_LIMIT))
                {
                    ShowActivexException("StartJob", ex);
                }
            }
        }
        
        /// <summary>
        /// Starts the SDK preview, using the same LIC_LIMIT exception filter as StartEncoder.
        /// </summary>
        private static void StartPreview()
        {
            try
            {
                Producer.StartJobPreview();
            }
            catch (System.Exception ex)
            {
                int hr = Marshal.GetHRForException(ex);
                if (hr != unchecked((int)LIC_LIMIT))
                {
                    ShowActivexException("StartPreview", ex);
                }
            }
        }        

        /// <summary>
        /// Marks stopping, records StopJobTime, asks the SDK to stop, then tries to reload the
        /// preview job. While EncoderStopping stays set, GetEncoderState reports RUNNING.
        /// </summary>
        public static void Stop()
        {
            // Stop and Cancel are ignored while a stop is already in progress, until
            // ResetProducerToStopped finds the encoder stopped.
            if (EncoderStopping)
            {
                return;
            }

            ResetPasses();
            ResetErrorState();
            try
            {
                EncoderStopping = true;
                StopJobTime = System.DateTime.Now;
                Producer.StopJob();
            }
            catch (System.Exception ex)
            {
                ShowActivexException("StopJob", ex);
            }
            ResetProducerToStopped();
        }

        /// <summary>
        /// Same as Stop, but aborts with CancelJob and does not record StopJobTime; in DebugDialogs
        /// mode it also writes a test entry to the SDK log.
        /// </summary>
        public static void Cancel()
        {
            if (EncoderStopping)
            {
                return;
            }

            ResetPasses();
            ResetErrorState();
            try
            {
                EncoderStopping = true;
                Producer.CancelJob();
            }
            catch (System.Exception ex)
            {
                ShowActivexException("CancelJob", ex);
            }
            ResetProducerToStopped();
            if (Program.DebugDialogs)
            {
                Producer.WriteToLog((HelixProducerLib.eLogCode)0xFF00, (HelixProducerLib.eLogFuncArea)9, "GUI SDK Log write test #1");

            }
        }

        public void ClearJob()
        {
        }



        /// <summary>
        /// Asks the SDK to validate a job file and wraps each returned message as a ValidationError
        /// named after that file. SDK failures are shown, and an empty or partial list is returned.
        /// In DebugDialogs mode a COMException is also shown in a message box.
        /// </summary>
        public static List<ValidationError> ValidateJobFile(string jobFilename)
        {
            List<ValidationError> errorList = new List<ValidationError>();
            ResetErrorState();
            try
            {
                HelixProducerLib.ValidationReturn jobValidationResult = Producer.ValidateJobFile(jobFilename, false);

                foreach (HelixProducerLib.SettingsAdvisorMessage message in jobValidationResult.Message)
                {
                    ValidationError error = new ValidationError(jobFilename, message);
                    errorList.Add(error);
                }
            }
            catch (NullReferenceException ex)
            {
                EncoderControl.ShowActivexException("ValidateJobFile", ex);
            }
            catch (COMException ex)
            {
                if (Program.DebugDialogs)
                {
                    System.Windows.Forms.MessageBox.Show("Producer.ValidateJobFile caused COMException: " + ex.Message);
                }
                EncoderControl.ShowActivexException("ValidateJobFile", ex);
            }
            return (errorList);
        }

        /// <summary>
        /// XML variant of ValidateJobFile. Here jobFilename only replaces the buffer placeholder in
        /// messages, and the duration of the SDK call is printed to the console.
        /// </summary>
        public static List<ValidationError> ValidateJobXml(string xml, string jobFilename)
        {
            List<ValidationError> errorList = new List<ValidationError>();
            ResetErrorState();
            try
            {
                HelixProducerLib.ValidationReturn jobValidationResult;
                DateTime da = System.DateTime.Now;
                jobValidationResult = Producer.ValidateJob(xml, false);
                DateTime db = System.DateTime.Now;
                Console.WriteLine("VALIDATE WHOLE JOB TOOK: {0}", db - da);

                foreach (HelixProducerLib.SettingsAdvisorMessage message in jobValidationResult.Message)
                {
                    ValidationError error = new ValidationError(jobFilename, message);
                    errorList.Add(error);
                }
            }
            catch (NullReferenceException ex)
            {
                EncoderControl.ShowActivexException("ValidateJob", ex);
            }
            catch (COMException ex)
            {
                if (Program.DebugDialogs)
                {
                    System.Windows.Forms.MessageBox.Show("Producer.ValidateJobFile caused COMException: " + ex.Message);
                }
                EncoderControl.ShowActivexException("ValidateJob", ex);
            }
            return (errorList);
        }

        /// <summary>
        /// Returns the SDK's raw messages without conversion; the errors argument is not written.
        /// </summary>
        public static List<HelixProducerLib.SettingsAdvisorMessage> ValidateJobFileGetRawSDKErrors(string filename, string xml, ref string errors)
        {
            List<HelixProducerLib.SettingsAdvisorMessage> errorList = new List<HelixProducerLib.SettingsAdvisorMessage>();
            ResetErrorState();
            try
            {

                HelixProducerLib.ValidationReturn jobValidationResult = Producer.ValidateJob(xml, false);

                foreach (HelixProducerLib.SettingsAdvisorMessage message in jobValidationResult.Message)
                {
                    errorList.Add(message);
                }
            }
            catch (NullReferenceException ex)
            {
                EncoderControl.ShowActivexException("ValidateJob", ex);
            }
            catch (COMException ex)
            {
                EncoderControl.ShowActivexException("ValidateJob", ex);
            }
            return (errorList);
        }

        /// <summary>
        /// Upgrades job XML by loading it into the SDK and reading JobXMLString back, which
        /// replaces xml with the SDK's serialization. PollQueue returns at once while the flag is
        /// set during the round trip. On a COMException, xml is left unchanged, errors receives a
        /// message and false is returned.
        /// </summary>
        public static bool UpgradeJobFile(ref string xml, out string errors)
        {
            ResetErrorState();
            errors = "";

            try
            {
                DisableEncoderQueueProcessing = true;
                Producer.JobXMLString = xml;
                xml = Producer.JobXMLString;
                DisableEncoderQueueProcessing = false;
                return true;
            }
            catch (COMException ex)
            {
                DisableEncoderQueueProcessing = false;
                EncoderControl.ShowActivexException("Job Upgrade", ex);
                errors += "Unable to perform automatic upgrade of this jobfile";
                return false;
            }
        }

		/// <summary>
		/// Runs every 200 ms. It first steps a batch run: when the main form is encoding with
		/// scheduling on and no single job active, it moves to the next job that has not succeeded,
		/// revalidates it and starts it, or ends the batch after the last job. It then handles a
		/// pending source change, a pending crop change, up to 100 queued encoder events and all
		/// queued settings-advisor messages.
		/// </summary>
		public void PollQueue(Object sender, EventArgs args)
		{
			if (DisableEncoderQueueProcessing)
				return;

			// Held for the whole tick, so any reentrant call during the tick returns immediately;
			// cleared at the end.
			DisableEncoderQueueProcessing = true;
			if (NewMainForm.newMainFormInstance != null && NewMainForm.newMainFormInstance.isEncoding && NewMainForm.newMainFormInstance.isStartScheduling && !NewMainForm.newMainFormInstance.isInSingleEncodingJob)
			{
				// Turned off while this block runs and set back to true at its end.
				NewMainForm.newMainFormInstance.isStartScheduling = false;				
				if (NewMainForm.newMainFormInstance.currentJobIndex < JobFile.JobMan.jobMan.listJobs.Count - 1)
				{
					// Skips jobs already marked SUCCEED. Example: at index 0, with job 1 succeeded
					// and job 2 not, the loop visits 1 and stops at 2 with job 2 selected. If
					// every remaining job has succeeded, the last job stays selected with status
					// SUCCEED, and nothing is started below.
					while (NewMainForm.newMainFormInstance.currentJobIndex < JobFile.JobMan.jobMan.listJobs.Count - 1)
					{
						NewMainForm.newMainFormInstance.currentJobIndex++;
						JobFile.JobMan.jobMan.selectedJob = JobFile.JobMan.jobMan.listJobs[NewMainForm.newMainFormInstance.currentJobIndex];
						if (JobFile.JobMan.jobMan.selectedJob.Status != JobFile.Top.JobStatus.SUCCEED)
						{
							// The chosen job gets a clean error list and UNDO status before
							// revalidation.
							JobFile.JobMan.jobMan.selectedJob.errorList.Clear();
							JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
							Validation.RevalidateCurrentJobFile(true);			
							// A job that validation allows but that has no outputs gets a warning
							// added to its error list.
							if (!Validation.ValidationDisallowsEncoder && JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs.Count == 0)
								JobFile.JobMan.jobMan.selectedJob.errorList.Add("警告：未指定输出文件\r\n");
							break;
						}
					}					
					if (NewMainForm.newMainFormInstance != null)
					   NewMainForm.newMainFormInstance.JobFilesToInput();
					// Only a job still marked UNDO and with at least one output is started: the
					// preview is reloaded first, then the form's controller starts it as a single
					// job.
					if (JobFile.JobMan.jobMan.selectedJob.Status == JobFile.Top.JobStatus.UNDO && JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs.Count > 0)
					{
						ResetProducerToStopped();
						NewMainForm.newMainFormInstance.isInSingleEncodingJob = true;															
						NewMainForm.newMainFormInstance.StartController();
					}
				}
				else
				{
					// Already at the last job: the batch ends, listeners get a state change and
					// the form logs completion.
					NewMainForm.newMainFormInstance.isEncoding = false;					
					OnEncoderStateChange();	
					NewMainForm.newMainFormInstance.writeLog("Finish batch jobs in PollQueue method.");
				}
				NewMainForm.newMainFormInstance.isStartScheduling = true;
			}
		
			// Deferred handling of the SDK's source-change callback, run once per pending change.
			if (QueueOnSourceChange)
            {
                QueueOnSourceChange = false;
                

                // The source has finished loading if the SDK now reports ready; otherwise
                // SourceInitializing stays set.
                if (SourceInitializing && Producer.IsReady)
                {
                    SourceInitializing = false;
		        }


                    // update cached input values
                UpdateCurrentInputResolution();



            if (OnInputChangedHandlers != null)
                OnInputChangedHandlers();

                // The deferred preview starts without an IsReady check, unlike the deferred encode
                // below, which waits for a source change at which the SDK is ready.
                if (PreviewStarting)
                {
                    PreviewStarting = false;
                    StartPreview();
                }
                if (EncoderStarting && Producer.IsReady)
                {
                    EncoderStarting = false;
                    StartEncoder();
                }
                OnEncoderStateChange();
			}

			// Delivers only the latest crop rectangle stored by the SDK callback.
			if (QueueOnPrefilterVideoCropChanged)
			{
				QueueOnPrefilterVideoCropChanged = false;
				if (CropChangedHandlers != null)
					CropChangedHandlers(QueueCropChangedEventArgs);
			}
			

			{
				// only process 100 events at a time so that preview updates can kick in
				if (EventQueue.Count != 0)
				{
					// With the 200 ms timer this caps delivery at 500 events per second; the rest
					// stay queued for later ticks.
					for (int i=0; i<100; i++)
					{
						EncoderEventArgs ev = Deque();
						if (ev == null)
							break;
						if (EncoderEventHandlers != null)
						{
							EncoderEventHandlers(ev);
						}
					}
				}
			}

			{
				// All queued advisor messages are handed over as one list; notices are refreshed
				// only when there was at least one message.
				List<ValidationError> errorblock = new List<ValidationError>();
				while (AsyncSettingsAdvisorQueue.Count != 0)
				{
					//NOTE: if using a version of SDK with SDK bug #21938 these validation messages get
					// spammed out multiple times asynchronously, we deal with that in the validation processing
					errorblock.Add(AsyncSettingsAdvisorQueue.Dequeue());
				}
				if (errorblock.Count!=0)
				{
					Validation.HandleAsyncSettingsAdvisorMessage(errorblock);
		            SettingsAdvisor.UpdateNotices();
				}
			}

            DisableEncoderQueueProcessing = false;
		}

        /// <summary>
        /// FIFO of EncoderEventArgs, filled by Enqueue from the SDK callbacks and drained by
        /// PollQueue through Deque.
        /// </summary>
        public System.Collections.Generic.Queue<EncoderEventArgs> EventQueue = new Queue<EncoderEventArgs>();

    }
}
