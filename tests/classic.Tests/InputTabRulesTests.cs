/*
 * Tests the rules of the Input tab through InputWidgets, all on the UI thread. Masked time boxes
 * must give back the seconds they were given. Only allowed extensions are taken from typing, drag
 * and drop or the file dialog. RTSP and both MPTS network inputs must survive a save and an open.
 * New, Open and the XML tab must keep the first file row bound to the selected job. Opening job
 * files changes the Recent files list, so the constructor saves that list and Dispose puts it back
 * after resetting the input widgets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JobFile;
using lannera;
using Xunit;

namespace classic.Tests
{
    /// <summary>
    /// The rules under the classic window's Input tab: the duration masks, the allowed input
    /// extensions, the network inputs' save and load, and which job the first file row holds.
    /// </summary>
    public class InputTabRulesTests : IDisposable
    {
        /// <summary>
        /// The Recent files list as it was before the test, read on the UI thread through
        /// Classic.Run.
        /// </summary>
        readonly List<string> recentFiles;

        public InputTabRulesTests()
        {
            recentFiles = Classic.Run(() => Classic.RecentFiles);
        }

        public void Dispose()
        {
            Classic.Run(delegate
            {
                InputWidgets.Reset();
                Classic.RecentFiles = recentFiles;
            });
        }

        /// <summary>
        /// The provider's display string carries the mask's literals, as in "01h 30m 05s", and the
        /// assertions compare against that form.
        /// </summary>
        static string Shown(MaskedTextBox box)
        {
            return box.MaskedTextProvider.ToDisplayString();
        }

        [Fact]
        public void DurationsRoundTripThroughEachMaskedBox()
        {
            Classic.Run(delegate
            {
                InputFileComboSet row = InputWidgets.Rows[0];
                FileInput file = InputWidgets.Job.InputSection.GetFileInput();
                file.StartTimeEnabled = true;
                // After TimelineChanged each value must read the same. The set covers
                // milliseconds, whole minutes, hours and the largest value the box can hold,
                // 359999.999 = 99×3600 + 59×60 + 59.999, which the box shows after the loop as 99h
                // 59m 59.999s.
                foreach (double seconds in new[] { 1.5, 59.999, 5400.25, 359999.999 })
                {
                    file.StartTime = seconds;
                    InputWidgets.Input.TimelineChanged();
                    Assert.Equal(seconds, file.StartTime);
                }
                Assert.Equal("99h 59m 59.999s", Shown(row.MaskedStartTime));
                // Typed digits fill the mask in order, hours, minutes, seconds, then milliseconds.
                // So "013000250" is 01h 30m 00.250s, that is 3600 + 1800 + 0.25 = 5400.25 seconds.
                row.MaskedStartTime.Text = "013000250";
                Assert.Equal(5400.25, file.StartTime);

                InputWidgets.ShowTab("tabCaptureDevice");
                CaptureInput capture = InputWidgets.Job.InputSection.GetCaptureInput();
                capture.Duration = 5405;
                InputWidgets.Input.JobFileToWidgets();
                // The capture duration's mask has no milliseconds: 5405 seconds is 3600 + 1800 +
                // 5, shown as 01h 30m 05s.
                Assert.Equal("01h 30m 05s", Shown(InputWidgets.Get<MaskedTextBox>(InputWidgets.Input, "maskedDuration")));
                Assert.Equal(5405, capture.Duration);

                InputWidgets.ShowTab("tabNetworkCapture");
                // Index 0 of the input type list must give an RTSP input, as the cast on the next
                // line requires.
                InputWidgets.Get<ComboBox>(InputWidgets.Input, "comboInputType").SelectedIndex = 0;
                NetworkRTSPInput rtsp = (NetworkRTSPInput)InputWidgets.Job.InputSection.CurrentInput;
                rtsp.EndPositionEnabled = true;
                rtsp.EndPosition = 5400.25;
                rtsp.ConnectionRetryDuration = 7200.5;
                InputWidgets.Input.JobFileToWidgets();
                UserControl control = InputWidgets.Get<UserControl>(InputWidgets.Input, "controlNetworkRTSP");
                Assert.Equal("01h 30m 00.250s", Shown(InputWidgets.Get<MaskedTextBox>(control, "maskedEndTime")));
                // Ticking the save-password box is an edit made through the panel, and the end
                // position must come through it unchanged.
                InputWidgets.Get<CheckBox>(control, "checkSavePassword").Checked = true;
                Assert.Equal(5400.25, rtsp.EndPosition);
                string shown = null;
                // The answer is queued before the dialog exists. The constructor below shows the
                // dialog modally, and the action reads its retry box and clicks OK before the
                // constructor returns. 7200.5 seconds is 2 hours and half a second.
                Classic.Answer(delegate (Form form)
                {
                    shown = Shown(InputWidgets.Get<MaskedTextBox>(form, "maskedRTSPConnectionRetryDuration"));
                    InputWidgets.Get<Button>(form, "buttonOK").PerformClick();
                });
                new InputSourceAdvancedProperties(rtsp);
                Assert.Equal("02h 00m 00.500s", shown);
                Assert.Equal(7200.5, rtsp.ConnectionRetryDuration);
            });
        }

        [Fact]
        public void OnlyFilesWithAnAllowedExtensionAreTaken()
        {
            Classic.Run(delegate
            {
                InputFileComboSet row = InputWidgets.Rows[0];
                // An extension outside the allowed list, even a near one such as "mp4v", leaves
                // both the box and the job's file name empty, and drag and drop refuses the name
                // as well.
                foreach (string name in new[] { "notes.txt", "x.farm", "y.cobra", "z.mp4v" })
                {
                    InputWidgets.Type(row, name);
                    Assert.Equal("", row.ComboInputFile.Text);
                    Assert.Equal("", row.job.InputSection.GetFileInput().Filename);
                    Assert.False((bool)Classic.Call("IsValidDragAndDropFilename", name));
                }
                // Allowed extensions are taken in any letter case, as "a.MP4" shows, and each name
                // reaches the job exactly as typed.
                foreach (string name in new[] { "a.MP4", "b.rmvb", "c.ra", "d.m4a", "e.aifc" })
                {
                    InputWidgets.Type(row, name);
                    Assert.Equal(name, row.job.InputSection.GetFileInput().Filename);
                    Assert.True((bool)Classic.Call("IsValidDragAndDropFilename", name));
                }

                // Of several files chosen in a row's dialog, the first fills that row and each
                // other allowed one a new row.
                InputWidgets.Call(InputWidgets.Input, "fileChooserButton_FilenameChosen", new List<string> { "f.wav", "g.doc", "h.mov" }, row.FileChooserButton);
                // "g.doc" gets no row, so exactly two rows hold the chosen files, in the order
                // chosen.
                Assert.Equal(new[] { "f.wav", "h.mov" }, InputWidgets.Rows.Select(r => r.job.InputSection.GetFileInput().Filename));
            });
        }

        [Fact]
        public void NetworkInputsAreSavedAndOpenedWithAllTheirFields()
        {
            Classic.Run(delegate
            {
                Top job = new Top();
                job.InputSection.CurrentInputType = InputSection.InputTypeEnum.NetworkRTSPInput;
                NetworkRTSPInput rtsp = (NetworkRTSPInput)job.InputSection.CurrentInput;
                rtsp.Address = "127.0.0.1"; rtsp.Port = 8554; rtsp.Streamname = "live"; rtsp.Username = "user"; rtsp.Password = "secret";
                rtsp.Transport = NetworkRTSPInput.TransportEnum.TCP; rtsp.LocalInterface = "lo";
                rtsp.StartPositionEnabled = true; rtsp.StartPosition = 90;
                rtsp.ResponseTimeout = 5; rtsp.RTSPConnectionTimeout = 6; rtsp.ConnectionRetryInterval = 7; rtsp.ConnectionRetryDuration = 8;
                // Without SavePassword the password is not written to the file. The flag is set
                // only after this check, so the saved file below does carry it.
                Assert.DoesNotContain("secret", job.Serialize(Top.SerializeFormat.FILE));
                rtsp.SavePassword = true;
                string path = Path.Combine(Classic.Folder, "rtsp.rpjf");
                File.WriteAllText(path, job.Serialize(Top.SerializeFormat.FILE));

                // The opened job becomes the one InputWidgets shows, and it is compared field by
                // field below.
                Classic.Window.OnOpen(path, true);
                NetworkRTSPInput opened = (NetworkRTSPInput)InputWidgets.Job.InputSection.CurrentInput;
                // EndPositionEnabled reads false because only the start position was enabled.
                // Every other field must come back as set.
                Assert.Equal(new object[] { "127.0.0.1", 8554, "live", "user", "secret", true, NetworkRTSPInput.TransportEnum.TCP, "lo", true, 90.0, false, 5.0, 6.0, 7.0, 8.0 },
                    new object[] { opened.Address, opened.Port, opened.Streamname, opened.Username, opened.Password, opened.SavePassword, opened.Transport, opened.LocalInterface,
                        opened.StartPositionEnabled, opened.StartPosition, opened.EndPositionEnabled, opened.ResponseTimeout, opened.RTSPConnectionTimeout, opened.ConnectionRetryInterval, opened.ConnectionRetryDuration });
                UserControl control = InputWidgets.Get<UserControl>(InputWidgets.Input, "controlNetworkRTSP");
                Assert.Equal("127.0.0.1", InputWidgets.Get<Control>(control, "comboAddress").Text);
                Assert.Equal(8554, InputWidgets.Get<NumericUpDown>(control, "numericPort").Value);
                // The panel shows each opened job's save-password flag, which its edits write back.
                CheckBox savePassword = InputWidgets.Get<CheckBox>(control, "checkSavePassword");
                Assert.True(savePassword.Checked);
                // The same job is saved again with the flag off and reopened. The box fetched
                // before the reopen must now be clear, so the panel keeps its controls across
                // opens and refreshes what they show.
                rtsp.SavePassword = false;
                File.WriteAllText(path, job.Serialize(Top.SerializeFormat.FILE));
                Classic.Window.OnOpen(path, true);
                Assert.False(savePassword.Checked);

                // Both MPTS kinds have these public fields, which are set and read through
                // reflection. Each value's type has to match its field exactly, which is why 60.0
                // is written as a double.
                string[] fields = { "ProgramID", "AudioID", "VideoID", "DurationEnabled", "Duration", "MediaConnectionTimeout", "NoMediaReportingInterval", "NoMediaTimeout" };
                object[] values = { "1", "2", "3", true, 60.0, 4.0, 5.0, 6.0 };
                foreach (InputSection.InputTypeEnum type in new[] { InputSection.InputTypeEnum.NetworkMPTSInput, InputSection.InputTypeEnum.NetworkMulticastMPTSInput })
                {
                    job = new Top();
                    job.InputSection.CurrentInputType = type;
                    for (int i = 0; i < fields.Length; i++)
                        job.InputSection.CurrentInput.GetType().GetField(fields[i]).SetValue(job.InputSection.CurrentInput, values[i]);
                    Top read = new Top();
                    // An empty string back from DeserializeFromString is what this test requires
                    // of the read.
                    Assert.Equal("", read.DeserializeFromString(job.Serialize(Top.SerializeFormat.FILE)));
                    Assert.Equal(type, read.InputSection.CurrentInputType);
                    Assert.Equal(values, fields.Select(field => read.InputSection.CurrentInput.GetType().GetField(field).GetValue(read.InputSection.CurrentInput)));
                }
            });
        }

        [Fact]
        public void NewOpenAndTheXmlTabPutTheirJobInTheFirstRowWhichThenEditsIt()
        {
            Classic.Run(delegate
            {
                Top job = new Top();
                job.InputSection.GetFileInput().Filename = "opened.mp4";
                job.InputSection.GetFileInput().StartTimeEnabled = true;
                job.InputSection.GetFileInput().StartTime = 2.5;
                string path = Path.Combine(Classic.Folder, "opened.rpjf");
                File.WriteAllText(path, job.Serialize(Top.SerializeFormat.FILE));
                // The dialog's answer is queued before the click, because Open shows the file
                // dialog modally and waits on it.
                Classic.AnswerFile(path);
                Classic.Click("toolbarOpen");
                Top opened = InputWidgets.Job;
                InputFileComboSet row = InputWidgets.Rows[0];
                // Open puts the opened job in the first row and leaves it as the only job in
                // JobMan's list.
                Assert.Same(opened, row.job);
                Assert.Equal(new[] { opened }, JobMan.jobMan.listJobs);
                Assert.Equal("opened.mp4", row.ComboInputFile.Text);
                Assert.True(row.CheckStartTimeEnabled.Checked);
                Assert.Equal("00h 00m 02.500s", Shown(row.MaskedStartTime));
                Assert.False(opened.IsDirty());

                // Typing into the row must edit that same job object, not put a new one in its
                // place.
                InputWidgets.Type(row, "typed.mp4");
                Assert.Same(opened, InputWidgets.Job);
                Assert.Equal("typed.mp4", opened.InputSection.GetFileInput().Filename);

                TextBox xml = Classic.Field<TextBox>("textXml");
                Classic.Click("xmlTabToolStripMenuItem");
                Classic.Call("textXml_KeyDown", xml, new KeyEventArgs(Keys.Control | Keys.T));
                // The name is changed in the XML text. Going back to the Input settings tab must
                // carry the change into the row, which stays bound to the selected job.
                xml.Text = xml.Text.Replace("typed.mp4", "edited.mp4");
                Classic.Click("inputSettingsTabToolStripMenuItem");
                Assert.Equal("edited.mp4", row.ComboInputFile.Text);
                Assert.Same(InputWidgets.Job, row.job);
                Classic.Call("textXml_KeyDown", xml, new KeyEventArgs(Keys.Control | Keys.T));

                // New also leaves a single job, with the first row cleared and bound to it.
                Classic.NewJob();
                Assert.Equal("", row.ComboInputFile.Text);
                Assert.Equal(new[] { InputWidgets.Job }, JobMan.jobMan.listJobs);
            });
        }
    }
}
