/*
 * Integration tests for the input list of the main window. An xUnit class fixture first makes a
 * few small media files with ffmpeg, and one folder of them is shared by every test in the class.
 * Each test runs its body through Gui.Run and drives the window's private handlers and controls by
 * reflection: Get reads a field and Call invokes a method by name. The window, JobMan.jobMan and
 * the EncoderControl events are shared between tests. So each test ends with RemoveAll in a
 * finally block, and leaves the job list empty for the next one.
 */
using System;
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
    /// Small media files made with ffmpeg's lavfi sources in a temporary folder, removed after the
    /// tests.
    /// </summary>
    public sealed class InputMedia : IDisposable
    {
        /// <summary>
        /// Eight hex digits of a new GUID make the folder name, so each fixture gets its own folder
        /// and earlier runs are not overwritten.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "producergui-inputs-" + Guid.NewGuid().ToString("N").Substring(0, 8));

        public InputMedia()
        {
            Directory.CreateDirectory(Folder);
            // a.mp4 is 3 s of 320x240 video at 25 fps. It has a sine tone with no -ac option,
            // which the properties test later sees as mono. -shortest ends the file with its
            // shorter stream.
            Ffmpeg("-f lavfi -i testsrc=duration=3:size=320x240:rate=25 -f lavfi -i sine=duration=3 -shortest a.mp4");
            // b.mp4 differs from a.mp4 in every property the tests check: 2 s long, 176x144, 15
            // fps, and stereo through -ac 2.
            Ffmpeg("-f lavfi -i testsrc=duration=2:size=176x144:rate=15 -f lavfi -i sine=duration=2 -ac 2 -shortest b.mp4");
            // A single 32x32 frame, used as the file for the logo overlay panel.
            Ffmpeg("-f lavfi -i color=c=red:size=32x32 -frames:v 1 logo.png");
            // a.srt has the same base name as a.mp4 and sits in the same folder, so the subtitle
            // panel finds it for a.mp4. No such file exists for b.mp4.
            File.WriteAllText(Path.Combine(Folder, "a.srt"), "1\n00:00:00,000 --> 00:00:01,000\nsubtitle\n");
            // Plain text under a media extension, used as an input the engine cannot read.
            File.WriteAllText(Path.Combine(Folder, "bad.mp4"), "not a media file");
        }

        public string A { get { return Path.Combine(Folder, "a.mp4"); } }
        public string B { get { return Path.Combine(Folder, "b.mp4"); } }

        void Ffmpeg(string arguments)
        {
            // -v error limits ffmpeg's output to errors, and -y lets it overwrite an existing
            // output file.
            ProcessStartInfo info = new ProcessStartInfo("ffmpeg", "-v error -y " + arguments);
            // The output names are relative, so they are written into Folder.
            info.WorkingDirectory = Folder;
            info.UseShellExecute = false;
            using (Process process = Process.Start(info))
                process.WaitForExit();
        }

        public void Dispose()
        {
            // The recursive delete also removes every file that the constructor and the tests
            // wrote into the folder.
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// With IClassFixture, xUnit builds one InputMedia for this class, passes it to each test's
    /// constructor and disposes it after the last test.
    /// </summary>
    public class InputTests : IClassFixture<InputMedia>
    {
        readonly InputMedia Media;

        public InputTests(InputMedia media)
        {
            Media = media;
        }

        static object Get(object o, string name)
        {
            // Type.GetField does not return private fields declared on a base class, so the loop
            // asks each type up the chain in turn.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                    return field.GetValue(o);
            }
            // The message names the runtime type of the object, even when the field was looked for
            // on its base classes.
            throw new MissingFieldException(o.GetType().Name, name);
        }

        static void Call(object o, string name, params object[] args)
        {
            // Only the object's own type is searched, and the name must pick out exactly one
            // instance method.
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        static NewMainForm W { get { return Gui.Window; } }
        static ListView Inputs { get { return (ListView)Get(W, "listViewInput"); } }
        static ListView Outputs { get { return (ListView)Get(W, "listViewOutput"); } }
        static TimelineUserControl Timeline { get { return (TimelineUserControl)Get(W, "timelineUserControl"); } }

        static string Property(string label)
        {
            // The property labels are fields of filePropertiesUserControl, not of the window, so
            // the lookup takes two steps.
            return ((Label)Get(Get(W, "filePropertiesUserControl"), label)).Text;
        }

        /// <summary>
        /// Adds the files the way both add paths do, then selects one and waits for the engine's
        /// source properties.
        /// </summary>
        static void AddAndSelect(int selected, params string[] files)
        {
            // The test licence is applied, and the codec tables reloaded, before any file is
            // added.
            Licence.Apply();
            foreach (string file in files)
                Call(W, "addAFile", file);
            Select(selected);
        }

        static void Select(int index)
        {
            // The expected file name is read from the job at that index, so the job list and the
            // list rows must stay in the same order.
            string file = FileOf(index);
            bool shown = false;
            // The flag is set only when the engine reports the selected file. An input-changed
            // event left over from an earlier file does not end the wait.
            EncoderControl.OnInputChangedHandler handler = () => shown = EncoderControl.GetInputProperties().VideoFilename == file;
            // The handler is attached before the row is selected, so an event raised during the
            // selection itself is not missed.
            EncoderControl.OnInputChanged += handler;
            try
            {
                Inputs.Items[index].Selected = true;
                // PumpUntil returns false on timeout, which fails the assertion.
                Assert.True(Gui.PumpUntil(() => shown));
            }
            finally
            {
                // Detaching in finally keeps handlers from piling up on the static event across
                // calls and tests.
                EncoderControl.OnInputChanged -= handler;
            }
        }

        static string FileOf(int index)
        {
            return JobMan.jobMan.listJobs[index].InputSection.GetFileInput().Filename;
        }

        static void RemoveAll()
        {
            // With no rows the method returns early, so no OK answer is left queued for some
            // later, unrelated dialog.
            if (Inputs.Items.Count == 0)
                return;
            // The remove-all click shows a confirmation dialog (its text is checked in the removal
            // test), so the OK answer is given before the click.
            Gui.Answer(DialogResult.OK);
            Call(W, "pictureBoxRemoveAllInputfile_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void TheAddButtonAddsEachFileChosenInTheDialogWithItsDefaultOutput()
        {
            Gui.Run(delegate
            {
                Licence.Apply();
                string folder = Media.Folder;
                // Answers the file dialog as a user would: go to the folder, then open two files.
                int step = 0;
                // The timer ticks on the UI thread inside the file dialog's modal loop, while the
                // click handler below is still blocked.
                Timer user = new Timer { Interval = 200 };
                user.Tick += delegate
                {
                    object dialog = Get(W, "m_openFileDialog");
                    // The tick does nothing until the window's open-file dialog exists and its
                    // form is shown.
                    if (dialog == null || !((Form)Get(dialog, "form")).Visible)
                        return;
                    ((ComboBox)Get(dialog, "fileNameComboBox")).Text = ++step == 1 ? folder : "\"a.mp4\" \"b.mp4\"";
                    ((Button)Get(dialog, "openSaveButton")).PerformClick();
                    if (step == 2)
                        user.Stop();
                };
                user.Start();
                try
                {
                    // This call does not return until the timer has answered the dialog and the
                    // files have been added.
                    Call(W, "toolStripButtonInput_MouseClick", null, EventArgs.Empty);
                    Assert.Equal(new[] { Media.A, Media.B }, Inputs.Items.Cast<ListViewItem>().Select(i => i.Text));
                    // A row is drawn with its path whole when it fits.
                    Assert.Equal(Media.A, W.getShortName(Media.A, Inputs.Width - 25));
                    Assert.Equal(2, JobMan.jobMan.listJobs.Count);
                    // Each job gets one output with a single HD 720p audience. That is the one
                    // audience the program's preferences file lists for RA_RV in
                    // PreferencesSurviveASaveAndALoad.
                    Assert.All(JobMan.jobMan.listJobs, job => Assert.Equal("HD 720p", job.OutputSection.Outputs.Single().Audiences[0].Name));
                    Assert.Equal(2, Outputs.Items.Count);
                }
                finally
                {
                    // Stopping the timer again covers an assertion that failed before the second
                    // answer.
                    user.Stop();
                    RemoveAll();
                }
            });
        }

        [Fact]
        public void DroppedFilesAreAddedAndTheLastIsSelected()
        {
            Gui.Run(delegate
            {
                Licence.Apply();
                try
                {
                    // The drop lists b before a, and the list keeps that order.
                    DataObject data = new DataObject(DataFormats.FileDrop, new[] { Media.B, Media.A });
                    DragEventArgs drag = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None);
                    // The drag-enter handler picks Copy out of the offered Copy and Move effects.
                    Call(W, "listViewInput_DragEnter", Inputs, drag);
                    Assert.Equal(DragDropEffects.Copy, drag.Effect);
                    Call(W, "listViewInput_DragDrop", Inputs, drag);
                    Assert.Equal(new[] { Media.B, Media.A }, Inputs.Items.Cast<ListViewItem>().Select(i => i.Text));
                    // The last dropped file (a.mp4, row 1) ends up selected, and becomes the
                    // selected job as well.
                    Assert.Equal(1, Inputs.SelectedIndices.Cast<int>().Single());
                    Assert.Same(JobMan.jobMan.listJobs[1], JobMan.jobMan.selectedJob);
                    // The drop itself does not wait for the engine, so the test pumps messages
                    // until the properties of a.mp4 arrive.
                    Assert.True(Gui.PumpUntil(() => EncoderControl.GetInputProperties().VideoFilename == Media.A));
                }
                finally
                {
                    RemoveAll();
                }
            });
        }

        [Fact]
        public void RemoveAsksThenDropsTheSelectedInputAndRemoveAllEmptiesTheLists()
        {
            Gui.Run(delegate
            {
                try
                {
                    // Three inputs with b.mp4 selected, so the removal takes the middle row and
                    // leaves one row on each side.
                    AddAndSelect(1, Media.A, Media.B, Path.Combine(Media.Folder, "bad.mp4"));
                    Top second = JobMan.jobMan.listJobs[1];

                    // Cancelling the confirmation leaves all three rows in place.
                    Gui.Answer(DialogResult.Cancel);
                    Call(W, "pictureBoxRemoveInputfile_Click", null, EventArgs.Empty);
                    Assert.Equal(3, Inputs.Items.Count);

                    Gui.Answer(DialogResult.OK);
                    // With OK, the selected row and its job are removed.
                    Call(W, "pictureBoxRemoveInputfile_Click", null, EventArgs.Empty);
                    Assert.Equal(2, Inputs.Items.Count);
                    Assert.DoesNotContain(second, JobMan.jobMan.listJobs);
                    // Two outputs remain, one for each remaining input.
                    Assert.Equal(2, Outputs.Items.Count);
                    // Selection moves to row 0, and the selected job follows it.
                    Assert.Equal(0, Inputs.SelectedIndices.Cast<int>().Single());
                    Assert.Same(JobMan.jobMan.listJobs[0], JobMan.jobMan.selectedJob);

                    RemoveAll();
                    Assert.Empty(Inputs.Items);
                    Assert.Empty(Outputs.Items);
                    Assert.Empty(JobMan.jobMan.listJobs);
                    // Once every job is gone, the selected job becomes JobMan's emptyJob rather
                    // than null.
                    Assert.Same(JobMan.jobMan.emptyJob, JobMan.jobMan.selectedJob);
                    // Gui.Dialogs records each dialog as caption, colon and text. This entry comes
                    // from the remove-all confirmation.
                    Assert.Contains("删除所有输入文件: 确定删除所有的输入文件，输入文件相关的输出和设定也会被删除", Gui.Dialogs);
                }
                finally
                {
                    // RemoveAll returns at once on an empty list, so calling it again here after a
                    // pass has no effect.
                    RemoveAll();
                }
            });
        }

        [Fact]
        public void SelectingAnInputShowsThatFilesPropertiesAndTimeline()
        {
            Gui.Run(delegate
            {
                try
                {
                    AddAndSelect(0, Media.A, Media.B);
                    // The label field names are used exactly as the form spells them.
                    Assert.Equal("00:03", Property("labelDuratioinContent"));
                    Assert.Equal("320 x 240", Property("labelFrameSizeContent"));
                    Assert.Equal("25", Property("labelFramerateContent"));
                    Assert.Equal("h264", Property("labelVideoFormatContent"));
                    // a.mp4 was made without -ac, so the engine reports one channel.
                    Assert.Equal("1 (mono)", Property("labelAudioChannelContent"));
                    // The expected size string is built with the program's own formatter on the
                    // file's real length, so the test does not depend on the file size or its
                    // format.
                    Assert.Equal(FileSizeText(Media.A), Property("labelFileSizeContent"));
                    Assert.True(Timeline.Enabled);
                    Assert.Equal(3.0, Timeline.ClipDuration);
                    // 3 s at 25 fps is 75 frames. Numbered from 0, that gives 74 as the last
                    // frame.
                    Assert.Equal(74, Timeline.MaxFrame);
                    // Selecting the file sets the input's end time to its full length of 3 s.
                    Assert.Equal(3.0, JobMan.jobMan.listJobs[0].InputSection.GetFileInput().EndTime);

                    Select(1);
                    Assert.Equal("00:02", Property("labelDuratioinContent"));
                    Assert.Equal("176 x 144", Property("labelFrameSizeContent"));
                    Assert.Equal("15", Property("labelFramerateContent"));
                    Assert.Equal("2 (stereo)", Property("labelAudioChannelContent"));
                    // 2 s at 15 fps is 30 frames, numbered 0 to 29.
                    Assert.Equal(29, Timeline.MaxFrame);
                }
                finally
                {
                    RemoveAll();
                }
            });
        }

        static string FileSizeText(string path)
        {
            // lannera.Utils is looked up by name in the program's assembly. FileSizeToPretty is
            // called statically with the length as a double.
            return (string)typeof(NewMainForm).Assembly.GetType("lannera.Utils").GetMethod("FileSizeToPretty").Invoke(null, new object[] { (double)new FileInfo(path).Length });
        }

        [Fact]
        public void AnInputTheEngineCannotReadRaisesTheInputErrorAndClearsTheProperties()
        {
            Gui.Run(delegate
            {
                bool inputError = false;
                // The |= keeps the flag true once any event matched, even if other events follow.
                EncoderControl.EncoderEventHandler handler = ev => inputError |= ev.Type == EncoderEventArgs.EventTypeEnum.ERROR && ev.Message == "Input error";
                EncoderControl.EncoderEvent += handler;
                try
                {
                    AddAndSelect(0, Media.A);
                    Assert.True(Timeline.Enabled);
                    // The unreadable file is added while a.mp4 is shown. The wait below covers
                    // both the "Input error" event and the labels resetting to NA.
                    Call(W, "addAFile", Path.Combine(Media.Folder, "bad.mp4"));
                    Assert.True(Gui.PumpUntil(() => inputError && Property("labelFrameSizeContent") == "NA"));
                    // After the error, the engine reports a duration of 0 and the timeline is
                    // disabled.
                    Assert.Equal(0, EncoderControl.GetInputProperties().Duration);
                    Assert.False(Timeline.Enabled);
                    Assert.Equal("NA", Property("labelDuratioinContent"));
                    Assert.Equal("NA", Property("labelFramerateContent"));
                    Assert.Equal("NA", Property("labelFileSizeContent"));
                }
                finally
                {
                    EncoderControl.EncoderEvent -= handler;
                    RemoveAll();
                }
            });
        }

        static void Drag(object marker, int pixels)
        {
            // A left-button press at x 0, a move to x = pixels, then a release there. Positive
            // values move a marker right and negative values move it left.
            Call(marker, "TimelineTriangleControl_MouseDown", marker, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Call(marker, "TimelineTriangleControl_MouseMove", marker, new MouseEventArgs(MouseButtons.Left, 0, pixels, 0, 0));
            Call(marker, "TimelineTriangleControl_MouseUp", marker, new MouseEventArgs(MouseButtons.Left, 1, pixels, 0, 0));
        }

        [Fact]
        public void MovingTheTimelineMarksTrimsTheInputInTheJob()
        {
            Gui.Run(delegate
            {
                try
                {
                    AddAndSelect(0, Media.A);
                    // The start mark moves 100 px right and the end mark 60 px left, so both ends
                    // of the clip are trimmed.
                    Drag(Get(Timeline, "timelineMovableControlStart"), 100);
                    Drag(Get(Timeline, "timelineMovableControlEnd"), -60);
                    FileInput input = JobMan.jobMan.selectedJob.InputSection.GetFileInput();
                    Assert.True(Timeline.StartFrame > 0 && Timeline.EndFrame < Timeline.MaxFrame);
                    Assert.True(input.StartTimeEnabled && input.EndTimeEnabled);
                    // Dividing a frame number by a.mp4's 25 fps gives the time in seconds.
                    // Equality is checked to 6 decimal places.
                    Assert.Equal(Timeline.StartFrame / 25.0, input.StartTime, 6);
                    Assert.Equal(Timeline.EndFrame / 25.0, input.EndTime, 6);

                    // Serializing to the file format and parsing back shows that the trim survives
                    // a save and load.
                    FileInput saved = Top.CreateFromString(JobMan.jobMan.selectedJob.Serialize(Top.SerializeFormat.FILE)).InputSection.GetFileInput();
                    Assert.Equal(input.StartTime, saved.StartTime, 6);
                    Assert.Equal(input.EndTime, saved.EndTime, 6);

                    // A trim a moment short of a whole second is saved as that second.
                    input.StartTime = 5.9996;
                    saved = Top.CreateFromString(JobMan.jobMan.selectedJob.Serialize(Top.SerializeFormat.FILE)).InputSection.GetFileInput();
                    Assert.Equal(6, saved.StartTime, 6);
                }
                finally
                {
                    RemoveAll();
                }
            });
        }

        static string Attribute(Top job, string prefilterType, string attribute)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(job.Serialize(Top.SerializeFormat.FILE));
            // The "*" namespace matches Prefilter elements in any namespace. A prefilter's kind is
            // read from its xsi:type attribute.
            foreach (XmlElement prefilter in document.GetElementsByTagName("Prefilter", "*"))
                if (prefilter.GetAttribute("type", "http://www.w3.org/2001/XMLSchema-instance") == prefilterType)
                    return prefilter.GetAttribute(attribute);
            // Null means the job serialized no prefilter of that type. The apply-to-all check
            // relies on this.
            return null;
        }

        static object Panel(string name) { return Get(W, name); }

        /// <summary>
        /// Ticking a panel's enable box is what switches that prefilter on in the selected job.
        /// </summary>
        static void Enable(string panel)
        {
            ((CheckBox)Get(Panel(panel), "checkboxPrefilterEnabled")).Checked = true;
        }

        [Fact]
        public void ThePrefilterPanelsWriteTheirPrefiltersAndApplyToAllCopiesThem()
        {
            Gui.Run(delegate
            {
                // The checkbox is fetched outside try, so the finally block can always clear it.
                CheckBox applyToAll = (CheckBox)Get(W, "checkBoxInputApplyToAll");
                try
                {
                    AddAndSelect(1, Media.A, Media.B);
                    // b.mp4 has no subtitle file beside it: the panel says so and stays off.
                    Gui.Answer(DialogResult.OK);
                    // The OK answers the message saying no same-named .srt file was found for
                    // b.mp4.
                    Enable("panelInputSubtitle1");
                    Assert.False(JobMan.jobMan.selectedJob.InputSection.GetFileInput().SubtitleEnabled);
                    Assert.Contains("srt文件不存在: 输入文件相同目录下未找到同名的srt文件", Gui.Dialogs);

                    // From here on a.mp4 is selected, which has a.srt beside it.
                    Select(0);
                    Top job = JobMan.jobMan.selectedJob;
                    Enable("panelInputCroppingPrefilter");
                    ((NumericUpDown)Get(Panel("panelInputCroppingPrefilter"), "numericLeft")).Value = 16;
                    Enable("panelInputDeinterlacePrefilter");
                    ((RadioButton)Get(Panel("panelInputDeinterlacePrefilter"), "radioManual")).Checked = true;
                    ((CheckBox)Get(Panel("panelInputDeinterlacePrefilter"), "checkboxDeinterlace")).Checked = true;
                    // Level index 1 is the one serialized as "high".
                    Enable("panelInputVideoNoiseReduction");
                    ((ComboBox)Get(Panel("panelInputVideoNoiseReduction"), "comboboxLevel")).SelectedIndex = 1;
                    Enable("panelInputVideoResizePrefilter");
                    ((NumericUpDown)Get(Panel("panelInputVideoResizePrefilter"), "numericWidth")).Value = 160;
                    Enable("panelInputBlackLevelPrefilter");
                    Enable("panelInputAudioGainPrefilter");
                    ((NumericUpDown)Get(Panel("panelInputAudioGainPrefilter"), "numericGain")).Value = 6;
                    Enable("panelInputAudioDelayPrefilter");
                    ((ComboBox)Get(Panel("panelInputAudioDelayPrefilter"), "comboboxHowToSync")).SelectedIndex = 0;
                    ((NumericUpDown)Get(Panel("panelInputAudioDelayPrefilter"), "numericDelay")).Value = 0.5m;
                    Enable("panelInputVideoLogoOverlayPrefilter");
                    string logo = Path.Combine(Media.Folder, "logo.png");
                    ((ComboBox)Get(Panel("panelInputVideoLogoOverlayPrefilter"), "comboFilename")).Text = logo;
                    // Setting Text in code raises no Leave event, so the handler that takes up the
                    // file name is called directly.
                    Call(Panel("panelInputVideoLogoOverlayPrefilter"), "comboFilename_Leave", null, EventArgs.Empty);
                    Enable("panelInputSubtitle1");

                    // Each check parses a fresh serialization of the job, so it sees what a saved
                    // job file would contain.
                    Assert.Equal("16", Attribute(job, "VideoInputCroppingPrefilter", "Left"));
                    Assert.Equal("true", Attribute(job, "VideoDeinterlacePrefilter", "Deinterlace"));
                    Assert.Equal("high", Attribute(job, "VideoNoiseReductionPrefilter", "Level"));
                    Assert.Equal("160", Attribute(job, "VideoResizePrefilter", "VideoResizeWidth"));
                    Assert.Equal("true", Attribute(job, "VideoBlackLevelPrefilter", "Enabled"));
                    Assert.Equal("6", Attribute(job, "AudioGainPrefilter", "Gain"));
                    Assert.Equal("0.5", Attribute(job, "AudioDelayCompPrefilter", "Delay"));
                    Assert.Equal(logo, Attribute(job, "VideoLogoOverlayPrefilter", "Filename"));
                    Assert.Contains("SubtitleFilename=\"" + Path.Combine(Media.Folder, "a.srt") + "\"", job.Serialize(Top.SerializeFormat.FILE));

                    // Muting one input leaves the next one selected as it was.
                    CheckBox mute = (CheckBox)Get(Panel("panelInputAudioGainPrefilter"), "checkBoxMute");
                    // The mute is set on job 0 only. Job 1 stays unmuted, and on coming back to
                    // job 0 the box is still ticked.
                    mute.Checked = true;
                    Select(1);
                    Assert.False(JobMan.jobMan.listJobs[1].InputSection.AudioGainPrefilter.Muted);
                    Select(0);
                    Assert.True(mute.Checked);
                    mute.Checked = false;

                    // Apply to all copies the selected input's prefilters to the other input, and a
                    // later change in a panel goes to every input.
                    Top other = JobMan.jobMan.listJobs[1];
                    // Before apply to all, b.mp4's job has no gain prefilter in its serialization.
                    Assert.Null(Attribute(other, "AudioGainPrefilter", "Gain"));
                    // An OK is queued for the confirmation that ticking apply to all can show.
                    Gui.Answer(DialogResult.OK);
                    applyToAll.Checked = true;
                    Assert.Equal("6", Attribute(other, "AudioGainPrefilter", "Gain"));
                    Assert.Equal("16", Attribute(other, "VideoInputCroppingPrefilter", "Left"));
                    ((NumericUpDown)Get(Panel("panelInputAudioGainPrefilter"), "numericGain")).Value = 3;
                    // With apply to all on, a later change in a panel also reaches the job that is
                    // not selected.
                    Assert.Equal("3", Attribute(other, "AudioGainPrefilter", "Gain"));
                }
                finally
                {
                    // Clearing apply to all in finally keeps later tests from starting with it on.
                    applyToAll.Checked = false;
                    RemoveAll();
                }
            });
        }
    }
}
