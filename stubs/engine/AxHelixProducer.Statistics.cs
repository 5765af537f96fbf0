// Stand-in for the encoding engine's ActiveX control (see AxHelixProducer.cs): this part gives
// the statistics of the running job (Statistics, JobStats), one row for each audience of each
// output, by their names in the job. Nothing is encoded here, so an audience's bitrates and
// quality are its settings in the job; its frame rate is the rate at which the run reads the
// input's frames (ffmpeg's progress report, see AxHelixProducer.Run.cs), at most the audience's
// maximum frame rate, with the lowest rate of the run so far. An output with a file destination
// also reports the size that its file reaches at those bitrates over the part of the input read
// so far, and the free space of the disk that holds it. No server is fed, so there are no server
// statistics. Outside a run there are none at all.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using HelixProducerLib;

namespace AxHelixProducerLib
{
    public partial class AxHelixProducer
    {
        const string SchemaInstance = "http://www.w3.org/2001/XMLSchema-instance";

        readonly object statisticsLock = new object();
        int statisticsRun;
        double framesPerSecond;
        double lowestFramesPerSecond;
        double secondsRead;

        public JobStatistics JobStats
        {
            get
            {
                JobStatistics statistics = new JobStatistics();
                if (!IsRunning)
                    return statistics;
                XmlDocument document = new XmlDocument();
                try
                {
                    document.LoadXml(jobXml);
                }
                catch (XmlException)
                {
                    return statistics;
                }
                double fps = 0, lowest = 0, seconds = 0;
                lock (statisticsLock)
                {
                    if (statisticsRun == runNumber)
                    {
                        fps = framesPerSecond;
                        lowest = lowestFramesPerSecond;
                        seconds = secondsRead;
                    }
                }

                List<OutputStats> outputs = new List<OutputStats>();
                foreach (XmlElement output in document.GetElementsByTagName("Output", "*"))
                {
                    OutputStats outputStats = new OutputStats { Name = output.GetAttribute("Name") };
                    List<OutputStreamStats> audiences = new List<OutputStreamStats>();
                    long bitrate = 0;
                    foreach (XmlElement audience in output.GetElementsByTagName("Audience", "*"))
                    {
                        OutputStreamStats audienceStats = new OutputStreamStats { Name = audience.GetAttribute("Name") };
                        foreach (XmlElement stream in audience.GetElementsByTagName("Stream", "*"))
                        {
                            string type = stream.GetAttribute("type", SchemaInstance);
                            if (type == "AudioStream" && output.GetAttribute("DisableAudio") != "true")
                                audienceStats.AudioBitrate = (int)Number(stream, "AvgBitrate");
                            if (type == "VideoStream" && output.GetAttribute("DisableVideo") != "true")
                            {
                                double maximum = Number(stream, "MaxFramerate");
                                audienceStats.VideoBitrateAvg = (int)Number(stream, "AvgBitrate");
                                audienceStats.VideoBitrateMax = Math.Max(audienceStats.VideoBitrateAvg, (int)Number(stream, "MaxBitrate"));
                                audienceStats.VideoFPS = maximum > 0 ? Math.Min(fps, maximum) : fps;
                                audienceStats.VideoFPSMin = maximum > 0 ? Math.Min(lowest, maximum) : lowest;
                                audienceStats.VideoQualityIndex = (int)Number(stream, "Quality");
                                audienceStats.VideoQualityMin = audienceStats.VideoQualityIndex;
                            }
                        }
                        bitrate += audienceStats.AudioBitrate + audienceStats.VideoBitrateAvg;
                        audiences.Add(audienceStats);
                    }
                    outputStats.OutputStreams = audiences.ToArray();
                    foreach (XmlElement destination in output.GetElementsByTagName("Destination", "*"))
                    {
                        if (destination.GetAttribute("type", SchemaInstance) != "FileDestination")
                            continue;
                        OutputDestinationFileStats file = new OutputDestinationFileStats();
                        file.ClipSize = (int)Math.Min(int.MaxValue, bitrate * seconds / 8);
                        file.DiskSpaceAvailable = FreeSpace(destination.GetAttribute("Filename"));
                        outputStats.OutputDestinationFiles = new OutputDestinationFileStats[] { file };
                        break;
                    }
                    outputs.Add(outputStats);
                }
                statistics.Outputs = outputs.ToArray();
                return statistics;
            }
        }

        /// <summary>
        /// Takes a line of ffmpeg's progress report during the given run: the frame rate of its
        /// reading ("fps=") and the position it has read to ("out_time_us="). Called on the run's
        /// reading thread.
        /// </summary>
        void ReadStatistics(int run, string line)
        {
            int equals = line.IndexOf('=');
            double value;
            if (equals < 0 || !double.TryParse(line.Substring(equals + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return;
            lock (statisticsLock)
            {
                if (statisticsRun != run)
                {
                    statisticsRun = run;
                    framesPerSecond = lowestFramesPerSecond = secondsRead = 0;
                }
                switch (line.Substring(0, equals))
                {
                    case "fps":
                        framesPerSecond = value;
                        if (value > 0 && (lowestFramesPerSecond == 0 || value < lowestFramesPerSecond))
                            lowestFramesPerSecond = value;
                        break;
                    case "out_time_us":
                        secondsRead = Math.Max(0, value / 1000000);
                        break;
                }
            }
        }

        static double Number(XmlElement element, string attribute)
        {
            double value;
            double.TryParse(element.GetAttribute(attribute), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            return value;
        }

        /// <summary>
        /// The free space of the mounted disk that holds the given file (a relative name is in the
        /// current folder, the job's).
        /// </summary>
        static long FreeSpace(string filename)
        {
            string path = Path.GetFullPath(filename.Replace('\\', '/'));
            DriveInfo disk = null;
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                string root = drive.RootDirectory.FullName.TrimEnd('/') + "/";
                if (path.StartsWith(root) && (disk == null || root.Length > disk.RootDirectory.FullName.TrimEnd('/').Length + 1))
                    disk = drive;
            }
            return disk == null ? 0 : disk.AvailableFreeSpace;
        }
    }
}
