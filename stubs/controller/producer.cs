// Stand-in for the outside encoding engine's controller, producer.exe. The program starts it as
// "producer.exe -j <job file> -gui" and reads its reports through MsgReader's pipe. This stand-in
// reads the job file, connects to the pipe, and for each output of the job in turn sends percent
// records (an int, then a string, as BinaryWriter writes them) with the message
// "Transcoding is running output N: P%". It writes each output's file at the path that the job
// names; the file holds the output's settings from the job, not media. Its pace follows the
// input's duration, which it asks ffprobe (Debian's ffmpeg package) for: one tenth of the
// duration per output. It ends after the last output's 100 percent, or at once when the program
// sends the string "stop". A job file or input that it can't read is reported as an error message.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using System.Xml;

namespace Producer
{
    static class Program
    {
        const string PipeName = "producergui_controller";
        const string XsiNamespace = "http://www.w3.org/2001/XMLSchema-instance";

        /// <summary>
        /// How long the controller stays after its last report before it ends, so that the
        /// program reads the report before it sees the controller gone.
        /// </summary>
        const int Linger = 500;

        static BinaryWriter writer;

        static int Main(string[] args)
        {
            string jobFile = null;
            for (int i = 0; i < args.Length - 1; i++)
            {
                if (args[i] == "-j")
                {
                    jobFile = args[i + 1];
                }
            }

            NamedPipeClientStream pipe = new NamedPipeClientStream(".", PipeName, PipeDirection.InOut);
            try
            {
                pipe.Connect(30000);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("producer: can't connect to the program: " + e.Message);
                return 1;
            }
            writer = new BinaryWriter(pipe, Encoding.UTF8);
            Thread listener = new Thread(delegate () { Listen(pipe); });
            listener.IsBackground = true;
            listener.Start();

            XmlDocument job = new XmlDocument();
            try
            {
                job.Load(jobFile);
            }
            catch (Exception e)
            {
                return Fail("Error: can't read job file " + jobFile + ": " + e.Message);
            }

            string input = null;
            foreach (XmlElement element in job.GetElementsByTagName("Input", "*"))
            {
                if (element.GetAttribute("type", XsiNamespace) == "AVFileInput")
                {
                    input = Attribute(element, "Filename");
                }
            }
            XmlNodeList outputs = job.GetElementsByTagName("Output", "*");
            if (input == null || outputs.Count == 0)
            {
                return Fail("Error: job file " + jobFile + " names no input file or no output");
            }

            double seconds = Duration(input);
            if (seconds <= 0)
            {
                return Fail("Error: can't read input file " + input);
            }
            // One tenth of the duration per output, in ten steps.
            int step = (int)Math.Min(1000, Math.Max(10, seconds * 10));

            for (int n = 1; n <= outputs.Count; n++)
            {
                XmlElement output = (XmlElement)outputs[n - 1];
                for (int percent = 0; percent <= 100; percent += 10)
                {
                    if (percent == 100)
                    {
                        string error = WriteOutput(output);
                        if (error != null)
                        {
                            return Fail("Error: can't write output " + n + ": " + error);
                        }
                    }
                    Send(percent, "Transcoding is running output " + n + ": " + percent + "%");
                    Thread.Sleep(step);
                }
            }
            Thread.Sleep(Linger);
            return 0;
        }

        /// <summary>
        /// Reads what the program sends. "stop", or the program closing the pipe, ends the
        /// controller at once.
        /// </summary>
        static void Listen(Stream pipe)
        {
            BinaryReader reader = new BinaryReader(pipe, Encoding.UTF8);
            try
            {
                while (reader.ReadString() != "stop")
                {
                }
            }
            catch (Exception)
            {
            }
            Environment.Exit(2);
        }

        static void Send(int percent, string message)
        {
            lock (writer)
            {
                writer.Write(percent);
                writer.Write(message);
                writer.Flush();
            }
        }

        /// <summary>
        /// Reports the error and ends.
        /// </summary>
        static int Fail(string message)
        {
            Send(0, message);
            Thread.Sleep(Linger);
            return 1;
        }

        /// <summary>
        /// Writes the output's file destinations. Returns the error, or null.
        /// </summary>
        static string WriteOutput(XmlElement output)
        {
            foreach (XmlElement destination in output.GetElementsByTagName("Destination", "*"))
            {
                if (destination.GetAttribute("type", XsiNamespace) != "FileDestination")
                {
                    continue;
                }
                // The job names Windows paths; here the separator is the platform's.
                string path = Attribute(destination, "Filename").Replace('\\', Path.DirectorySeparatorChar);
                try
                {
                    File.WriteAllText(path, output.OuterXml);
                }
                catch (Exception e)
                {
                    return path + ": " + e.Message;
                }
            }
            return null;
        }

        /// <summary>
        /// The job file's attribute names match without regard to case.
        /// </summary>
        static string Attribute(XmlElement element, string name)
        {
            foreach (XmlAttribute attribute in element.Attributes)
            {
                if (string.Equals(attribute.LocalName, name, StringComparison.OrdinalIgnoreCase))
                {
                    return attribute.Value;
                }
            }
            return "";
        }

        /// <summary>
        /// The input's duration in seconds from ffprobe, or 0 when it can't be read.
        /// </summary>
        static double Duration(string input)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo("ffprobe", "-v error -show_entries format=duration -of csv=p=0 \"" + input + "\"");
                info.UseShellExecute = false;
                info.RedirectStandardOutput = true;
                using (Process ffprobe = Process.Start(info))
                {
                    string output = ffprobe.StandardOutput.ReadToEnd();
                    ffprobe.WaitForExit();
                    double seconds;
                    if (ffprobe.ExitCode == 0 && double.TryParse(output.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    {
                        return seconds;
                    }
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }
    }
}
