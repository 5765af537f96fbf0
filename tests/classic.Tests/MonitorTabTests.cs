/*
 * Drives the classic window's Monitor tab while the encoding engine runs real jobs.
 * JobWithTwoOutputs prepares a job from a generated clip plus an audio-only second output and
 * waits for the start button; both facts then start it and poll with Classic.PumpUntil until the
 * log, the statistics or the engine state reach the expected values. Private controls are read
 * through InputWidgets.Get, the statistics rows come from the stats table's private row list, and
 * Dispose resets the input widgets after each fact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JobFile;
using lannera;
using Xunit;

namespace classic.Tests
{
    /// <summary>
    /// The classic window's Monitor tab: the log of the engine's messages and events, the
    /// previewed output and audience, and the statistics of a run.
    /// </summary>
    public class MonitorTabTests : IDisposable
    {
        public void Dispose()
        {
            // Resets the input rows so the next fact does not inherit this fact's clip or job.
            Classic.Run(InputWidgets.Reset);
        }

        static TabPreview Monitor
        {
            get { return Classic.Field<TabPreview>("monitoringControl"); }
        }

        static AxHelixProducerLib.AxHelixProducer Engine
        {
            // Looked up on every access rather than cached.
            get { return InputWidgets.Get<AxHelixProducerLib.AxHelixProducer>(typeof(EncoderControl), "Producer"); }
        }

        /// <summary>
        /// The rows of the audience statistics table, as shown.
        /// </summary>
        static List<List<string>> Statistics
        {
            // Read again on every access, so a PumpUntil condition sees the table's current rows
            // as the run updates them.
            get { return InputWidgets.Get<List<List<string>>>(InputWidgets.Get<StatsTable2>(Monitor, "statsTableOutputs"), "_TableRowValues"); }
        }

        /// <summary>
        /// Puts a clip in the first row (which gives its job an output) and an audio-only second
        /// output, and waits until the job can start.
        /// </summary>
        static Top JobWithTwoOutputs(int seconds)
        {
            // The clip name includes its length, so the 3- and 5-second clips of the two facts
            // have different names.
            string clip = Classic.Media("clip" + seconds, seconds);
            InputWidgets.Type(InputWidgets.Rows[0], clip);
            Top job = InputWidgets.Job;
            // The second output is added to the job model directly, so JobFileToWidgets has to run
            // afterwards for the window to show it.
            job.OutputSection.AddNewOutputWithDefaults(job, Output.OutputTypeEnum.RA_RV, "auto").DisableVideo = true;
            Classic.Window.JobFileToWidgets();
            // Start only becomes enabled once the job is ready; a false result here means it never
            // did.
            Assert.True(Classic.PumpUntil(() => Classic.Field<ToolStripButton>("toolbarStartJob").Enabled));
            return job;
        }

        [Fact]
        public void TheLogListsTheEnginesMessagesAndEventsAndClearAndCopyWork()
        {
            Classic.Run(delegate
            {
                // The log's rows can be selected once the tab that holds it has been shown.
                Classic.Field<TabControl>("TabControl").SelectedIndex = 2;
                ListView log = InputWidgets.Get<ListView>(Monitor, "listviewLog");
                // Earlier steps' messages reach the log through the engine's event queue, which
                // is emptied before the log is cleared.
                Assert.True(Classic.PumpUntil(() => EncoderControl.Instance.EventQueue.Count == 0));
                InputWidgets.Call(Monitor, "buttonClearLog_Click", null, EventArgs.Empty);
                InputWidgets.Type(InputWidgets.Rows[0], "missing.mp4");
                // The missing file produces two rows, the unreadable-input error and a general
                // input error, as the sequence checked below lists.
                Assert.True(Classic.PumpUntil(() => log.Items.Count == 2));
                Top job = JobWithTwoOutputs(3);
                Classic.Click("toolbarStartJob");
                // Job status and log rows are polled together because they update separately; the
                // start and stop rows bring the count to four.
                Assert.True(Classic.PumpUntil(() => job.Status == Top.JobStatus.SUCCEED && log.Items.Count == 4));
                Assert.Equal(new[] { "Error Can't read input missing.mp4", "Error Input error", "Info Encoding started", "Info Encoding stopped" },
                    log.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text + " " + item.SubItems[2].Text));
                // Counts follow from the four rows: two errors from the missing file, no warnings,
                // and two info rows from the run.
                Assert.Equal("任务日志 (2 错误, 0 警告, 2 信息)", InputWidgets.Get<Label>(Monitor, "labelSummary").Text);

                // Selecting rows 0 and 2 checks that copy takes only the selected rows, in list
                // order, each as first-column text, level and message joined by spaces and ended
                // with a newline.
                log.Items[0].Selected = true;
                log.Items[2].Selected = true;
                InputWidgets.Call(Monitor, "copyToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(log.Items[0].Text + " Error Can't read input missing.mp4\n" + log.Items[2].Text + " Info Encoding started\n", Clipboard.GetText());

                InputWidgets.Call(Monitor, "buttonClearLog_Click", null, EventArgs.Empty);
                Assert.Empty(log.Items);
                Assert.Equal("任务日志 (0 错误, 0 警告, 0 信息)", InputWidgets.Get<Label>(Monitor, "labelSummary").Text);
            });
        }

        [Fact]
        public void ARunShowsTheStatisticsOfEachAudienceAndPreviewsTheChosenOutputAndAudience()
        {
            Classic.Run(delegate
            {
                Top job = JobWithTwoOutputs(5);
                // A clone of the first audience under a new name gives output 1 two audiences with
                // the same settings.
                Audience second = job.OutputSection.Outputs[0].Audiences[0].Clone();
                second.Name = "second";
                job.OutputSection.Outputs[0].Audiences.Add(second);
                // Showing the Monitor tab fills the preview combo boxes from the current job.
                Classic.Click("monitorTabToolStripMenuItem");
                ComboBox outputs = InputWidgets.Get<ComboBox>(Monitor, "comboBoxPreviewOutput");
                ComboBox audiences = InputWidgets.Get<ComboBox>(Monitor, "comboBoxPreviewAudiences");
                Assert.Equal(new[] { "输出 1", "输出 2" }, outputs.Items.Cast<string>());
                outputs.SelectedIndex = 0;
                Assert.Equal(new[] { "HD 720p", "second" }, audiences.Items.Cast<string>());
                // Choosing the second audience before starting lets the assertions below check
                // that the engine previews the chosen output and audience.
                audiences.SelectedIndex = 1;
                Classic.Click("toolbarStartJob");
                Assert.True(Classic.PumpUntil(() => EncoderControl.IsEncoderRunning()));
                Assert.Equal("输出 1", Engine.CurrentlyDisplayedOutputName);
                Assert.Equal("second", Engine.CurrentlyDisplayedAudienceName);
                Assert.Equal("second", audiences.SelectedItem);
                // The output choice is locked while encoding; the last assertion checks it is
                // unlocked after the run.
                Assert.False(outputs.Enabled);

                // Three rows: one for each of output 1's two audiences and one for output 2's
                // single audience.
                Assert.True(Classic.PumpUntil(() => Statistics.Count == 3));
                Assert.Equal(new[] { "输出 1 / HD 720p", "2 M", "2 M" }, Statistics[0].Take(3));
                // Columns 4 and 5, which hold frame rates in the audio row, are left unchecked for
                // the video rows.
                Assert.Equal(new[] { "90", "90" }, Statistics[0].Skip(5));
                Assert.Equal(new[] { "输出 1 / second", "2 M", "2 M" }, Statistics[1].Take(3));
                Assert.Equal(new[] { "输出 2 / HD 720p", "96 K", "96 K", "0.0 fps", "0.0 fps", "0", "0" }, Statistics[2]);

                // The table is emptied once the run ends.
                Assert.True(Classic.PumpUntil(() => !EncoderControl.IsEncoderRunning() && Statistics.Count == 0));
                Assert.True(outputs.Enabled);
            });
        }
    }
}
