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
            Classic.Run(InputWidgets.Reset);
        }

        static TabPreview Monitor
        {
            get { return Classic.Field<TabPreview>("monitoringControl"); }
        }

        static AxHelixProducerLib.AxHelixProducer Engine
        {
            get { return InputWidgets.Get<AxHelixProducerLib.AxHelixProducer>(typeof(EncoderControl), "Producer"); }
        }

        /// <summary>
        /// The rows of the audience statistics table, as shown.
        /// </summary>
        static List<List<string>> Statistics
        {
            get { return InputWidgets.Get<List<List<string>>>(InputWidgets.Get<StatsTable2>(Monitor, "statsTableOutputs"), "_TableRowValues"); }
        }

        /// <summary>
        /// Puts a clip in the first row (which gives its job an output) and an audio-only second
        /// output, and waits until the job can start.
        /// </summary>
        static Top JobWithTwoOutputs(int seconds)
        {
            string clip = Classic.Media("clip" + seconds, seconds);
            InputWidgets.Type(InputWidgets.Rows[0], clip);
            Top job = InputWidgets.Job;
            job.OutputSection.AddNewOutputWithDefaults(job, Output.OutputTypeEnum.RA_RV, "auto").DisableVideo = true;
            Classic.Window.JobFileToWidgets();
            Assert.True(Classic.PumpUntil(() => Classic.Field<ToolStripButton>("toolbarStartJob").Enabled));
            return job;
        }

        [Fact]
        public void TheLogListsTheEnginesMessagesAndEventsAndClearAndCopyWork()
        {
            Classic.Run(delegate
            {
                ListView log = InputWidgets.Get<ListView>(Monitor, "listviewLog");
                InputWidgets.Call(Monitor, "buttonClearLog_Click", null, EventArgs.Empty);
                InputWidgets.Type(InputWidgets.Rows[0], "missing.mp4");
                Assert.True(Classic.PumpUntil(() => log.Items.Count == 2));
                Top job = JobWithTwoOutputs(3);
                Classic.Click("toolbarStartJob");
                Assert.True(Classic.PumpUntil(() => job.Status == Top.JobStatus.SUCCEED && log.Items.Count == 4));
                Assert.Equal(new[] { "Error Can't read input missing.mp4", "Error Input error", "Info Encoding started", "Info Encoding stopped" },
                    log.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text + " " + item.SubItems[2].Text));
                Assert.Equal("任务日志 (2 错误, 0 警告, 2 信息)", InputWidgets.Get<Label>(Monitor, "labelSummary").Text);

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
        public void ARunShowsTheStatisticsOfEachOutputAndPreviewsTheChosenOutputAndAudience()
        {
            Classic.Run(delegate
            {
                JobWithTwoOutputs(5);
                Classic.Click("xmlTabToolStripMenuItem");
                ComboBox outputs = InputWidgets.Get<ComboBox>(Monitor, "comboBoxPreviewOutput");
                ComboBox audiences = InputWidgets.Get<ComboBox>(Monitor, "comboBoxPreviewAudiences");
                Assert.Equal(new[] { "输出 1", "输出 2" }, outputs.Items.Cast<string>());
                outputs.SelectedIndex = 1;
                audiences.SelectedIndex = 0;
                Classic.Click("toolbarStartJob");
                Assert.True(Classic.PumpUntil(() => EncoderControl.IsEncoderRunning()));
                Assert.Equal("输出 2", Engine.CurrentlyDisplayedOutputName);
                Assert.Equal((string)audiences.Items[0], Engine.CurrentlyDisplayedAudienceName);
                Assert.False(outputs.Enabled);

                Assert.True(Classic.PumpUntil(() => Statistics.Count == 2 && Statistics[0][3] != "0.0 fps"));
                Assert.Equal(new[] { "输出 1 / HD 720p", "2 M", "2 M" }, Statistics[0].Take(3));
                Assert.InRange(double.Parse(Statistics[0][3].Split(' ')[0]), 1, 15);
                Assert.Equal(new[] { "90", "90" }, Statistics[0].Skip(5));
                Assert.Equal(new[] { "输出 2 / HD 720p", "96 K", "96 K", "0.0 fps", "0.0 fps", "0", "0" }, Statistics[1]);

                Assert.True(Classic.PumpUntil(() => !EncoderControl.IsEncoderRunning() && Statistics.Count == 0));
                Assert.True(outputs.Enabled);
            });
        }

        [Fact]
        public void StatisticsHaveARowForEachAudienceAndTheFileSizeAndDiskSpaceOfEachFileOutput()
        {
            Classic.Run(delegate
            {
                Top job = JobWithTwoOutputs(3);
                Audience second = job.OutputSection.Outputs[0].Audiences[0].Clone();
                second.Name = "second";
                job.OutputSection.Outputs[0].Audiences.Add(second);
                job.OutputSection.Outputs[1].FileDestination.FileName = "";
                Assert.Empty(EncoderControl.SafeGetOutputStats().Audiences);

                Classic.Click("toolbarStartJob");
                Assert.True(Classic.PumpUntil(() => EncoderControl.IsEncoderRunning()));
                int size = 0;
                Assert.True(Classic.PumpUntil(() => (size = EncoderControl.SafeGetOutputStats().EstimatedOutputFileSize["输出 1"]) > 0));
                EncoderControl.OutputStats stats = EncoderControl.SafeGetOutputStats();
                Assert.Equal(new[] { "输出 1/HD 720p", "输出 1/second", "输出 2/HD 720p" }, stats.Audiences.Select(a => a.OutputName + "/" + a.AudienceName));
                Assert.Equal(96000, stats.Audiences[2].AvgBitrate);
                Assert.Empty(stats.Destinations);
                Assert.Equal(new[] { "输出 1", "输出 2" }, stats.EstimatedOutputFileSize.Keys);
                Assert.Equal(0, stats.EstimatedOutputFileSize["输出 2"]);
                Assert.True(stats.EstimatedOutputDiskSpace["输出 1"] > 0);
                Assert.True(Classic.PumpUntil(() => EncoderControl.SafeGetOutputStats().EstimatedOutputFileSize["输出 1"] > size));
            });
        }
    }
}
