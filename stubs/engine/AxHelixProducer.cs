// Stand-in for the encoding engine's ActiveX control, as EncoderControl.cs imports it. The
// engine can't be had here, so this plain control holds only the members that the program
// uses. It derives from Control, not AxHost, because Mono can't create ActiveX windows.
// It holds no licence: LicenseXML is empty, so the program's licence check stays in force.
// It finds a file input's properties by handing the file to ffprobe (Debian's ffmpeg package).
// It renders no preview.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using HelixProducerLib;

namespace AxHelixProducerLib
{
    public delegate void _IProducerCtrlEvents_OnLogMessageEventHandler(object sender, _IProducerCtrlEvents_OnLogMessageEvent e);
    public delegate void _IProducerCtrlEvents_OnEventEventHandler(object sender, _IProducerCtrlEvents_OnEventEvent e);
    public delegate void _IProducerCtrlEvents_OnProgressEventHandler(object sender, _IProducerCtrlEvents_OnProgressEvent e);
    public delegate void _IProducerCtrlEvents_OnSourceChangedEventHandler(object sender, _IProducerCtrlEvents_OnSourceChangedEvent e);
    public delegate void _IProducerCtrlEvents_OnPrefilterVideoCropChangedEventHandler(object sender, _IProducerCtrlEvents_OnPrefilterVideoCropChangedEvent e);
    public delegate void _IProducerCtrlEvents_OnSettingsAdvisorMessagesEventHandler(object sender, _IProducerCtrlEvents_OnSettingsAdvisorMessagesEvent e);

    public class _IProducerCtrlEvents_OnLogMessageEvent
    {
        public eLogCategory eLogCategory;
        public string bstrMessageString;
        public DateTime timeStamp;
    }

    public class _IProducerCtrlEvents_OnEventEvent
    {
        public eProducerCrtlEventType eEventType;
    }

    public class _IProducerCtrlEvents_OnProgressEvent
    {
        public int lPercentProgress;
        public double lfTimeInSeconds;
    }

    public class _IProducerCtrlEvents_OnSourceChangedEvent
    {
    }

    public class _IProducerCtrlEvents_OnPrefilterVideoCropChangedEvent
    {
        public PrefilterVideoCropSettings cropSettings;
    }

    public class _IProducerCtrlEvents_OnSettingsAdvisorMessagesEvent
    {
        public ValidationReturn @return;
    }

    public class AudioSourceProperties
    {
        public int BitDepth;
        public string Channels = "";
        public string DeviceName = "";
        public string DevicePort = "";
        public long Duration;
        public string FileName = "";
        public double FileSize;
        public string Format = "";
        public string SourceType = "";
    }

    public class VideoSourceProperties
    {
        public string DeviceName = "";
        public string DevicePort = "";
        public long Duration;
        public string FileName = "";
        public double FileSize;
        public string Format = "";
        public double Framerate;
        public int Height;
        public int Width;
        public string SourceType = "";
    }

    public class SourceProperties
    {
        public AudioSourceProperties AudioSource = new AudioSourceProperties();
        public VideoSourceProperties VideoSource = new VideoSourceProperties();
        public long Duration;
    }

    public partial class AxHelixProducer : Control, ISupportInitialize, IProducerCtrlStatistics
    {
        public event EventHandler OnJobStarted;
        public event EventHandler OnJobDone;
        public event _IProducerCtrlEvents_OnLogMessageEventHandler OnLogMessage;
        public event _IProducerCtrlEvents_OnEventEventHandler OnEvent;
        public event _IProducerCtrlEvents_OnProgressEventHandler OnProgress;
        public event _IProducerCtrlEvents_OnSourceChangedEventHandler OnSourceChanged;
        public event _IProducerCtrlEvents_OnPrefilterVideoCropChangedEventHandler OnPrefilterVideoCropChanged;
        public event _IProducerCtrlEvents_OnSettingsAdvisorMessagesEventHandler OnSettingsAdvisorMessages;

        public bool ShowInputAudio { get; set; }
        public bool ShowInputVideo { get; set; }
        public bool ShowOutputAudio { get; set; }
        public bool ShowOutputVideo { get; set; }
        public bool ShowPrefilteredAudio { get; set; }
        public bool ShowPrefilteredVideo { get; set; }
        public bool EnableInputAudio { get; set; }
        public bool EnableInputVideo { get; set; }
        public bool EnablePrefilteredAudio { get; set; }
        public bool EnablePrefilteredVideo { get; set; }
        public bool EnableOutputAudio { get; set; }
        public bool EnableOutputVideo { get; set; }
        public int StatisticsUpdateInterval { get; set; }
        public bool DoLogEvents { get; set; }
        public eVideoScaleMode PrefilteredVideoScaleMode { get; set; }
        public double CurrentInputTime { get; set; }
        public string CurrentlyDisplayedOutputName { get; set; }
        public string CurrentlyDisplayedAudienceName { get; set; }
        public PrefilterVideoCropSettings PrefilterVideoCropSettings { get; set; }
        public PrefilterVideoDeinterlaceSettings PrefilterVideoDeinterlaceSettings { get; set; }
        public PrefilterVideoNoiseReductionSettings PrefilterVideoNoiseReductionSettings { get; set; }
        public PrefilterVideoResizeSettings PrefilterVideoResizeSettings { get; set; }
        public PrefilterVideoBlackLevelSettings PrefilterVideoBlackLevelSettings { get; set; }
        public PrefilterLogoOverlaySettings PrefilterLogoOverlaySettings { get; set; }
        public HelixProducerPreferenceProperties HelixProducerPreferenceProperties { get; set; }

        public string MachineID { get { return Environment.MachineName; } }
        public string LicenseXML { get { return ""; } }
        /// <summary>
        /// A fixed string in this stub, not the version of any installed engine, which the real
        /// control would report.
        /// </summary>
        public string VersionString { get { return "14.0.0.0"; } }
        public bool IsReady { get; private set; }
        public bool IsRunning { get; private set; }
        public SourceProperties sourceProperties { get; private set; }
        public object Statistics { get { return this; } }

        readonly SynchronizationContext uiContext;
        string jobXml = "";
        int probeNumber;

        public AxHelixProducer()
        {
            uiContext = SynchronizationContext.Current;
            sourceProperties = new SourceProperties();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public string JobXMLString
        {
            get { return jobXml; }
            set
            {
                jobXml = value ?? "";
                ProbeInput(jobXml);
            }
        }

        public string JobFilename
        {
            set { JobXMLString = File.ReadAllText(value); }
        }

        public void ResetJob()
        {
            probeNumber++;
            jobXml = "";
            IsReady = false;
            sourceProperties = new SourceProperties();
        }

        /// <summary>
        /// Does nothing in this stub. The engine's control would start a preview of the job; this
        /// one runs nothing and raises no event.
        /// </summary>
        public void StartJobPreview()
        {
        }

        /// <summary>
        /// Each Validate method here reports the XML valid with no advisor messages and ignores the
        /// fix flag. The engine checks the XML and can correct it when fix is set.
        /// </summary>
        public ValidationReturn ValidateAudience(string xml, bool fix)
        {
            return new ValidationReturn { Valid = 1 };
        }

        public ValidationReturn ValidateServer(string xml, bool fix)
        {
            return new ValidationReturn { Valid = 1 };
        }

        /// <summary>
        /// The named file is never opened, so it counts as valid even when it is missing or
        /// unreadable.
        /// </summary>
        public ValidationReturn ValidateJobFile(string filename, bool fix)
        {
            return new ValidationReturn { Valid = 1 };
        }

        public ValidationReturn ValidateJob(string xml, bool fix)
        {
            return new ValidationReturn { Valid = 1 };
        }

        /// <summary>
        /// Always an empty array here, whatever the device, so the program finds no device dialogs.
        /// The engine would list a capture device's dialogs.
        /// </summary>
        public object GetAudioDeviceDialogNames(int device)
        {
            return new object[0];
        }

        public object GetVideoDeviceDialogNames(int device)
        {
            return new object[0];
        }

        /// <summary>
        /// Opens no dialog in this stub; the device and dialog arguments are both ignored.
        /// </summary>
        public void LoadAudioDeviceDialog(int device, string dialog)
        {
        }

        public void LoadVideoDeviceDialog(int device, string dialog)
        {
        }

        /// <summary>
        /// The code and area are ignored. Every message goes out as an info message through
        /// OnLogMessage, on the caller's thread and not posted to the UI context, rather than into
        /// the engine's own log.
        /// </summary>
        public void WriteToLog(eLogCode code, eLogFuncArea area, string message)
        {
            RaiseLogMessage(eLogCategory.hxLogCategoryInfo, message);
        }

        void Post(Action action)
        {
            if (uiContext != null)
                uiContext.Post(delegate { action(); }, null);
            else
                action();
        }

        void RaiseLogMessage(eLogCategory category, string message)
        {
            if (OnLogMessage != null)
                OnLogMessage(this, new _IProducerCtrlEvents_OnLogMessageEvent { eLogCategory = category, bstrMessageString = message, timeStamp = DateTime.Now });
        }

        void RaiseEvent(eProducerCrtlEventType type)
        {
            if (OnEvent != null)
                OnEvent(this, new _IProducerCtrlEvents_OnEventEvent { eEventType = type });
        }

        void RaiseSourceChanged()
        {
            if (OnSourceChanged != null)
                OnSourceChanged(this, new _IProducerCtrlEvents_OnSourceChangedEvent());
        }

        /// <summary>
        /// Reads the file input's name from the job and probes it on a worker thread. The result
        /// arrives on the UI thread: the source properties and IsReady, then OnSourceChanged; or,
        /// for an input that can't be read, an error log message, OnSourceChanged with empty
        /// properties and the input-error event.
        /// </summary>
        void ProbeInput(string xml)
        {
            int number = ++probeNumber;
            IsReady = false;
            sourceProperties = new SourceProperties();
            string filename = FindInputFilename(xml);
            string directory = Directory.GetCurrentDirectory();
            new Thread(delegate ()
            {
                SourceProperties found = filename == null ? null : Probe(filename, directory);
                Post(delegate
                {
                    if (number != probeNumber)
                        return;
                    if (found == null)
                    {
                        RaiseLogMessage(eLogCategory.hxLogCategoryError, "Can't read input " + (filename ?? ""));
                        RaiseSourceChanged();
                        RaiseEvent(eProducerCrtlEventType.hxEventInputError);
                        return;
                    }
                    sourceProperties = found;
                    IsReady = true;
                    RaiseSourceChanged();
                });
            }) { IsBackground = true }.Start();
        }

        static string FindInputFilename(string xml)
        {
            XmlElement input = FindFileInput(xml);
            return input == null ? null : input.GetAttribute("Filename");
        }

        /// <summary>
        /// A file input's name as a path here: backslashes are separators, and a relative name is
        /// in the given folder (the job's).
        /// </summary>
        static string InputPath(string filename, string directory)
        {
            string path = filename.Replace('\\', '/');
            return Path.IsPathRooted(path) ? path : Path.Combine(directory, path);
        }

        static SourceProperties Probe(string filename, string directory)
        {
            string path = InputPath(filename, directory);
            if (!File.Exists(path))
                return null;

            string output;
            try
            {
                ProcessStartInfo info = new ProcessStartInfo("ffprobe",
                    "-v error -show_entries format=duration:stream=codec_name,codec_type,width,height,avg_frame_rate,channels,sample_fmt,bits_per_sample -of default=noprint_wrappers=1 \"" + path + "\"");
                info.UseShellExecute = false;
                info.RedirectStandardOutput = true;
                info.CreateNoWindow = true;
                using (Process process = Process.Start(info))
                {
                    output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                        return null;
                }
            }
            catch (Exception)
            {
                return null;
            }

            SourceProperties properties = new SourceProperties();
            string codec = "";
            string type = "";
            bool hasStream = false;
            double size = new FileInfo(path).Length;
            foreach (string line in output.Split('\n'))
            {
                int equals = line.IndexOf('=');
                if (equals < 0)
                    continue;
                string key = line.Substring(0, equals).Trim();
                string value = line.Substring(equals + 1).Trim();
                switch (key)
                {
                    case "codec_name":
                        codec = value;
                        break;
                    case "codec_type":
                        type = value;
                        hasStream |= value == "video" || value == "audio";
                        if (value == "video") properties.VideoSource.Format = codec;
                        if (value == "audio") properties.AudioSource.Format = codec;
                        break;
                    case "width":
                        if (type != "video")
                            break;
                        properties.VideoSource.Width = ParseInt(value);
                        break;
                    case "height":
                        if (type != "video")
                            break;
                        properties.VideoSource.Height = ParseInt(value);
                        break;
                    case "avg_frame_rate":
                        if (type != "video")
                            break;
                        properties.VideoSource.Framerate = ParseRate(value);
                        break;
                    case "channels":
                        if (type != "audio")
                            break;
                        properties.AudioSource.Channels = ChannelsName(ParseInt(value));
                        break;
                    case "sample_fmt":
                        if (type != "audio")
                            break;
                        properties.AudioSource.BitDepth = SampleBits(value);
                        break;
                    case "bits_per_sample":
                        // Compressed audio has none; its decoded sample format gave the depth.
                        if (type != "audio" || ParseInt(value) == 0)
                            break;
                        properties.AudioSource.BitDepth = ParseInt(value);
                        break;
                    case "duration":
                        double seconds;
                        if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                            properties.Duration = (long)(seconds * 1000);
                        break;
                }
            }
            if (!hasStream)
                return null;
            foreach (object source in new object[] { properties.AudioSource, properties.VideoSource })
            {
                AudioSourceProperties audio = source as AudioSourceProperties;
                VideoSourceProperties video = source as VideoSourceProperties;
                if (audio != null && audio.Format != "")
                {
                    audio.FileName = filename; audio.FileSize = size; audio.Duration = properties.Duration; audio.SourceType = "file";
                }
                if (video != null && video.Format != "")
                {
                    video.FileName = filename; video.FileSize = size; video.Duration = properties.Duration; video.SourceType = "file";
                }
            }
            return properties;
        }

        static int ParseInt(string value)
        {
            int result;
            int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
            return result;
        }

        static double ParseRate(string value)
        {
            string[] parts = value.Split('/');
            double numerator, denominator = 1;
            if (!double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out numerator))
                return 0;
            if (parts.Length > 1 && (!double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out denominator) || denominator == 0))
                return 0;
            return numerator / denominator;
        }

        /// <summary>
        /// The bit depth of an ffmpeg sample format ("s16", "fltp", ...): 0 for an unknown one.
        /// </summary>
        static int SampleBits(string format)
        {
            switch (format.TrimEnd('p'))
            {
                case "u8": return 8;
                case "s16": return 16;
                case "s32": case "flt": return 32;
                case "s64": case "dbl": return 64;
            }
            return 0;
        }

        static string ChannelsName(int channels)
        {
            return channels == 6 ? "5.1" : channels.ToString(CultureInfo.InvariantCulture);
        }
    }
}
