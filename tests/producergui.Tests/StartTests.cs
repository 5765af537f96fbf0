/*
 * Checks that starting the program leaves the main window visible with its job manager and encoder
 * control in place, the encoder control sitting inside the preview picture panel, and a menu strip
 * present. It also checks that the input, start and stop toolbar buttons each have a non-empty
 * region when drawn.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using lannera;
using Xunit;

namespace producergui.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartOpensTheMainWindowWithItsEngineAndJobList()
        {
            Gui.Run(delegate
            {
                NewMainForm window = Gui.Window;
                Assert.True(window.Visible);
                Assert.NotNull(JobFile.JobMan.jobMan);
                Assert.NotNull(EncoderControl.Instance);
                Assert.Contains(EncoderControl.Instance, window.Controls.Find("panelPreviewPicture", true)[0].Controls.Cast<Control>());
                Assert.Equal("14.0.0.0", Program.SDKVersionString);
                // If MainMenuStrip is unset, this falls back to finding the control by name, and
                // Find(...)[0] throws when no control has that name.
                Assert.NotNull(window.MainMenuStrip ?? (object)window.Controls.Find("menuStrip1", true)[0]);
            });
        }

        [Fact]
        public void TheToolbarButtonsAreDrawnWithinTheirOutlines()
        {
            Gui.Run(delegate
            {
                foreach (string name in new[] { "toolStripButtonInput", "toolStripButtonStart", "toolStripButtonStop" })
                {
                    Control button = Gui.Window.Controls.Find(name, true)[0];
                    using (Graphics graphics = button.CreateGraphics())
                        Assert.False(button.Region.IsEmpty(graphics), name);
                }
            });
        }
    }
}
