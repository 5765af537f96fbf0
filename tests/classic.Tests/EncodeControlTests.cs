/*
 * Drives Start, Stop and Cancel of the classic window on its UI thread, with short clips made by
 * ffmpeg, and checks the engine's running state, the toolbar buttons and the status bar texts.
 * Each test puts a fresh job on screen through JobOnScreen. Dispose cancels any run still going
 * and resets the job, so the next test begins from a clean window.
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
    /// Control, Start, Stop and Cancel (menu and toolbar) of the classic window, run through the
    /// engine stand-in, and the status bar that follows the run.
    /// </summary>
    public class EncodeControlTests : IDisposable
    {
        /// <summary>
        /// xUnit calls this after every test, failed ones included, so a run left going by a
        /// failing assertion is cancelled before the job is reset.
        /// </summary>
        public void Dispose()
        {
            Classic.Run(delegate
            {
                if (EncoderControl.IsEncoderRunning())
                    EncoderControl.Cancel();
                Classic.NewJob();
            });
        }

        /// <summary>
        /// Puts a job on screen that reads the clip into one output, and waits until Start is
        /// offered.
        /// </summary>
        static Top JobOnScreen(string clip)
        {
            Classic.NewJob();
            Top job = JobMan.jobMan.selectedJob;
            job.InputSection.GetFileInput().Filename = clip;
            job.OutputSection.AddNewOutputWithDefaults(job, Output.OutputTypeEnum.RA_RV, "auto");
            Classic.Window.JobFileToWidgets();
            EncoderControl.ResetProducerToStopped();
            // PumpUntil runs the UI thread's messages until Start is enabled, and returns false
            // after the default 20 seconds.
            Assert.True(Classic.PumpUntil(() => Classic.Field<ToolStripButton>("toolbarStartJob").Enabled));
            Assert.Equal("准备完毕", Status);
            return job;
        }

        static string Status
        {
            get { return Classic.Field<ToolStripStatusLabel>("toolStripStatusLabel").Text; }
        }

        static string Progress
        {
            get { return Classic.Field<ToolStripStatusLabel>("toolStripPercentage").Text; }
        }

        [Fact]
        public void StartEncodesTheJobOnScreenToDoneShowingProgressAndTimeLeft()
        {
            Classic.Run(delegate
            {
                Top job = JobOnScreen(Classic.Media("seven", 7));
                Classic.Click("toolbarStartJob");
                // Both conditions must hold at the same poll within 20 seconds.
                Assert.True(Classic.PumpUntil(() => EncoderControl.IsEncoderRunning() && Status == "运行中"));
                Assert.False(Classic.Field<ToolStripButton>("toolbarStartJob").Enabled);
                Assert.True(Classic.Field<ToolStripButton>("toolbarStopJob").Enabled);
                List<string> shown = new List<string>();
                // Each poll records the percentage label, so the list has one entry per poll,
                // repeats included. Distinct below counts the different texts, and the
                // seven-second clip must show at least three of them.
                Assert.True(Classic.PumpUntil(delegate
                {
                    shown.Add(Progress);
                    return job.Status == Top.JobStatus.SUCCEED && Status == "准备完毕";
                }));
                Assert.True(shown.Where(text => text.Contains("%")).Distinct().Count() >= 3);
                Assert.Contains(shown, text => text.Contains("% (Remaining: 00:0"));
                Assert.True(Classic.Field<ToolStripButton>("toolbarStartJob").Enabled);
                Assert.Equal("", Progress);
            });
        }

        [Fact]
        public void StopEndsARunAndStartIsOfferedAgain()
        {
            Classic.Run(delegate
            {
                JobOnScreen(Classic.Media("three", 3));
                Classic.Click("menuStartJob");
                Assert.True(Classic.PumpUntil(() => EncoderControl.IsEncoderRunning()));
                Classic.Click("menuStopJob");
                // Stop acts at once: with no pumping, the engine no longer runs right after the
                // click. The buttons and the status only have to come back within the 2-second
                // pump.
                Assert.False(EncoderControl.IsEncoderRunning());
                Assert.True(Classic.PumpUntil(() => Classic.Field<ToolStripButton>("toolbarStartJob").Enabled && Status == "准备完毕", 2000));
            });
        }

        [Fact]
        public void CancelEndsARunWithoutFinishingTheJob()
        {
            Classic.Run(delegate
            {
                Top job = JobOnScreen(Classic.Media("three", 3));
                Classic.Click("menuStartJob");
                Assert.True(Classic.PumpUntil(() => EncoderControl.IsEncoderRunning()));
                Classic.Click("toolbarCancelJob");
                Assert.False(EncoderControl.IsEncoderRunning());
                Assert.True(Classic.PumpUntil(() => Classic.Field<ToolStripButton>("toolbarStartJob").Enabled, 2000));
                // The condition is never true, so this always pumps the full half second, letting
                // late changes arrive before the job's status is checked as UNDO.
                Classic.PumpUntil(() => false, 500);
                Assert.Equal(Top.JobStatus.UNDO, job.Status);
            });
        }
    }
}
