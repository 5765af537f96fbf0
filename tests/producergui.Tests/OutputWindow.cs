using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using JobFile;
using lannera;
using Xunit;

namespace producergui.Tests
{
    /// <summary>
    /// Drives the output side of the main window the way a user does: inputs come in through the
    /// window's own add path, and buttons, lists and boxes are worked through their handlers.
    /// </summary>
    public static class OutputWindow
    {
        static string media;

        /// <summary>
        /// A short clip made with ffmpeg's test sources, in a folder of its own.
        /// </summary>
        public static string Media
        {
            get
            {
                if (media == null)
                {
                    string folder = Path.Combine(Path.GetTempPath(), "producergui-outputs-" + Process.GetCurrentProcess().Id);
                    Directory.CreateDirectory(folder);
                    string file = Path.Combine(folder, "clip.avi");
                    Process ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg",
                        "-y -loglevel error -f lavfi -i testsrc=duration=2:size=320x240:rate=25 -f lavfi -i sine=duration=2 -shortest -c:v mpeg4 -c:a pcm_s16le \"" + file + "\"")
                    { UseShellExecute = false });
                    ffmpeg.WaitForExit();
                    Assert.True(File.Exists(file));
                    media = file;
                }
                return media;
            }
        }

        public static T Field<T>(string name)
        {
            return (T)typeof(NewMainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(Gui.Window);
        }

        public static void SetField(string name, object value)
        {
            typeof(NewMainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(Gui.Window, value);
        }

        public static object Call(string name, params object[] args)
        {
            return typeof(NewMainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Gui.Window, args);
        }

        public static void Click(string handler)
        {
            Call(handler, null, EventArgs.Empty);
            Pump();
        }

        public static void Pump()
        {
            Gui.PumpUntil(() => false, 100);
        }

        public static ListView Outputs { get { return Field<ListView>("listViewOutput"); } }
        public static ListView Inputs { get { return Field<ListView>("listViewInput"); } }
        public static Output Selected { get { return Field<Output>("selectedOutput"); } }

        /// <summary>
        /// Adds the clip as a new input, as a dropped file is added, and returns its job.
        /// </summary>
        public static Top AddInput()
        {
            Call("addAFile", Media);
            Pump();
            return JobMan.jobMan.selectedJob;
        }

        public static void SelectInput(Top job)
        {
            Inputs.Items.Cast<ListViewItem>().First(item => item.Tag == job).Selected = true;
            Pump();
        }

        public static void SelectOutput(Output output)
        {
            Outputs.Items.Cast<ListViewItem>().First(item => ((JobAndOutPut)item.Tag).output == output).Selected = true;
            Pump();
        }

        /// <summary>
        /// Removes the jobs with the window's own remove-input button, so the window is left as
        /// it was found.
        /// </summary>
        public static void RemoveInputs(params Top[] jobs)
        {
            foreach (Top job in jobs)
            {
                if (!JobMan.jobMan.listJobs.Contains(job))
                    continue;
                SelectInput(job);
                Gui.Answer(DialogResult.OK);
                Click("pictureBoxRemoveInputfile_Click");
            }
        }

        /// <summary>
        /// The named stream element of an output, as the job writes it.
        /// </summary>
        public static XmlElement Stream(Top job, int output, string type)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(job.Serialize(Top.SerializeFormat.FILE));
            XmlNamespaceManager ns = new XmlNamespaceManager(document.NameTable);
            ns.AddNamespace("j", "http://ns.real.com/tools/job.3.0");
            ns.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            return (XmlElement)document.SelectNodes("//j:Output", ns)[output].SelectSingleNode(".//j:Stream[@xsi:type='" + type + "']", ns);
        }

        public static List<string> Items(string comboBox)
        {
            return Field<ComboBox>(comboBox).Items.Cast<object>().Select(item => item.ToString()).ToList();
        }
    }
}
