// Stand-in for the encoding engine's ActiveX control (see AxHelixProducer.cs): this part runs
// the job that the program hands it (StartJob, StopJob, CancelJob). The job's file input is
// read by ffmpeg (Debian's ffmpeg package) at the input's own pace (-re), from the job's start
// position to its end position, and ffmpeg's progress reports become OnProgress events over the
// input's duration. It writes no output files: the engine's codecs can't be had here.
// Events arrive on the UI thread: OnJobStarted; then OnProgress, each followed by
// OnSourceChanged (the source's position has moved; the program refreshes its state display on
// that event); then OnJobDone once the input has been read to its end or the job was stopped.
// A cancelled job ends without OnJobDone; a run that fails logs ffmpeg's error.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using HelixProducerLib;

namespace AxHelixProducerLib
{
    public partial class AxHelixProducer
    {
        Process encoder;
        int runNumber;

        public void StartJob()
        {
            if (IsRunning)
                return;
            XmlElement input = FindFileInput(jobXml);
            string path = input == null ? "" : InputPath(input.GetAttribute("Filename"), Directory.GetCurrentDirectory());
            if (path == "" || !File.Exists(path))
                throw new InvalidOperationException("The job has no input file to encode.");

            double start = ParseDuration(input.GetAttribute("StartPosition"));
            double end = ParseDuration(input.GetAttribute("EndPosition"));
            if (end <= start)
                end = sourceProperties.Duration / 1000.0;
            double length = end - start;

            string arguments = "-hide_banner -nostats -loglevel error -re";
            if (start > 0)
                arguments += " -ss " + start.ToString("0.###", CultureInfo.InvariantCulture);
            arguments += " -i \"" + path + "\"";
            if (length > 0)
                arguments += " -t " + length.ToString("0.###", CultureInfo.InvariantCulture);
            arguments += " -f null - -progress pipe:1";
            ProcessStartInfo info = new ProcessStartInfo("ffmpeg", arguments);
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.CreateNoWindow = true;
            Process process = Process.Start(info);
            StringBuilder errors = new StringBuilder();
            process.ErrorDataReceived += delegate (object sender, DataReceivedEventArgs e)
            {
                if (e.Data != null)
                    lock (errors) errors.AppendLine(e.Data);
            };
            process.BeginErrorReadLine();

            int number = ++runNumber;
            encoder = process;
            IsRunning = true;
            Post(delegate
            {
                if (number == runNumber && OnJobStarted != null)
                    OnJobStarted(this, EventArgs.Empty);
            });
            new Thread(delegate ()
            {
                string line;
                while ((line = process.StandardOutput.ReadLine()) != null)
                {
                    ReadStatistics(number, line);
                    long microseconds;
                    if (!line.StartsWith("out_time_us=") || !long.TryParse(line.Substring(12), NumberStyles.Integer, CultureInfo.InvariantCulture, out microseconds))
                        continue;
                    double seconds = Math.Max(0, microseconds / 1000000.0);
                    int percent = length > 0 ? (int)Math.Min(100, seconds * 100 / length) : 0;
                    Post(delegate
                    {
                        if (number == runNumber)
                            RaiseProgress(percent, seconds);
                    });
                }
                process.WaitForExit();
                bool completed = process.ExitCode == 0;
                Post(delegate
                {
                    if (number != runNumber)
                        return;
                    if (!completed)
                        RaiseLogMessage(eLogCategory.hxLogCategoryError, "Encoding failed: " + errors.ToString().Trim());
                    EndRun(completed);
                });
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Ends the run as a finished job: ffmpeg is asked to quit ("q"), and is ended if it
        /// doesn't within five seconds. The control is no longer running when this returns.
        /// </summary>
        public void StopJob()
        {
            Process process = encoder;
            if (process == null)
                return;
            runNumber++;
            try
            {
                process.StandardInput.Write('q');
                process.StandardInput.Flush();
            }
            catch (IOException)
            {
            }
            if (!process.WaitForExit(5000))
                process.Kill();
            EndRun(true);
        }

        /// <summary>
        /// Ends the run at once, as an abandoned job (no OnJobDone).
        /// </summary>
        public void CancelJob()
        {
            Process process = encoder;
            if (process == null)
                return;
            runNumber++;
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit(5000);
            EndRun(false);
        }

        void EndRun(bool done)
        {
            encoder = null;
            IsRunning = false;
            Post(delegate
            {
                if (done && OnJobDone != null)
                    OnJobDone(this, EventArgs.Empty);
                RaiseSourceChanged();
            });
        }

        void RaiseProgress(int percent, double seconds)
        {
            if (OnProgress != null)
                OnProgress(this, new _IProducerCtrlEvents_OnProgressEvent { lPercentProgress = percent, lfTimeInSeconds = seconds });
            RaiseSourceChanged();
        }

        static XmlElement FindFileInput(string xml)
        {
            XmlDocument document = new XmlDocument();
            try
            {
                document.LoadXml(xml);
            }
            catch (XmlException)
            {
                return null;
            }
            foreach (XmlElement input in document.GetElementsByTagName("Input", "*"))
            {
                if (input.GetAttribute("type", SchemaInstance).Equals("AVFileInput", StringComparison.OrdinalIgnoreCase))
                    return input;
            }
            return null;
        }

        /// <summary>
        /// Reads a job file's duration, "[[[days:]hours:]minutes:]seconds[.fraction]", as
        /// seconds; an empty text is 0.
        /// </summary>
        static double ParseDuration(string text)
        {
            double[] units = { 1, 60, 3600, 86400 };
            string[] parts = text.Split(':');
            double seconds = 0;
            for (int i = 0; i < parts.Length && i < units.Length; i++)
            {
                double value;
                double.TryParse(parts[parts.Length - 1 - i], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
                seconds += value * units[i];
            }
            return seconds;
        }
    }
}
