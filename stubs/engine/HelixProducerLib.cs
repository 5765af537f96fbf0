// Stand-in for the encoding engine's COM type library, as EncoderControl.cs and Validation.cs
// import it. The engine can't be had here; this holds only the types and members that the
// program uses. It is not the engine: it validates nothing and renders nothing.
using System;

namespace HelixProducerLib
{
    public enum eVideoScaleMode
    {
        hxVideoScaleModeStretchToFit,
        hxVideoScaleModeMaintainAspect
    }

    public enum eProducerCrtlEventType
    {
        hxEventAnalysisStarted,
        hxEventAnalysisFinished,
        hxEventEncodeStarted,
        hxEventEncodeFinished,
        hxEventDestinationStarted,
        hxEventDestinationListening,
        hxEventDestinationBroadcasting,
        hxEventDestinationReconnecting,
        hxEventDestinationFinished,
        hxEventDestinationError,
        hxEventAnalysisProgress,
        hxEventDestinationCanceled,
        hxEventDestinationMergeProgress,
        hxEventEncodeProgress,
        hxEventInputFinished,
        hxEventInputError
    }

    public enum eLogCategory
    {
        hxLogCategoryVerbose,
        hxLogCategoryError,
        hxLogCategoryInfo,
        hxLogCategoryWarning
    }

    /// <summary>
    /// Has no members in this stub, unlike the type library's list of log codes, so any value
    /// passed to WriteToLog is a bare cast and is ignored there.
    /// </summary>
    public enum eLogCode
    {
    }

    /// <summary>
    /// Also empty in this stub; the functional area given to WriteToLog is only a cast and never
    /// used.
    /// </summary>
    public enum eLogFuncArea
    {
    }

    public class NameValuePair
    {
        public string Name = "";
        public string Value = "";
    }

    public class SettingsAdvisorMessage
    {
        public string Level = "";
        public int MessageID;
        public string Title = "";
        public string Message = "";
        public NameValuePair[] Param;
    }

    public class ValidationReturn
    {
        public int Valid;
        public SettingsAdvisorMessage[] Message = new SettingsAdvisorMessage[0];
    }

    public class PrefilterVideoCropSettings
    {
        public int Enabled;
        public int CropLeft;
        public int CropTop;
        public int CropRight;
        public int CropBottom;
    }

    public class PrefilterVideoDeinterlaceSettings
    {
        public int Enabled;
        public int Manual;
        public int Deinterlace;
        public int InverseTelecine;
    }

    public class PrefilterVideoNoiseReductionSettings
    {
        public int Enabled;
        public int Level;
    }

    public class PrefilterVideoResizeSettings
    {
        public int Enabled;
        public int ResizeWidth;
        public int ResizeHeight;
    }

    public class PrefilterVideoBlackLevelSettings
    {
        public int Enabled;
    }

    public class PrefilterLogoOverlaySettings
    {
        public int Enabled;
        public string FileName = "";
        public double Scale;
        public double Visibility;
        public string X = "";
        public string Y = "";
    }

    public interface IProducerCtrlStatistics
    {
        JobStatistics JobStats { get; }
    }

    public class JobStatistics
    {
        public OutputStats[] Outputs = new OutputStats[0];
    }

    public class OutputStats
    {
        public string Name = "";
        public OutputStreamStats[] OutputStreams = new OutputStreamStats[0];
        public OutputDestinationServerStats[] OutputDestinationServers = new OutputDestinationServerStats[0];
        public OutputDestinationFileStats[] OutputDestinationFiles = new OutputDestinationFileStats[0];
    }

    public class OutputStreamStats
    {
        public string Name = "";
        public int AudioBitrate;
        public int VideoBitrateAvg;
        public int VideoBitrateMax;
        public double VideoFPS;
        public double VideoFPSMin;
        public int VideoQualityIndex;
        public int VideoQualityMin;
    }

    public class OutputDestinationServerStats
    {
        public string Name = "";
        public int MediaBitrate;
        public int PacketizedBitrate;
        public double PacketsSent;
        public double PacketsResent;
        public int AvgLatency;
        public int MaxLatency;
    }

    public class OutputDestinationFileStats
    {
        public int ClipSize;
        public long DiskSpaceAvailable;
    }

    public class HelixProducerPreferenceProperties
    {
        public AudioSignalDetectionProperties AudioSignalDetection = new AudioSignalDetectionProperties();
        public VideoSignalDetectionProperties VideoSignalDetection = new VideoSignalDetectionProperties();
        public FileLocationsProperties FileLocations = new FileLocationsProperties();
        public LogFileProperties LogFile = new LogFileProperties();
        public LogEventsProperties LogEvents = new LogEventsProperties();
        public SNMPProperties SNMP = new SNMPProperties();
    }

    public class AudioSignalDetectionProperties
    {
        public int Disabled;
        public int ChannelImbalanceReportingInterval;
        public int ChannelImbalanceThresholdDuration;
        public int ClippingReportingInterval;
        public int ClippingThresholdDuration;
        public int OutOfPhaseReportingInterval;
        public int OutOfPhaseThresholdDuration;
        public int SilenceReportingInterval;
        public float SilenceThreshold;
        public int SilenceThresholdDuration;
    }

    public class VideoSignalDetectionProperties
    {
        public int Disabled;
        public int FramePollInterval;
        public float FrozenSignalComplexityChangeThreshold;
        public int FrozenSignalReportingInterval;
        public int FrozenSignalThresholdDuration;
        public float NoisySignalComplexityThreshold;
        public int NoisySignalReportingInterval;
        public int NoisySignalThresholdDuration;
        public float NoSignalComplexityThreshold;
        public int NoSignalReportingInterval;
        public int NoSignalThresholdDuration;
    }

    public class FileLocationsProperties
    {
        public string AudiencesDirectory = "";
        public string LicenseDirectory = "";
        public string ServersDirectory = "";
        public string TempDirectory = "";
    }

    public class LogFileProperties
    {
        public int Disabled;
        public string Category = "";
        public int EnableRolling;
        public string Format = "";
        public string FormatSeparator = "";
        public string FunctionalArea = "";
        public string LogFilename = "";
        public int RollSize;
        public string RollTimeIntervalType = "";
        public string RollType = "";
    }

    public class LogEventsProperties
    {
        public int Disabled;
        public string Category = "";
        public string FunctionalArea = "";
    }

    public class SNMPProperties
    {
        public int Disabled;
        public string MasterAddress = "";
        public int MasterPort;
        public int SendTraps;
        public int Trap_CPUUsage;
        public int Trap_MemUsage1;
        public int Trap_MemUsage2;
        public int Trap_MemUsage3;
        public int TrapRepeatInterval;
    }
}
