/*
 * Checks what a start through the "-classic" switch does. The first test uses the start shared by
 * all tests, with its window and engine. The other two use OtherStart, whose own application
 * domain lets Program.Main run again with another licence setting or command line: one checks the
 * licence check's message and close, the other a job file given on the command line.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JobFile;
using lannera;
using Xunit;

namespace classic.Tests
{
    public class ClassicStartTests
    {
        [Fact]
        public void TheSwitchOpensTheClassicWindowWithItsEngine()
        {
            Classic.Run(delegate
            {
                MainForm window = Classic.Window;
                Assert.True(window.Visible);
                Assert.Null(NewMainForm.newMainFormInstance);
                Assert.True(Program.StartedSuccessfully);
                Assert.Contains(EncoderControl.Instance, Classic.Field<Panel>("panelPreviewContainer").Controls.Cast<Control>());
                // The engine's queue keeps running with no NewMainForm.
                Assert.True(Classic.PumpUntil(() => !EncoderControl.DisableEncoderQueueProcessing, 2000));
            });
        }

        [Fact]
        public void WithoutALicenceTheClassicWindowSaysSoAndCloses()
        {
            // Unlicensed and not closed by the test, so OtherStart queues an OK for the message
            // box, and Program.Main can return once the message is answered.
            OtherStart.Result result = OtherStart.Run(new[] { "-classic" }, false, false);
            Assert.True(result.Closed);
            Assert.Contains("Unable to start: License file is corrupt or invalid", result.Dialogs);
        }

        [Fact]
        public void AJobFileOnTheCommandLineIsOpenedAtStart()
        {
            string path = Path.Combine(Classic.Folder, "start.rpjf");
            Top job = new Top();
            job.EnableTwoPass = true;
            File.WriteAllText(path, job.Serialize(Top.SerializeFormat.FILE));

            // Title and JobFile are read on the UI thread before the window is closed, and
            // OtherStart answers No to a prompt the close may raise.
            OtherStart.Result result = OtherStart.Run(new[] { "-classic", path }, true, true);
            Assert.True(result.Closed);
            Assert.Equal(path, result.JobFile);
            Assert.EndsWith(path, result.Title);
        }
    }
}
