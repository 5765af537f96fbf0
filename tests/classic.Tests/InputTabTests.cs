/*
 * Drives the classic window's Input tab through its own handlers and checks what each action
 * writes into the jobs that JobMan holds. InputWidgets reaches non-public fields and methods by
 * reflection and turns typed text, key presses and clicks into calls on the controls' own
 * OnKeyDown and OnClick. Its Reset cuts the window back to one file row on the first tab with a
 * new job. Each test runs its body on the window through Classic.Run, and Dispose runs Reset
 * afterward, so every test starts from that state whatever the test before it changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JobFile;
using lannera;
using Xunit;

namespace classic.Tests
{
    /// <summary>
    /// Reaches into the classic window's input and monitor controls: their fields, handlers and
    /// keys.
    /// </summary>
    static class InputWidgets
    {
        /// <summary>
        /// Takes in private and static members as well as public ones, so tests can read fields the
        /// window keeps to itself.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Get<T>(object owner, string name)
        {
            // Walks from the owner's type up through its base types, because a private field
            // declared on a base type is not found through the derived type. If a Type is passed
            // instead of an instance, a static field of that type is read, with null as the
            // target.
            for (Type type = owner as Type ?? owner.GetType(); type != null; type = type.BaseType)
            {
                // DeclaredOnly limits each lookup to one level, so when a derived type and a base
                // type both declare the name, the derived one is found first.
                FieldInfo field = type.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (field != null)
                    return (T)field.GetValue(owner is Type ? null : owner);
            }
            // Reached only when no type in the chain declares the name.
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Finds the first method up the type chain with the given name and as many parameters as
        /// there are arguments, then invokes it. Overloads are told apart only by parameter count,
        /// so the arguments must suit whichever method is found first.
        /// </summary>
        public static object Call(object owner, string method, params object[] arguments)
        {
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                MethodInfo found = type.GetMethods(Any | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == method && m.GetParameters().Length == arguments.Length);
                if (found != null)
                    return found.Invoke(owner, arguments);
            }
        }

        /// <summary>
        /// A key pressed in the control, as its KeyDown handlers see it.
        /// </summary>
        public static void Press(Control control, Keys keys)
        {
            // OnKeyDown is protected, so it is called by reflection; it raises KeyDown to the
            // handlers the window attached.
            Call(control, "OnKeyDown", new KeyEventArgs(keys));
        }

        public static void Click(Control control)
        {
            // Goes through OnClick rather than PerformClick, which only buttons and menu items
            // offer, so picture boxes and labels can be clicked too.
            Call(control, "OnClick", EventArgs.Empty);
        }

        public static InputSourceControl Input
        {
            // The Input tab's control is reached through a static member of its own class, not
            // through the window's fields.
            get { return InputSourceControl.InputSource; }
        }

        public static List<InputFileComboSet> Rows
        {
            // One entry per file row, in the order shown; the tests compare it against JobMan's
            // job list.
            get { return Input.listInputs; }
        }

        public static Top Job
        {
            get { return JobMan.jobMan.selectedJob; }
        }

        public static void ShowTab(string page)
        {
            // Looks up both the tab control and the page by field name inside the Input control,
            // then selects the page.
            Get<TabControl>(Input, "tabControl").SelectedTab = Get<TabPage>(Input, page);
        }

        /// <summary>
        /// A file typed into a row and applied with Enter.
        /// </summary>
        public static void Type(InputFileComboSet row, string file)
        {
            row.ComboInputFile.Text = file;
            // Setting Text alone does not reach the job; the row's key handler applies the file
            // when it sees Enter.
            Press(row.ComboInputFile, Keys.Return);
        }

        public static bool Probed(string clip)
        {
            // Waits through Classic.PumpUntil until the main timeline's title is the clip's file
            // name, and returns what PumpUntil reports; the tests call it before using the
            // timeline or the trim fields.
            return Classic.PumpUntil(() => Classic.Field<TimelineControl>("timelineMain").ClipTitle == Path.GetFileName(clip));
        }

        /// <summary>
        /// Leaves the window as the start left it: one file row, the file tab, a new job.
        /// </summary>
        public static void Reset()
        {
            // Any running encode is cancelled before the tabs and rows are changed.
            if (EncoderControl.IsEncoderRunning())
                EncoderControl.Cancel();
            // Index 0 is the window's first main tab; the next line then shows the file page
            // inside the Input control.
            Classic.Field<TabControl>("TabControl").SelectedIndex = 0;
            ShowTab("tabFile");
            // Rows are removed from the end, one at a time, through each row's own remove handler,
            // until one is left; the first row is never removed here.
            while (Rows.Count > 1)
                Rows[Rows.Count - 1].buttonRemoveInputSource_Click(null, EventArgs.Empty);
            // Called last, once the extra rows and their jobs are gone.
            Classic.NewJob();
        }
    }

    /// <summary>
    /// The classic window's Input tab: its file rows, source properties and timeline, capture
    /// devices, network inputs and prefilter panels.
    /// </summary>
    public class InputTabTests : IDisposable
    {
        public void Dispose()
        {
            // Runs after every test on the window's side, so added rows, switched tabs or a
            // started encode do not leak into the next test.
            Classic.Run(InputWidgets.Reset);
        }

        [Fact]
        public void PlusAddsARowWithItsJobAndDeleteAndClearListRemoveThem()
        {
            Classic.Run(delegate
            {
                // At the start there is one row, and its job is the selected one. It is kept so
                // the test can later check that clearing the list makes a new job rather than
                // keeping this one.
                Top first = InputWidgets.Rows[0].job;
                Assert.Same(InputWidgets.Job, first);
                // Each click adds a row with its own job and selects that job, as the asserts
                // below check.
                InputWidgets.Get<Button>(InputWidgets.Input, "buttonAddInputSource").PerformClick();
                InputWidgets.Get<Button>(InputWidgets.Input, "buttonAddInputSource").PerformClick();
                Assert.Equal(3, InputWidgets.Rows.Count);
                // Rows and JobMan's jobs stay in the same order, one job per row.
                Assert.Equal(InputWidgets.Rows.Select(row => row.job), JobMan.jobMan.listJobs);
                Assert.Same(InputWidgets.Rows[2].job, InputWidgets.Job);
                // Each new row is placed below the row before it.
                Assert.True(InputWidgets.Rows[2].ComboInputFile.Top > InputWidgets.Rows[1].ComboInputFile.Top);

                // The last row's delete selects the row before it.
                InputWidgets.Rows[2].buttonRemoveInputSource.PerformClick();
                Assert.Equal(2, InputWidgets.Rows.Count);
                Assert.Same(InputWidgets.Rows[1].job, InputWidgets.Job);

                // This button cuts the list down to one row with a fresh job, so the job left is
                // not the first one.
                InputWidgets.Get<Button>(InputWidgets.Input, "buttonRemoveOutput").PerformClick();
                Assert.Single(InputWidgets.Rows);
                Assert.Equal(new[] { InputWidgets.Rows[0].job }, JobMan.jobMan.listJobs);
                Assert.NotSame(first, InputWidgets.Job);
                Assert.Same(InputWidgets.Rows[0].job, InputWidgets.Job);
            });
        }

        [Fact]
        public void ARowTakesItsFileByDialogTypingOrDropAndItsStartAndEndTrimIt()
        {
            Classic.Run(delegate
            {
                // The second argument is the clip's length; the properties test shows 00:10 for
                // the clip made with 10.
                string ten = Classic.Media("ten", 10), seven = Classic.Media("seven", 7), three = Classic.Media("three", 3);
                InputWidgets.Type(InputWidgets.Rows[0], ten);
                // A second row is made directly and filled through its file chooser, whose dialog
                // AnswerFile answers with the path of seven.
                InputWidgets.Input.createInputComboSet();
                Classic.AnswerFile(seven);
                InputWidgets.Rows[1].FileChooserButton.PerformClick();
                DataObject data = new DataObject(DataFormats.FileDrop, new[] { three });
                // A media file dropped on the window lands in a new third row; the asserts expect
                // three rows, in the order they were filled.
                Classic.Call("OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                Assert.Equal(new[] { ten, seven, three }, JobMan.jobMan.listJobs.Select(job => job.InputSection.GetFileInput().Filename));
                Assert.Equal(new[] { ten, seven, three }, InputWidgets.Rows.Select(row => row.ComboInputFile.Text));
                // Each job made in these ways gets exactly one output.
                Assert.True(InputWidgets.Rows.All(row => row.job.OutputSection.Outputs.Count == 1));

                InputFileComboSet second = InputWidgets.Rows[1];
                // Typing seven again and waiting for the probe puts the clip on the timeline
                // before the trim fields are set.
                InputWidgets.Type(second, seven);
                Assert.True(InputWidgets.Probed(seven));
                second.CheckStartTimeEnabled.Checked = true;
                // The masked time reads as hh mm ss and then milliseconds: 00 00 01 500 is 1.5
                // seconds and 000006000 is 6 seconds, which are written as StartPosition 1.5 and
                // EndPosition 6.
                second.MaskedStartTime.Text = "000001500";
                second.CheckEndTimeEnabled.Checked = true;
                second.MaskedEndTime.Text = "000006000";
                string xml = second.job.Serialize(Top.SerializeFormat.FILE);
                Assert.Contains("StartPosition=\"1.5\"", xml);
                Assert.Contains("EndPosition=\"6\"", xml);
                // An untrimmed job writes no Position attribute at all, not even a zero one.
                Assert.DoesNotContain("Position", InputWidgets.Rows[0].job.Serialize(Top.SerializeFormat.FILE));
            });
        }

        [Fact]
        public void AFileShowsItsPropertiesAndTheTimelineMarksAndStepsSetTheTrimAndPosition()
        {
            Classic.Run(delegate
            {
                string ten = Classic.Media("ten", 10);
                InputWidgets.Type(InputWidgets.Rows[0], ten);
                Assert.True(InputWidgets.Probed(ten));
                SourcePropertiesControl properties = Classic.Field<SourcePropertiesControl>("sourceProperties");
                // Reads the children of the first node in each tree, audio first. The file size
                // line is left out, and Distinct drops lines that both trees repeat, leaving eight
                // lines for a 10 s, 10 fps, 160 by 120 clip with mono AAC audio.
                string[] shown = new[] { "treeAudio", "treeVideo" }.SelectMany(tree => InputWidgets.Get<TreeView>(properties, tree).Nodes[0].Nodes.Cast<TreeNode>()).Select(node => node.Text).ToArray();
                Assert.Equal(new[] { "文件名: ten.mp4", "播放时间: 00:10", "格式: aac", "声道: 1 (mono)", "位深度: 32", "格式: mpeg4", "帧频: 10", "帧大小: 160 x 120" }, shown.Where(text => !text.StartsWith("文件大小")).Distinct());

                TimelineControl timeline = Classic.Field<TimelineControl>("timelineMain");
                Assert.Equal("ten.mp4", timeline.ClipTitle);
                // At 10 frames per second a 10 second clip has frames 0 to 99, so MaxFrame is 99
                // and dividing a frame number by 10 gives seconds.
                Assert.Equal(99, timeline.MaxFrame);
                Assert.True(timeline.Enabled);
                FileInput input = InputWidgets.Job.InputSection.GetFileInput();
                // Shift with an arrow key moves each marker. Moving a marker switches that trim on
                // in the job, so both start and end become enabled.
                InputWidgets.Press(InputWidgets.Get<Control>(timeline, "movableStart"), Keys.Shift | Keys.Right);
                InputWidgets.Press(InputWidgets.Get<Control>(timeline, "movableEnd"), Keys.Shift | Keys.Left);
                Assert.True(input.StartTimeEnabled && input.EndTimeEnabled);
                // The trim follows the markers exactly; for example, frame 15 would give 1.5
                // seconds.
                Assert.Equal(timeline.StartFrame / 10.0, input.StartTime);
                Assert.Equal(timeline.EndFrame / 10.0, input.EndTime);
                // The step size is not pinned down, only that the start moved right from 0 and the
                // end moved left from 9.9 without crossing the middle.
                Assert.InRange(input.StartTime, 0.1, 5);
                Assert.InRange(input.EndTime, 5, 9.9);
                Assert.True(InputWidgets.Rows[0].CheckStartTimeEnabled.Checked);
                // The row's start field is rebuilt from the time: a start of 1.5 formats as 0000
                // 01 500, the same layout typed in the trim test. This holds only while the start
                // is under a minute, which the range above ensures.
                Assert.Equal(string.Format("0000{0:00}{1:000}", (int)input.StartTime, Math.Round(input.StartTime * 1000) % 1000), InputWidgets.Rows[0].MaskedStartTime.Text);

                // Producer is a static field of EncoderControl, so it is read by passing the type
                // itself.
                AxHelixProducerLib.AxHelixProducer engine = InputWidgets.Get<AxHelixProducerLib.AxHelixProducer>(typeof(EncoderControl), "Producer");
                InputWidgets.Click(InputWidgets.Get<Control>(timeline, "imageForward"));
                InputWidgets.Click(InputWidgets.Get<Control>(timeline, "imageForward"));
                // Each forward step is one frame, 0.1 s at 10 fps, so two steps give 0.2, compared
                // to three decimals.
                Assert.Equal(0.2, engine.CurrentInputTime, 3);
                InputWidgets.Click(InputWidgets.Get<Control>(timeline, "imageFastForward"));
                // Fast forward goes to the last frame, 99 / 10 = 9.9 s, not to the 10 s length.
                Assert.Equal(9.9, engine.CurrentInputTime, 3);
            });
        }

        [Fact]
        public void TheCaptureTabListsThisMachinesDevicesAndSetsTheCaptureInput()
        {
            Classic.Run(delegate
            {
                AxHelixProducerLib.AxHelixProducer engine = InputWidgets.Get<AxHelixProducerLib.AxHelixProducer>(typeof(EncoderControl), "Producer");
                ComboBox audio = InputWidgets.Get<ComboBox>(InputWidgets.Input, "inputAudioDevice");
                ComboBox video = InputWidgets.Get<ComboBox>(InputWidgets.Input, "inputVideoDevice");
                // Each list is a leading 无 entry followed by the engine's devices, as strings, in
                // the engine's order.
                Assert.Equal(new[] { "无" }.Concat(((object[])engine.GetAudioDevices()).Select(d => d.ToString())), audio.Items.Cast<string>());
                Assert.Equal(new[] { "无" }.Concat(((object[])engine.GetVideoDevices()).Select(d => d.ToString())), video.Items.Cast<string>());

                // Showing the capture page turns the selected job's input into a capture input.
                InputWidgets.ShowTab("tabCaptureDevice");
                CaptureInput capture = InputWidgets.Job.InputSection.GetCaptureInput();
                Assert.NotNull(capture);
                // The leading entry is selected at first.
                Assert.Equal(0, audio.SelectedIndex);

                // The machine may have no devices, so each list is given one more entry to choose.
                audio.Items.Add("test audio device");
                video.Items.Add("test video device");
                try
                {
                    audio.SelectedIndex = audio.Items.Count - 1;
                    video.SelectedIndex = video.Items.Count - 1;
                    // The job's device index is the list index less one for the leading entry:
                    // with no real devices the list is [无, test device], and index 1 gives device
                    // 0.
                    Assert.Equal(audio.Items.Count - 2, capture.AudioDeviceIndex);
                    Assert.Equal(video.Items.Count - 2, capture.VideoDeviceIndex);
                    // The job holds no outputs once capture devices are chosen.
                    Assert.Empty(InputWidgets.Job.OutputSection.Outputs);
                    audio.SelectedIndex = 0;
                    // Choosing the leading entry gives -1, meaning no device.
                    Assert.Equal(-1, capture.AudioDeviceIndex);
                }
                finally
                {
                    // Removed whatever the asserts did, so later tests see only the engine's own
                    // devices.
                    audio.Items.Remove("test audio device");
                    video.Items.Remove("test video device");
                }

                InputWidgets.Get<CheckBox>(InputWidgets.Input, "checkDuration").Checked = true;
                MaskedTextBox duration = InputWidgets.Get<MaskedTextBox>(InputWidgets.Input, "maskedDuration");
                Assert.True(duration.Enabled);
                // The six digits are hh mm ss: 01 30 05 is 3600 + 1800 + 5 = 5405 seconds, which
                // the job takes once checkDuration has enabled the box.
                duration.Text = "013005";
                Assert.True(capture.DurationEnabled);
                Assert.Equal(5405, capture.Duration);
            });
        }

        [Fact]
        public void NetworkInputsWriteTheirFieldsOnApplyAndAdvancedWritesTheTimeoutsOnlyOnOk()
        {
            Classic.Run(delegate
            {
                ComboBox type = InputWidgets.Get<ComboBox>(InputWidgets.Input, "comboInputType");
                // The three network input types in list order: index 0 is RTSP and index 1 is the
                // unicast transport stream.
                Assert.Equal(new[] { "MPEG-4/RTSP", "MPEG-1/2 Transport Stream - Unicast", "MPEG-1/2 Transport Stream - Multicast" }, type.Items.Cast<string>());
                InputWidgets.ShowTab("tabNetworkCapture");
                // Picking a type while the network page shows brings the matching control into
                // view.
                type.SelectedIndex = 0;
                UserControl rtsp = InputWidgets.Get<UserControl>(InputWidgets.Input, "controlNetworkRTSP");
                Assert.True(rtsp.Visible);
                Apply(rtsp, "comboAddress", "127.0.0.1");
                Apply(rtsp, "numericPort", "8554");
                Apply(rtsp, "comboStreamName", "live");
                InputWidgets.Get<CheckBox>(rtsp, "checkStartTimeEnabled").Checked = true;
                // 000130000 is 00:01:30.000 and is written as StartPosition 1:30; its check box is
                // switched on first.
                Apply(rtsp, "maskedStartTime", "000130000");
                string xml = InputWidgets.Job.Serialize(Top.SerializeFormat.FILE);
                // Besides the typed fields, the job's default timeout and retry values are written
                // too.
                foreach (string attribute in new[] { "xsi:type=\"NetworkRTSPInput\"", "Address=\"127.0.0.1\"", "Port=\"8554\"", "Streamname=\"live\"", "StartPosition=\"1:30\"", "ResponseTimeout=\"10\"", "RTSPConnectionTimeout=\"10\"", "ConnectionRetryInterval=\"30\"", "ConnectionRetryDuration=\"1:0:0\"" })
                    Assert.Contains(attribute, xml);

                type.SelectedIndex = 1;
                UserControl unicast = InputWidgets.Get<UserControl>(InputWidgets.Input, "controlNetworkURLUnicast");
                // Switching type swaps the controls so only the chosen one stays visible, and the
                // job's current input becomes a transport stream input.
                Assert.True(unicast.Visible && !rtsp.Visible);
                Apply(unicast, "numericPort", "5004");
                NetworkMPTSInput mpts = (NetworkMPTSInput)InputWidgets.Job.InputSection.CurrentInput;
                Assert.Equal(5004, mpts.Port);
                // Answer's handler acts on the next form that is shown, here the advanced dialog:
                // it types a new no-media timeout and then presses Cancel.
                Classic.Answer(delegate (Form form)
                {
                    InputWidgets.Get<MaskedTextBox>(form, "maskedSDPNoMediaTimeout").Text = "020000000";
                    InputWidgets.Get<Button>(form, "buttonCancel").PerformClick();
                });
                InputWidgets.Get<Button>(unicast, "buttonAdvanced").PerformClick();
                // Cancel leaves the job's 3600 seconds unchanged, even though 02:00:00 was typed.
                Assert.Equal(3600, mpts.NoMediaTimeout);
                Classic.Answer(delegate (Form form)
                {
                    // 000012500 is 12.5 seconds and 020000000 is two hours, 7200 seconds; OK
                    // writes both to the job.
                    InputWidgets.Get<MaskedTextBox>(form, "maskedSDPMediaConnectionTimeout").Text = "000012500";
                    InputWidgets.Get<MaskedTextBox>(form, "maskedSDPNoMediaTimeout").Text = "020000000";
                    InputWidgets.Get<Button>(form, "buttonOK").PerformClick();
                });
                InputWidgets.Get<Button>(unicast, "buttonAdvanced").PerformClick();
                Assert.Equal(12.5, mpts.MediaConnectionTimeout);
                Assert.Equal(7200, mpts.NoMediaTimeout);
                // The reporting interval, which is not touched in the dialog, keeps 30.
                Assert.Equal(30, mpts.NoMediaReportingInterval);
            });
        }

        /// <summary>
        /// A value typed into a network control's field and applied with Enter.
        /// </summary>
        static void Apply(Control control, string field, string text)
        {
            Control box = InputWidgets.Get<Control>(control, field);
            box.Text = text;
            // Just as with file rows, Enter is what applies the field to the job.
            InputWidgets.Press(box, Keys.Return);
        }

        [Fact]
        public void ThePrefilterPanelsFoldByTheirArrowsAndWriteTheJobsPrefilters()
        {
            Classic.Run(delegate
            {
                PanelInputAudioGainPrefilter gain = Classic.Field<PanelInputAudioGainPrefilter>("PanelInputAudioGain");
                PanelInputDeinterlacePrefilter deinterlace = Classic.Field<PanelInputDeinterlacePrefilter>("PanelInputVideoDeinterlace");
                // The folded height is measured before anything changes and is the reference for
                // both the layout check and the refold check.
                int folded = gain.Height;
                Assert.True(gain.Folded);
                // Clicking the arrow unfolds the panel to its DesiredSize and pushes the panel
                // below it down by more than the folded height.
                InputWidgets.Click(InputWidgets.Get<PictureBox>(gain, "FoldBox"));
                Assert.False(gain.Folded);
                Assert.Equal(gain.DesiredSize, gain.Size);
                Assert.True(deinterlace.Top > gain.Top + folded);

                InputWidgets.Get<CheckBox>(gain, "checkboxPrefilterEnabled").Checked = true;
                InputWidgets.Get<NumericUpDown>(gain, "numericGain").Value = 6;
                // The panel writes straight into the job's prefilter as its controls change.
                Assert.True(InputWidgets.Job.InputSection.AudioGainPrefilter.Enabled);
                Assert.Equal(6, InputWidgets.Job.InputSection.AudioGainPrefilter.Gain);
                // The name label folds the panel just as the arrow does, back to the height it
                // had.
                InputWidgets.Click(InputWidgets.Get<Control>(gain, "labelName"));
                Assert.True(gain.Folded);
                Assert.Equal(folded, gain.Height);

                // Enabling a folded panel unfolds it.
                InputWidgets.Get<CheckBox>(deinterlace, "checkboxPrefilterEnabled").Checked = true;
                Assert.False(deinterlace.Folded);
                Assert.True(InputWidgets.Job.InputSection.DeinterlacePrefilter.Enabled);
                InputWidgets.Click(InputWidgets.Get<PictureBox>(deinterlace, "FoldBox"));

                Classic.NewJob();
                // After a new job the gain check box is off again, so the panels follow the job
                // rather than keeping what was set.
                Assert.False(InputWidgets.Get<CheckBox>(gain, "checkboxPrefilterEnabled").Checked);
            });
        }
    }
}
