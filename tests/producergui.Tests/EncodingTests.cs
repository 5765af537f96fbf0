/*
 * Drives the main window on the UI thread that Gui runs: it calls the window's private handlers
 * through reflection and polls its state with Until. Most tests make small media with ffmpeg in a
 * per-test temporary folder, add it as a job, press Start, then wait for isEncoding to clear and
 * check the job status, the status column of the output list and the output files. The last two
 * tests open the MsgReader pipe themselves through FakeController. They first set the window's
 * encoding fields by hand, so they can send the controller's records one at a time. The
 * constructor and Dispose bracket every test: the licence is applied first, and afterwards
 * encoding is stopped and all jobs are removed, so each test starts from an empty job list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using JobFile;
using lannera;
using Xunit;

namespace producergui.Tests
{
    /// <summary>
    /// Encoding from the main window: Start, batch, Stop, a failed job and closing while encoding,
    /// through the controller stand-in (producer.exe) and MsgReader; then the rules of the
    /// controller's records, with the test in the controller's place.
    /// </summary>
    public class EncodingTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID per instance keeps one test's media and outputs apart from another's;
        /// Dispose deletes the folder with its contents.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "producergui-encoding-" + Guid.NewGuid().ToString("N"));

        public EncodingTests()
        {
            Directory.CreateDirectory(folder);
            Gui.Run(delegate { Licence.Apply(); });
        }

        public void Dispose()
        {
            // Stopping first keeps a test that failed mid-encoding from leaving its controller
            // running into the next test; Until's false result after 30 s is ignored here.
            Gui.Run(delegate { Window.OnStopJob(); });
            Until(() => !Window.isInSingleEncodingJob && !Window.isEncoding);
            Gui.Run(delegate
            {
                if (JobMan.jobMan.listJobs.Count > 0)
                {
                    // The remove-all click asks for confirmation in a modal dialog, so the OK
                    // answer is queued before the click that opens it.
                    Gui.Answer(DialogResult.OK);
                    Call("pictureBoxRemoveAllInputfile_Click", null, EventArgs.Empty);
                }
            });
            Directory.Delete(folder, true);
        }

        static NewMainForm Window
        {
            get { return Gui.Window; }
        }

        static void Call(string name, params object[] args)
        {
            // Must run on the UI thread, inside Gui.Run, because it calls the window's handlers
            // directly; an exception thrown by a handler reaches the caller wrapped in a
            // TargetInvocationException.
            typeof(NewMainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Window, args);
        }

        /// <summary>
        /// Waits on the test's thread, while the window's own message loop runs, until the
        /// condition (checked on the UI thread) holds.
        /// </summary>
        static bool Until(Func<bool> condition, int timeoutMilliseconds = 30000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Each check is a full Invoke round trip, so the condition reads the window between
            // messages; with the 20 ms sleep, the default 30 s allows at most about 1500 checks.
            // Returns false instead of throwing, which is why callers wrap it in Assert.True.
            while (!Gui.Run(condition))
            {
                if (watch.ElapsedMilliseconds > timeoutMilliseconds)
                    return false;
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Makes a small video file of the given length with ffmpeg's lavfi source. The stand-in
        /// controller spends a tenth of it on each output.
        /// </summary>
        string Media(string name, int seconds)
        {
            string path = Path.Combine(folder, name);
            // Needs ffmpeg on the PATH: a 320x240 test pattern at 5 frames per second, MPEG-4 at
            // 50 kb/s; -y overwrites an existing file, so 5 seconds gives 25 frames.
            Process ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg",
                "-v error -y -f lavfi -i testsrc=size=320x240:rate=5:duration=" + seconds + " -c:v mpeg4 -b:v 50k \"" + path + "\"") { UseShellExecute = false });
            ffmpeg.WaitForExit();
            Assert.Equal(0, ffmpeg.ExitCode);
            return path;
        }

        /// <summary>
        /// Adds the file through the window's add-file path, which gives the job its default
        /// output, and then the given number of outputs more through the add-output button.
        /// </summary>
        static Top Add(string path, int moreOutputs = 0)
        {
            // Adding and reading Last happen in one UI-thread call, so the job returned is the one
            // this call appended; moreOutputs = 1 gives a job of two outputs.
            return Gui.Run(delegate
            {
                Call("addAFile", path);
                for (int i = 0; i < moreOutputs; i++)
                    Call("pictureBoxAddOutput_Click", null, EventArgs.Empty);
                return JobMan.jobMan.listJobs.Last();
            });
        }

        static void Start()
        {
            Gui.Run(delegate { Call("toolStripButtonStart_MouseClick", null, EventArgs.Empty); });
        }

        /// <summary>
        /// The status column of the job's output rows.
        /// </summary>
        static string[] Rows(Top job)
        {
            // Find searches all child controls, and [0] throws if the list is absent. Rows of
            // other jobs are skipped by the Tag's job, and the remaining order is taken as output
            // order, so index 1 is output 2.
            return Gui.Run(() => ((ListView)Window.Controls.Find("listViewOutput", true)[0]).Items.Cast<ListViewItem>()
                .Where(row => ((JobAndOutPut)row.Tag).job == job).Select(row => row.SubItems[1].Text).ToArray());
        }

        static int Percent(Top job, int row)
        {
            int percent;
            // Returns -1 whenever the column holds text rather than a number (a status string such
            // as the success text), so a test's ">= 0" means a percent is showing.
            return int.TryParse(Rows(job)[row], out percent) ? percent : -1;
        }

        static string Status(Top.JobStatus status)
        {
            // The expected text comes from the program's own status strings, through the job
            // list's empty job, so the tests need no copy of them.
            return JobMan.jobMan.emptyJob.GetStatusString(status);
        }

        static string OutputFile(Output output)
        {
            // The job stores paths with backslashes; they are turned into the platform separator
            // so File.Exists works on Unix, e.g. "out\a.mp4" becomes "out/a.mp4".
            return output.FileDestination.FileName.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Whether the process is still running. (The window disposes its controller's Process
        /// once the controller has ended.)
        /// </summary>
        static bool Running(int pid)
        {
            try
            {
                // GetProcessById throws ArgumentException when no process has that id, which
                // counts here as ended.
                return !Process.GetProcessById(pid).HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        static string Messages()
        {
            return Gui.Run(() => Window.Controls.Find("textboxErrorMsg", true)[0].Text);
        }

        [Fact]
        public void StartEncodesOneInputToItsOutputWithRisingPercent()
        {
            Top job = Add(Media("one.mp4", 5));
            Assert.Single(job.OutputSection.Outputs);
            List<int> seen = new List<int>();
            Start();
            Assert.True(Until(delegate
            {
                int percent = Percent(job, 0);
                // Only changes are recorded and -1 is skipped, so seen is the sequence of distinct
                // percents the row showed.
                if (percent >= 0 && (seen.Count == 0 || seen.Last() != percent))
                    seen.Add(percent);
                return !Window.isEncoding;
            }));
            Assert.Equal(Top.JobStatus.SUCCEED, job.Status);
            Assert.Equal(new[] { Status(Top.JobStatus.SUCCEED) }, Rows(job));
            Assert.True(seen.Count >= 3, string.Join(",", seen));
            // Sorting leaves seen unchanged only if the percent never went down, and since equal
            // neighbours are never recorded it rose strictly.
            Assert.Equal(seen.OrderBy(p => p), seen);
            Assert.True(File.Exists(OutputFile(job.OutputSection.Outputs[0])));
        }

        [Fact]
        public void BatchEncodesEachJobInTurnUntilAllAreDone()
        {
            Top first = Add(Media("first.mp4", 3), 1);
            Top second = Add(Media("second.mp4", 3));
            Assert.Equal(2, first.OutputSection.Outputs.Count);
            bool firstDoneWhileSecondRuns = false;
            Start();
            Assert.True(Until(delegate
            {
                if (JobMan.jobMan.selectedJob == second && Percent(second, 0) >= 0)
                    firstDoneWhileSecondRuns |= Rows(first).All(text => text == Status(Top.JobStatus.SUCCEED));
                return !Window.isEncoding;
            }));
            Assert.True(firstDoneWhileSecondRuns);
            Assert.Equal(Top.JobStatus.SUCCEED, first.Status);
            Assert.Equal(Top.JobStatus.SUCCEED, second.Status);
            Assert.Equal(new[] { Status(Top.JobStatus.SUCCEED) }, Rows(second));
            foreach (Output output in first.OutputSection.Outputs.Concat(second.OutputSection.Outputs))
                Assert.True(File.Exists(OutputFile(output)), OutputFile(output));
        }

        [Fact]
        public void StopEndsTheControllerAndFailsTheJobAndStartRunsItAgain()
        {
            Top job = Add(Media("long.mp4", 20));
            Start();
            // Waiting for 20% of a 20-second input makes sure Stop lands mid-encode.
            Assert.True(Until(() => Percent(job, 0) >= 20));
            // The id is taken before Stop because the window clears pController afterwards, as
            // asserted below.
            int controller = Window.pController.Id;
            Gui.Run(delegate { Call("toolStripButtonStop_MouseClick", null, EventArgs.Empty); });
            // Checked right after the click returns, without waiting, so the Stop handler must end
            // the controller before it returns.
            Assert.False(Running(controller));
            Assert.True(Until(() => !Window.isInSingleEncodingJob));
            Assert.Equal(Top.JobStatus.FAIL, job.Status);
            Assert.False(Window.isEncoding);
            Assert.Null(Window.pController);
            Assert.False(File.Exists(OutputFile(job.OutputSection.Outputs[0])));

            Start();
            // isEncoding is true as soon as the click handler returns.
            Assert.True(Window.isEncoding);
            Assert.True(Until(() => !Window.isEncoding));
            Assert.Equal(Top.JobStatus.SUCCEED, job.Status);
            Assert.True(File.Exists(OutputFile(job.OutputSection.Outputs[0])));
        }

        [Fact]
        public void AJobTheControllerReportsFailedShowsItsMessageAndIsMarkedFailed()
        {
            string notMedia = Path.Combine(folder, "notmedia.mp4");
            File.WriteAllText(notMedia, "not a media file");
            Top job = Add(notMedia);
            Start();
            Assert.True(Until(() => !Window.isEncoding));
            Assert.Equal(Top.JobStatus.FAIL, job.Status);
            Assert.Equal(new[] { Status(Top.JobStatus.FAIL) }, Rows(job));
            // The message has to carry the input's full path after the quoted phrase.
            Assert.Contains("can't read input file " + notMedia, Messages());
        }

        [Fact]
        public void ClosingTheWindowWhileEncodingAsksFirstThenStops()
        {
            Top job = Add(Media("long.mp4", 20));
            Start();
            Assert.True(Until(() => Percent(job, 0) >= 0));
            Label close = Gui.Run(() => (Label)Window.Controls.Find("closeWindow", true)[0]);
            int closings = 0;
            // Cancelling every FormClosing keeps the shared window open for the later tests, while
            // closings counts the attempts; the finally block detaches it even when an assert
            // fails.
            FormClosingEventHandler keepOpen = delegate (object sender, FormClosingEventArgs e)
            {
                closings++;
                e.Cancel = true;
            };
            Gui.Run(delegate { Window.FormClosing += keepOpen; });
            try
            {
                int dialogs = Gui.Dialogs.Count;
                // Cancel: exactly one dialog appears, with the caption prefix checked below, no
                // close is attempted, and encoding and the controller go on.
                Gui.Answer(DialogResult.Cancel);
                Gui.Run(delegate { Call("closeWindow_MouseUp", close, EventArgs.Empty); });
                Assert.StartsWith("关闭窗口: ", Gui.Dialogs.Last());
                Assert.Equal(dialogs + 1, Gui.Dialogs.Count);
                Assert.Equal(0, closings);
                Assert.True(Window.isEncoding);
                int controller = Window.pController.Id;
                Assert.True(Running(controller));

                // OK: a second dialog, one close attempt (cancelled by keepOpen), the controller
                // ended by the time the handler returns, and the job failed.
                Gui.Answer(DialogResult.OK);
                Gui.Run(delegate { Call("closeWindow_MouseUp", close, EventArgs.Empty); });
                Assert.Equal(dialogs + 2, Gui.Dialogs.Count);
                Assert.Equal(1, closings);
                Assert.False(Running(controller));
                Assert.True(Until(() => !Window.isInSingleEncodingJob));
                Assert.Equal(Top.JobStatus.FAIL, job.Status);
            }
            finally
            {
                Gui.Run(delegate { Window.FormClosing -= keepOpen; });
            }
        }

        [Fact]
        public void AnOutputWithoutABitrateGetsTheBitrateTheProbeMeasuresInTheInput()
        {
            Top job = Add(Media("probe.mp4", 1));
            VideoStream video = job.OutputSection.Outputs[0].Audiences[0].VideoStream;
            // Both rates are zeroed on the first output's first audience, so the encode must fill
            // them in from the probe.
            video.AvgBitrate = 0;
            video.MaxBitrate = 0;
            Start();
            Assert.True(Until(() => !Window.isEncoding));
            Assert.Equal(Top.JobStatus.SUCCEED, job.Status);
            // A 320x240 picture at about 50 kb/s keeps its measured rate (the fallback would be 2 Mb/s).
            Assert.InRange(video.AvgBitrate, 10000, 200000);
            // The peak rate is set to four times the average, e.g. 50000 gives 200000.
            Assert.Equal(4 * video.AvgBitrate, video.MaxBitrate);
            // lastjob.xml in the temporary folder must carry the rate that was filled in, so it is
            // written after the probe.
            Assert.Contains("AvgBitrate=\"" + video.AvgBitrate + "\"", File.ReadAllText(Path.Combine(Path.GetTempPath(), "lastjob.xml")));
        }

        /// <summary>
        /// The test takes the controller's place: it sends records through the pipe to the
        /// window's reader thread, and a placeholder process stands for the controller's life.
        /// </summary>
        sealed class FakeController : IDisposable
        {
            readonly NamedPipeClientStream pipe = new NamedPipeClientStream(".", MsgReader.PipeName, PipeDirection.InOut);
            readonly BinaryWriter writer;
            readonly int pid;

            public FakeController(Top job)
            {
                // A sleep process of 60 s gives the window a real process whose end it can see;
                // Dispose kills it sooner.
                Process process = Process.Start(new ProcessStartInfo("sleep", "60") { UseShellExecute = false });
                pid = process.Id;
                Gui.Run(delegate
                {
                    // Sets the fields that Start would set, in one UI call, then runs ProcessMsg
                    // on its own thread, because it blocks reading the pipe; currentJobIndex
                    // points the records at this job's rows.
                    Window.m_percent = 0;
                    Window.currentJobIndex = JobMan.jobMan.listJobs.IndexOf(job);
                    Window.pController = process;
                    Window.isEncoding = true;
                    Window.isInSingleEncodingJob = true;
                    Window.isStartScheduling = true;
                    new Thread(() => Call("ProcessMsg")).Start();
                });
                // Waits up to 10 s for the reader to open its end, otherwise a TimeoutException is
                // thrown.
                pipe.Connect(10000);
                writer = new BinaryWriter(pipe, Encoding.UTF8);
            }

            public void Send(int percent, string message)
            {
                // One record: a 4-byte little-endian int, then the text as length-prefixed UTF-8
                // (BinaryWriter's layout), flushed so the reader gets it at once.
                writer.Write(percent);
                writer.Write(message);
                writer.Flush();
            }

            /// <summary>
            /// The controller ends: its pipe closes and its process exits.
            /// </summary>
            public void Dispose()
            {
                // Closing the pipe ends the reader's stream before the process goes. A second
                // Dispose, by using after an explicit call, does nothing more, since the process
                // is gone by then.
                pipe.Dispose();
                if (Running(pid))
                    Process.GetProcessById(pid).Kill();
            }
        }

        [Fact]
        public void RecordsMoveTheirOutputRowAndOnlyTheLastOutputsHundredEndsTheJob()
        {
            Top job = Add(Media("two.mp4", 1), 1);
            using (FakeController controller = new FakeController(job))
            {
                // The text names output 2, so row index 1 moves to 40.
                controller.Send(40, "Transcoding is running output 2: 40%");
                Assert.True(Until(() => Percent(job, 1) == 40));
                // A record whose text is not progress goes to the message box.
                controller.Send(40, "注意：输出 2 的码率已调整");
                Assert.True(Until(() => Messages().Contains("注意：输出 2 的码率已调整")));
                controller.Send(100, "Transcoding is running output 1: 100%");
                Assert.True(Until(() => Percent(job, 0) == 100));
                // Output 1 at 100% moves only row 0: the job stays UNDO and row 1 keeps 40.
                Assert.Equal(Top.JobStatus.UNDO, job.Status);
                Assert.Equal(40, Percent(job, 1));

                controller.Send(100, "Transcoding is running output 2: 100%");
                // The job succeeds on the last output's 100% while isInSingleEncodingJob still
                // holds, since the controller has not ended yet.
                Assert.True(Until(() => job.Status == Top.JobStatus.SUCCEED));
                Assert.True(Window.isInSingleEncodingJob);
                controller.Dispose();
                // The controller's end alone finishes encoding and clears pController, with both
                // rows showing the success text.
                Assert.True(Until(() => !Window.isEncoding));
                Assert.Null(Window.pController);
                Assert.Equal(Top.JobStatus.SUCCEED, job.Status);
                Assert.Equal(new[] { Status(Top.JobStatus.SUCCEED), Status(Top.JobStatus.SUCCEED) }, Rows(job));
            }
        }

        [Fact]
        public void AControllerThatEndsEarlyLeavesTheJobFailedAndTheWindowReady()
        {
            Top job = Add(Media("early.mp4", 1));
            using (FakeController controller = new FakeController(job))
            {
                controller.Send(60, "Transcoding is running output 1: 60%");
                Assert.True(Until(() => Percent(job, 0) == 60));
                // Ending at 60% fails the job.
                controller.Dispose();
                Assert.True(Until(() => !Window.isEncoding));
                Assert.Null(Window.pController);
                Assert.Equal(Top.JobStatus.FAIL, job.Status);
                Assert.Equal(new[] { Status(Top.JobStatus.FAIL) }, Rows(job));
            }
            // A normal Start afterwards succeeds, which shows the window's state was fully reset.
            Start();
            Assert.True(Until(() => !Window.isEncoding));
            Assert.Equal(Top.JobStatus.SUCCEED, job.Status);
        }
    }
}
