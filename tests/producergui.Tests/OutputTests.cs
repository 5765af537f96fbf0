/*
 * Runs each output-side job of the main window through the window itself, one test at a time, on
 * the UI thread that Gui starts once and shares across all tests. Each test applies the licence,
 * adds inputs through the statically imported OutputWindow helpers, drives the window by calling
 * its handlers or setting its controls, and then checks the jobs' outputs, audiences and
 * serialized streams. Answers to modal dialogs are queued with Gui.Answer before the step that
 * opens them. A finally block removes the inputs and undoes any shared setting, so the next test
 * starts from an empty window.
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
using static producergui.Tests.OutputWindow;

namespace producergui.Tests
{
    /// <summary>
    /// The jobs of the main window's output side, each run through the window.
    /// </summary>
    public class OutputTests
    {
        /// <summary>
        /// Two inputs are added so the list order can be checked: the new output must sit between
        /// the first input's own output and the second input's output, not at the end.
        /// </summary>
        [Fact]
        public void AddOutputGetsTheDefaultAudienceAndAFileBesideTheInputAndShowsUnderItsInput()
        {
            Gui.Run(delegate
            {
                // Every test here applies the licence first, inside Gui.Run, so it happens on the
                // UI thread before any handler is called.
                Licence.Apply();
                Top first = AddInput();
                Top second = AddInput();
                // The window outlives the test, so the inputs are removed in finally even when an
                // assertion fails; otherwise the next test would find extra jobs and outputs.
                try
                {
                    SelectInput(first);
                    Click("pictureBoxAddOutput_Click");

                    // Outputs[1] is the added one, since each added input already comes with one
                    // output at index 0.
                    Output added = first.OutputSection.Outputs[1];
                    Assert.Equal("HD 720p", added.Audiences.Single().Name);
                    Assert.Equal(Path.GetDirectoryName(Media), Path.GetDirectoryName(added.FileDestination.FileName));
                    // The number follows the output's position in the job: the second output of
                    // the clip input is named clip_output_2.rm.
                    Assert.Equal("clip_output_2.rm", Path.GetFileName(added.FileDestination.FileName));
                    // Each list item's Tag holds a JobAndOutPut, and its output field is compared
                    // with the job's outputs by reference.
                    Assert.Equal(new[] { first.OutputSection.Outputs[0], added, second.OutputSection.Outputs[0] },
                        Outputs.Items.Cast<ListViewItem>().Select(item => ((JobAndOutPut)item.Tag).output));
                }
                finally
                {
                    RemoveInputs(first, second);
                }
            });
        }

        [Fact]
        public void RemoveOutputAsksFirstAndTakesTheOutputOutOfTheJobAndTheList()
        {
            Gui.Run(delegate
            {
                Licence.Apply();
                Top job = AddInput();
                try
                {
                    Click("pictureBoxAddOutput_Click");
                    Output second = job.OutputSection.Outputs[1];
                    SelectOutput(second);

                    // The answer is queued before the click because the confirmation is modal. The
                    // click only returns once the dialog timer, ticking inside the modal loop, has
                    // answered it. Cancel must leave both outputs.
                    Gui.Answer(DialogResult.Cancel);
                    Click("pictureBoxRemoveOutput_Click");
                    Assert.Equal(2, job.OutputSection.Outputs.Count);

                    // The same click with OK removes the output. The one remaining row must then
                    // be selected, so the settings panel still has an output to show.
                    Gui.Answer(DialogResult.OK);
                    Click("pictureBoxRemoveOutput_Click");
                    Assert.DoesNotContain(second, job.OutputSection.Outputs);
                    Assert.Equal(1, Outputs.Items.Count);
                    Assert.True(Outputs.Items[0].Selected);
                }
                finally
                {
                    RemoveInputs(job);
                }
            });
        }

        [Fact]
        public void RenamingAnOutputTakesOnlyRealMediaExtensions()
        {
            Gui.Run(delegate
            {
                Licence.Apply();
                Top job = AddInput();
                try
                {
                    Output output = job.OutputSection.Outputs[0];
                    string renamed = Path.Combine(Path.GetDirectoryName(Media), "renamed.rmvb");
                    // The label-edit arguments take a row index, so the output's row is looked up
                    // through each item's Tag.
                    int row = Outputs.Items.IndexOf(Outputs.Items.Cast<ListViewItem>().Single(item => ((JobAndOutPut)item.Tag).output == output));
                    // The handler is called with a null sender and arguments built as the list
                    // view would pass them after an in-place edit; an .rmvb name is accepted and
                    // written straight into the output's destination.
                    Call("listViewOutput_AfterLabelEdit", null, new LabelEditEventArgs(row, renamed));
                    Assert.Equal(renamed, output.FileDestination.FileName);

                    // Dialogs is cleared here so that the message checked below can only have come
                    // from the refused edit.
                    Gui.Dialogs.Clear();
                    // Only the extension differs from the accepted name: .rmvb becomes .mp4.
                    LabelEditEventArgs refused = new LabelEditEventArgs(row, Path.ChangeExtension(renamed, ".mp4"));
                    Call("listViewOutput_AfterLabelEdit", null, refused);
                    Pump();
                    // A refused edit sets CancelEdit so the list keeps its old label, leaves the
                    // file name as it was, and records a message box whose caption starts with the
                    // unsupported-extension text.
                    Assert.True(refused.CancelEdit);
                    Assert.Equal(renamed, output.FileDestination.FileName);
                    Assert.Contains(Gui.Dialogs, text => text.StartsWith("不支持的扩展名"));
                }
                finally
                {
                    RemoveInputs(job);
                }
            });
        }

        [Fact]
        public void ChangingTheOutputFolderMovesTheOutputsOfJobsNotYetDoneAndOfLaterOutputs()
        {
            // The folder is created on the test thread, before the window is used, so the chosen
            // destination exists when the handler takes it.
            string folder = Path.Combine(Path.GetDirectoryName(Media), "chosen");
            Directory.CreateDirectory(folder);
            Gui.Run(delegate
            {
                Licence.Apply();
                Top waiting = AddInput();
                Top done = AddInput();
                string doneFile = done.OutputSection.Outputs[0].FileDestination.FileName;
                try
                {
                    // Marking the second job SUCCEED makes it a finished job, whose output must
                    // keep its old file name.
                    done.Status = Top.JobStatus.SUCCEED;
                    // The folder dialog opens at the folder last chosen; the user takes it.
                    Gui.Window.destinationDir = folder;
                    // OK accepts the folder dialog, which opens at destinationDir.
                    Gui.Answer(DialogResult.OK);
                    Click("pictureBoxChangeOutputFolder_Click");

                    Output moved = waiting.OutputSection.Outputs[0];
                    // Backslashes are turned into '/' before comparing with the Path.Combine
                    // result. The file keeps its name and only changes folder, for example
                    // .../chosen/clip_output_1.rm.
                    Assert.Equal(Path.Combine(folder, "clip_output_1.rm"), moved.FileDestination.FileName.Replace('\\', '/'));
                    Assert.Equal(doneFile, done.OutputSection.Outputs[0].FileDestination.FileName);
                    // The first list row shows the waiting job's output, and its text is the full
                    // new path.
                    Assert.Equal(moved.FileDestination.FileName, Outputs.Items[0].Text);

                    SelectInput(waiting);
                    // An output added after the change must also land in the chosen folder, not
                    // beside its input.
                    Click("pictureBoxAddOutput_Click");
                    Assert.Equal(folder, Path.GetDirectoryName(waiting.OutputSection.Outputs[1].FileDestination.FileName));
                }
                finally
                {
                    // destinationDir is reset to empty so that later tests' new outputs go beside
                    // their input again, as the first test expects.
                    Gui.Window.destinationDir = "";
                    RemoveInputs(waiting, done);
                }
            });
        }

        [Fact]
        public void TheSettingsPanelOffersTheCodecTableAndEachChangeLandsInTheJob()
        {
            Gui.Run(delegate
            {
                Licence.Apply();
                Top job = AddInput();
                try
                {
                    Click("pictureBoxAddOutput_Click");
                    SelectOutput(job.OutputSection.Outputs[1]);

                    // The combo boxes and limits must offer exactly the codec table for the
                    // default HD 720p audience, in this order.
                    Assert.Equal(new[] { "None", "RealVideo 10", "RMHD" }, Items("comboBoxVideoEncoder"));
                    Assert.Equal(new[] { "None", "RealAudio", "RealAudio AAC" }, Items("comboBoxAudioEncoder"));
                    Assert.Equal(new[] { "1", "2" }, Items("comboBoxChannels"));
                    Assert.Equal(new[] { "32", "64", "96" }, Items("comboBoxAudioAvgBitrate"));
                    Assert.Equal(new[] { "自动", "44100" }, Items("comboBoxSampleRate"));
                    Assert.Equal(8000, Field<NumericUpDown>("numericUpDownVideoAvgBitRate").Maximum);
                    Assert.Equal(30, Field<NumericUpDown>("numericUpDownVideoFrameRate").Maximum);
                    Assert.Equal("HD 720p", Field<ComboBox>("comboBoxOutputPreset").Text);

                    Field<ComboBox>("comboBoxChannels").SelectedItem = "1";
                    Field<ComboBox>("comboBoxAudioAvgBitrate").SelectedItem = "64";
                    Field<ComboBox>("comboBoxSampleRate").SelectedItem = "自动";
                    // Bit rates are entered in kbps and stored in bits per second: 1000 becomes
                    // "1000000" and 1200 becomes "1200000", and audio 64 becomes "64000" below.
                    Field<NumericUpDown>("numericUpDownVideoAvgBitRate").Value = 1000;
                    Field<NumericUpDown>("numericUpDownMaxBitrate").Value = 1200;
                    Field<NumericUpDown>("numericUpDownVideoFrameRate").Value = 25;
                    // The frame size is set through the control's own method, and it must reach
                    // the stream as OutputWidth 640 and OutputHeight 360.
                    Field<FrameSizeControl>("frameSizeUserControl").SetFrameSize(new Size(640, 360));
                    Field<CheckBox>("checkBoxTargetQuality").Checked = true;
                    Field<NumericUpDown>("numericUpDownTargetQuality").Value = 70;
                    Field<CheckBox>("checkBoxTwopass").Checked = true;
                    Pump();

                    // Stream reads a stream element of the given output index from the job; index
                    // 1 is the output selected above.
                    var video = Stream(job, 1, "VideoStream");
                    Assert.Equal(new[] { "1000000", "1200000", "25", "640", "360", "VBRQuality", "70" },
                        new[] { "AvgBitrate", "MaxBitrate", "MaxFramerate", "OutputWidth", "OutputHeight", "RateControlMethod", "Quality" }.Select(video.GetAttribute));
                    var audio = Stream(job, 1, "AudioStream");
                    // An automatic sample rate is stored as "0", and the RealAudio codec as "ra".
                    Assert.Equal(new[] { "ra", "1", "64000", "0" }, new[] { "CodecName", "Channels", "AvgBitrate", "Samplerate" }.Select(audio.GetAttribute));
                    Assert.True(job.EnableTwoPass);
                    // The first output still has its own 1500000 rate, so the edits reached only
                    // the selected output.
                    Assert.Equal("1500000", Stream(job, 0, "VideoStream").GetAttribute("AvgBitrate"));

                    Field<CheckBox>("checkBoxVBR").Checked = false;
                    Field<ComboBox>("comboBoxAudioEncoder").SelectedItem = "RealAudio AAC";
                    Field<ComboBox>("comboBoxVideoEncoder").SelectedItem = "None";
                    Pump();
                    Assert.Equal("ra-aac", Stream(job, 1, "AudioStream").GetAttribute("CodecName"));
                    // With the video encoder set to None, no VideoStream element is written for
                    // the output. The audience still holds a video stream object, and switching
                    // VBR off left it at CBR.
                    Assert.Null(Stream(job, 1, "VideoStream"));
                    Assert.Equal("CBR", job.OutputSection.Outputs[1].Audiences[0].VideoStream.RateControlMethod.ToString());
                }
                finally
                {
                    RemoveInputs(job);
                }
            });
        }

        [Fact]
        public void ASavedPresetIsListedAndChoosingItBringsItsSettingsBack()
        {
            // The preset file sits in the default template folder, named by the typed name plus
            // the User_Defined_Audience suffix and ".rpad". Backslashes are turned into '/' so the
            // path also works where '/' is the separator.
            string file = Path.Combine(PreferencesFile.Preferences.DefaultAudienceTemplateDirectory.Replace('\\', '/'), "Test preset" + NewMainForm.User_Defined_Audience + ".rpad");
            Gui.Run(delegate
            {
                Licence.Apply();
                Top job = AddInput();
                ComboBox presets = Field<ComboBox>("comboBoxOutputPreset");
                try
                {
                    Output output = job.OutputSection.Outputs[0];
                    Field<ComboBox>("comboBoxAudioAvgBitrate").SelectedItem = "64";
                    // The name is typed into the preset combo, and OK is queued for the dialog the
                    // save button opens.
                    presets.Text = "Test preset";
                    Gui.Answer(DialogResult.OK);
                    Click("buttonSaveOutputSettings_Click");
                    Assert.True(File.Exists(file));
                    Assert.Contains("Name=\"Test preset" + NewMainForm.User_Defined_Audience + "\"", File.ReadAllText(file));
                    Assert.Contains("Test preset", Items("comboBoxOutputPreset"));

                    // The bit rate is moved away from 64 first, so that choosing the preset has to
                    // bring 64 back.
                    Field<ComboBox>("comboBoxAudioAvgBitrate").SelectedItem = "32";
                    presets.SelectedItem = "Test preset";
                    Pump();
                    Audience chosen = output.Audiences.Single();
                    // The stored audience name carries the suffix, while the combo shows the name
                    // without it.
                    Assert.Equal("Test preset" + NewMainForm.User_Defined_Audience, chosen.Name);
                    Assert.Equal(64000, chosen.AudioStream.Bitrate);
                    Assert.True(chosen.IsCompatibleWith(Output.OutputTypeEnum.RA_RV, "auto"));
                    Assert.Equal("Test preset", presets.Text);
                }
                finally
                {
                    RemoveInputs(job);
                    File.Delete(file);
                    // The combo item is removed while
                    // m_disableComboBoxOutputPresetSelectedChangeMsg is true. The field is set
                    // false again afterwards, so later tests find it as it was.
                    SetField("m_disableComboBoxOutputPresetSelectedChangeMsg", true);
                    presets.Items.Remove("Test preset");
                    SetField("m_disableComboBoxOutputPresetSelectedChangeMsg", false);
                    // The template list is cleaned as well as the combo, so the preset cannot
                    // reappear for later tests.
                    Field<List<Audience>>("m_templateAudiences").RemoveAll(audience => audience.Name.StartsWith("Test preset"));
                }
            });
        }

        [Fact]
        public void ApplyToAllCopiesTheSelectedSettingsAndMetadataToEveryOtherOutputOnceConfirmed()
        {
            Gui.Run(delegate
            {
                Licence.Apply();
                Top first = AddInput();
                Top second = AddInput();
                CheckBox applyToAll = Field<CheckBox>("checkBoxOutputApplyToAll");
                try
                {
                    // With no output selected yet, Cancel on the confirmation must leave the box
                    // unchecked.
                    Gui.Answer(DialogResult.Cancel);
                    applyToAll.Checked = true;
                    Pump();
                    Assert.False(applyToAll.Checked);

                    SelectOutput(first.OutputSection.Outputs[0]);
                    // Once confirmed with OK, each later change to the selected output is copied
                    // to every other output.
                    Gui.Answer(DialogResult.OK);
                    applyToAll.Checked = true;
                    Pump();
                    Field<ComboBox>("comboBoxVideoEncoder").SelectedItem = "RMHD";
                    Field<CheckBox>("checkBoxTwopass").Checked = true;
                    Pump();

                    Audience source = first.OutputSection.Outputs[0].Audiences[0];
                    Output other = second.OutputSection.Outputs[0];
                    // The other output gets its own audience copy, not a shared reference. Its
                    // codecs and its two-pass flag still match, and RMHD also changes its file
                    // extension to .rmhd.
                    Assert.NotSame(source, other.Audiences.Single());
                    Assert.Equal("RMHD", other.Audiences[0].VideoStream.DisplayedName);
                    Assert.Equal("RealAudio AAC", other.Audiences[0].AudioStream.CodecName);
                    Assert.True(other.Audiences[0].IsCompatibleWith(Output.OutputTypeEnum.RA_RV, "auto"));
                    Assert.Equal(".rmhd", Path.GetExtension(other.FileDestination.FileName));
                    Assert.True(second.EnableTwoPass);

                    // Metadata entries added with apply-to-all on are copied too. Editing the
                    // title afterwards must update only that entry on the other output.
                    Call("addMetadata", "标题", "A title");
                    Call("addMetadata", "作者", "An author");
                    Assert.Equal("A title", other.ClipInfo.GetEntry(ClipInfo.TITLE));
                    Assert.Equal("An author", other.ClipInfo.GetEntry(ClipInfo.AUTHOR));
                    MetadataItem title = Field<List<MetadataItem>>("MetadataList").Single(i => i.labelMatadataName.Text == "标题");
                    // Modified is set before Text, as a user's typing would leave it.
                    title.textBoxMetadataContent.Modified = true;
                    title.textBoxMetadataContent.Text = "Another title";
                    Assert.Equal("Another title", other.ClipInfo.GetEntry(ClipInfo.TITLE));
                    Assert.Equal("An author", other.ClipInfo.GetEntry(ClipInfo.AUTHOR));
                }
                finally
                {
                    // The box is unchecked in finally so later tests' edits stay on their own
                    // output.
                    applyToAll.Checked = false;
                    RemoveInputs(first, second);
                }
            });
        }

        [Fact]
        public void MetadataIsAddedFromTheListThenEditedAndRemovedThroughItsItem()
        {
            Gui.Run(delegate
            {
                Licence.Apply();
                Top job = AddInput();
                // The shared preferences are changed below, so the default title is set back to
                // empty in finally.
                PreferencesFile.CommonTypePreferences defaults = PreferencesFile.Preferences.CommonPreferences;
                try
                {
                    Output output = job.OutputSection.Outputs[0];
                    // A newly added title entry starts from this default, both in its text box and
                    // in the output's clip info.
                    defaults.MetadataTitle = "Default title";
                    Field<ComboBox>("comboBoxMetadata").SelectedItem = "标题";
                    Pump();
                    MetadataItem item = Field<List<MetadataItem>>("MetadataList").Single(i => i.labelMatadataName.Text == "标题");
                    Assert.Equal("Default title", item.textBoxMetadataContent.Text);
                    Assert.Equal("Default title", output.ClipInfo.GetEntry(ClipInfo.TITLE));

                    item.textBoxMetadataContent.Modified = true;
                    item.textBoxMetadataContent.Text = "A title";
                    // The typed title must show up in the job's file serialization as a string
                    // entry named Title.
                    Assert.Contains("<Entry Name=\"Title\" Type=\"string\">A title</Entry>", job.Serialize(Top.SerializeFormat.FILE));

                    // The item's remove handler is private, so it is called through reflection; it
                    // must drop the entry from the clip info and the item from the panel.
                    typeof(MetadataItem).GetMethod("buttonRemove_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { null, EventArgs.Empty });
                    Assert.False(output.ClipInfo.Contains(ClipInfo.TITLE));
                    Assert.DoesNotContain(item, Field<Panel>("panelMetadata").Controls.Cast<Control>());
                }
                finally
                {
                    defaults.MetadataTitle = "";
                    RemoveInputs(job);
                }
            });
        }

        [Fact]
        public void SavedDefaultSettingsAreUsedByTheNextNewOutput()
        {
            string folder = Path.Combine(Path.GetDirectoryName(Media), "defaults");
            Directory.CreateDirectory(folder);
            string preferencesFile = Path.Combine(folder, "preferences.xml");
            // The file name and preferences object are kept so finally can restore them. Saving
            // goes to a file in the test folder, so the shipped preferences file is not written.
            string shipped = Program.PreferencesFilename;
            PreferencesFile before = PreferencesFile.Preferences;
            Gui.Run(delegate
            {
                Licence.Apply();
                string errors;
                // The shipped preferences are reloaded so the form opens on known values,
                // including the SD 480p audience.
                Assert.True(PreferencesFile.DeserializeFromFile(shipped, out errors));
                Program.PreferencesFilename = preferencesFile;
                Top job = null;
                try
                {
                    Click("defaultSettingsToolStripMenuItem_Click");
                    DefaultSettingsForm form = Application.OpenForms.OfType<DefaultSettingsForm>().Single();
                    Func<string, Control> control = name => form.Controls.Find(name, true).Single();
                    Assert.Contains("SD 480p", ((ComboBox)control("comboBoxDefaultAudience")).Items.Cast<string>());
                    control("comboBoxDefaultAudience").Text = "SD 480p";
                    control("textBoxDefaultTitle").Text = "Default title";
                    // A missing output folder must be refused: an error box, whose caption starts
                    // with the missing-folder text and is answered by the queued OK, and no
                    // preferences file.
                    control("textBoxDefaultOutputDir").Text = Path.Combine(folder, "missing");

                    Gui.Answer(DialogResult.OK);
                    ((Button)control("buttonDefaultOK")).PerformClick();
                    Pump();
                    Assert.Contains(Gui.Dialogs, text => text.StartsWith("输出文件夹不存在"));
                    Assert.False(File.Exists(preferencesFile));

                    // With an existing folder the same click hides the form and writes the chosen
                    // audience to the new file.
                    control("textBoxDefaultOutputDir").Text = folder;
                    ((Button)control("buttonDefaultOK")).PerformClick();
                    Pump();
                    Assert.False(form.Visible);
                    Assert.Contains("rmAudiences=\"SD 480p\"", File.ReadAllText(preferencesFile));

                    // A job added after saving must take the saved audience, title and folder. job
                    // starts null so finally only removes it when it was added.
                    job = AddInput();
                    Output output = job.OutputSection.Outputs[0];
                    Assert.Equal("SD 480p", output.Audiences.Single().Name);
                    Assert.Equal("Default title", output.ClipInfo.GetEntry(ClipInfo.TITLE));
                    Assert.Equal(folder, Path.GetDirectoryName(output.FileDestination.FileName));
                }
                finally
                {
                    Program.PreferencesFilename = shipped;
                    PreferencesFile.Preferences = before;
                    if (job != null)
                        RemoveInputs(job);
                }
            });
        }
    }
}
