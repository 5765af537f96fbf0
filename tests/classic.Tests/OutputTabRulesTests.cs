/*
 * Checks the rules the Output tab and its dialogs enforce on a job's outputs. Tests build dialogs,
 * call their OK handlers through the OutputTab helpers and read the messages that Classic records.
 * A refused case leaves the dialog's DialogResult at None so it stays open, and an accepted one
 * sets OK. The constructor shows the Output settings tab and Dispose starts a new job, so outputs
 * added in one test do not carry over. The advisor test loads its own codec table and restores the
 * program's path in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JobFile;
using lannera;
using producergui.Tests;
using Xunit;

namespace classic.Tests
{
    /// <summary>
    /// The rules under the Output tab's jobs: unique names, unreadable templates, each server
    /// type's save and load, passwords, the audience advisor and metadata copies.
    /// </summary>
    public class OutputTabRulesTests : IDisposable
    {
        public OutputTabRulesTests()
        {
            Classic.Run(() => Classic.Click("outputSettingsTabToolStripMenuItem"));
        }

        public void Dispose()
        {
            Classic.Run(() => Classic.NewJob());
        }

        [Fact]
        public void OutputAudienceAndServerNamesMustBeUniqueInTheirOutputAndValidAsFileNames()
        {
            Classic.Run(delegate
            {
                Output first = OutputTab.AddOutput("RA/RV");
                Output second = OutputTab.AddOutput("MP3");
                ListView outputs = OutputTab.Get<ListView>(OutputTab.Tab, "listviewOutput");
                Classic.Answer(DialogResult.OK);
                // Renaming the second output, item 1, to the first output's name is refused: the
                // message is shown and CancelEdit is set, so the second output keeps its name.
                LabelEditEventArgs rename = new LabelEditEventArgs(1, first.Name);
                OutputTab.Call(OutputTab.Tab, "listviewOutput_AfterLabelEdit", outputs, rename);
                Assert.Equal("Output already exists: 输出 '" + first.Name + "' 已经存在：输出的名称必须是唯一的。", Classic.Dialogs.Last());
                Assert.True(rename.CancelEdit);
                Assert.NotEqual(first.Name, second.Name);
                // The name is offered for editing again; Escape leaves it.
                TextBox edit = OutputTab.Get<TextBox>(OutputTab.Get<Control>(outputs, "item_control"), "edit_text_box");
                Assert.True(edit.Visible);
                OutputTab.Call(edit, "OnKeyDown", new KeyEventArgs(Keys.Escape));

                outputs.Items[0].Selected = true;
                // The audience dialog is answered by picking SD 480p and pressing OK, which gives
                // the first output a second audience.
                OutputTab.Answer(dialog =>
                {
                    ListBox list = OutputTab.Get<ListBox>(dialog, "listAudiences");
                    list.SelectedIndex = list.Items.IndexOf("SD 480p");
                    OutputTab.Press(dialog, "buttonOK");
                });
                OutputTab.Press(OutputTab.Tab, "buttonAddAudience");
                foreach (string name in new[] { first.Audiences[0].Name, "HD:720p" })
                {
                    // Each dialog edits a copy of the second audience. The first name collides
                    // with the first audience's name, and the second holds a colon, which is
                    // refused as an invalid character.
                    TabOutputAudience2 dialog = new TabOutputAudience2(first, first.Audiences[1].Clone());
                    OutputTab.Get<TextBox>(dialog, "textAudienceName").Text = name;
                    Classic.Answer(DialogResult.OK);
                    OutputTab.Call(dialog, "buttonOK_Click", null, EventArgs.Empty);
                    Assert.Equal(DialogResult.None, dialog.DialogResult);
                }
                Assert.Equal(new[] { "Encoding inconsistency found: Encoding name must be unique.", "Encoding name is invalid: Encoding name contains invalid characters" }, Classic.Dialogs.Skip(Classic.Dialogs.Count - 2));
                TabOutputAudience2 own = new TabOutputAudience2(first, first.Audiences[1].Clone());
                // An audience that keeps its own name does not collide with itself, so OK is
                // accepted.
                OutputTab.Call(own, "buttonOK_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, own.DialogResult);

                first.Destinations.Add(new HelixPushDestination { Name = "Studio", Address = "127.0.0.1" });
                first.Destinations.Add(new HelixPullDestination { Name = "Pull" });
                foreach (string name in new[] { "Studio", "a/b" })
                {
                    // Servers follow the same rules: Studio collides with the first server, and
                    // a/b holds a slash.
                    TabOutputDestination dialog = new TabOutputDestination(first, first.Destinations[1]);
                    Destination edited = dialog.Destination;
                    edited.Name = name;
                    Classic.Answer(DialogResult.OK);
                    dialog.OnOK(edited);
                    Assert.Equal(DialogResult.None, dialog.DialogResult);
                }
                Assert.Equal(new[] { "Server inconsistency found: Server name must be unique.", "Server name is invalid: Server name contains invalid characters" }, Classic.Dialogs.Skip(Classic.Dialogs.Count - 2));
                TabOutputDestination same = new TabOutputDestination(first, first.Destinations[1]);
                // OnOK with the server left unchanged is accepted.
                same.OnOK(same.Destination);
                Assert.Equal(DialogResult.OK, same.DialogResult);

                // A template's name becomes its file name.
                SaveTemplateDialog template = new SaveTemplateDialog("a|b");
                Classic.Answer(DialogResult.OK);
                OutputTab.Call(template, "buttonOK_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.None, template.DialogResult);
                Assert.Equal("模板名称无效: 模板名称包含无效字符", Classic.Dialogs.Last());
            });
        }

        [Fact]
        public void AnAudienceTemplateThatCannotBeReadIsReportedAndNewOutputsStillGetTheirDefaultAudience()
        {
            Classic.Run(delegate
            {
                string broken = OutputTab.TemplateFile("audiences", "Broken.rpad");
                // An audience template cut off mid-element cannot be parsed.
                File.WriteAllText(broken, "<?xml version=\"1.0\" encoding=\"utf-8\"?><Audience");
                try
                {
                    Classic.Answer(DialogResult.OK);
                    Output output = OutputTab.AddOutput("RA/RV");
                    // The load failure is reported, and the new output still gets its default
                    // audience and nothing else.
                    Assert.StartsWith("不能加载编码设置模板: 文件: ", Classic.Dialogs.Last());
                    Assert.Equal(new[] { "HD 720p" }, output.Audiences.Select(a => a.Name));
                }
                finally
                {
                    // Deleted in finally so that later outputs load their templates normally.
                    File.Delete(broken);
                }
            });
        }

        [Fact]
        public void AChangedServerPasswordIsTypedAgainBeforeTheServerIsAccepted()
        {
            Classic.Run(delegate
            {
                Output output = OutputTab.AddOutput("RA/RV");
                // The server starts with the password old.
                TabOutputDestination dialog = new TabOutputDestination(output, new HelixPushDestination { Name = "push", Address = "127.0.0.1", Username = "user", Password = "old" });
                Control push = OutputTab.Get<Control>(dialog, "Push");
                CustomPasswordControl password = OutputTab.Get<CustomPasswordControl>(push, "comboBoxPassword");
                // The password as it is typed, not as the program sets it.
                OutputTab.Get<TextBox>(password, "textPassword").Text = "new";
                // The first confirmation types other, which does not match, so the mismatch
                // message is answered with OK and the server is refused. The second confirmation
                // types new and is accepted.
                foreach (string again in new[] { "other", "new" })
                {
                    OutputTab.Answer(confirm =>
                    {
                        confirm.Controls.OfType<TextBox>().Single().Text = again;
                        confirm.DialogResult = DialogResult.OK;
                    });
                    if (again == "other")
                        Classic.Answer(DialogResult.OK);
                    OutputTab.Call(push, "buttonOK_Click", null, EventArgs.Empty);
                }
                // Two confirmation prompts, with the mismatch message between them.
                Assert.Equal(new[] { "确认密码: ", "密码确认: 两次输入的密码不一致，请重新输入。", "确认密码: " }, Classic.Dialogs.Skip(Classic.Dialogs.Count - 3));
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal("new", ((HelixPushDestination)dialog.Destination).Password);

                // An unchanged password is not asked for.
                int dialogs = Classic.Dialogs.Count;
                TabOutputDestination unchanged = new TabOutputDestination(output, dialog.Destination);
                OutputTab.Call(OutputTab.Get<Control>(unchanged, "Push"), "buttonOK_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, unchanged.DialogResult);
                // No dialog was shown for the unchanged password.
                Assert.Equal(dialogs, Classic.Dialogs.Count);
            });
        }

        [Fact]
        public void TheAudienceAdvisorShowsTheMacroblockLimitsThatTheSettingsExceedUntilTheyFit()
        {
            string table = Path.Combine(Classic.Folder, "videocodectable.xml");
            // One H.264 baseline level 1.3 entry, limited to 11880 macroblocks per second and 396
            // per frame.
            File.WriteAllText(table, "<?xml version=\"1.0\" encoding=\"utf-8\"?><VideoCodecSettings>"
                + "<SettingsEntry supported=\"Yes\" outputType=\"mp4\" codecName=\"h264\" videoProfile=\"baseline\" videoProfileID=\"baseline\" brandedCodecAndProfile=\"H.264 Baseline\""
                + " videoLevel=\"1.3\" bitRate=\"768\" frameRate=\"30\" frameSizeLimiter=\"WxH-Max\" width=\"1280\" height=\"720\" macroBlockRate=\"11880\" macroBlocksPerFrame=\"396\"/>"
                + "</VideoCodecSettings>");
            Classic.Run(delegate
            {
                string shipped = Program.VideoCodecTablePathXml;
                try
                {
                    // A codec level with macroblock limits (the shipped tables have none).
                    Program.VideoCodecTablePathXml = table;
                    CodecTable.LoadCodecTable();
                    // 640 by 480 is 40 by 30 = 1200 macroblocks of 16 by 16 pixels per frame,
                    // which is over 396. At 30 fps that is 1200 × 30 = 36000 per second, over
                    // 11880, so both limits are exceeded.
                    Top job = Top.CreateFromString("<?xml version=\"1.0\" encoding=\"utf-8\"?><Job xmlns=\"http://ns.real.com/tools/job.3.0\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">"
                        + "<ParOutputs><Output OutputType=\"mp4\" Name=\"o\"><Audiences><Audience Name=\"a\"><Streams>"
                        + "<Stream xsi:type=\"VideoStream\" CodecName=\"h264\" Profile=\"baseline\" Level=\"1.3\" MaxFramerate=\"30\" OutputWidth=\"640\" OutputHeight=\"480\" AvgBitrate=\"500000\" MaxBitrate=\"700000\"/>"
                        + "<Stream xsi:type=\"AudioStream\" CodecName=\"aac\" AvgBitrate=\"64000\" Channels=\"2\" Samplerate=\"44100\"/></Streams></Audience></Audiences></Output></ParOutputs></Job>");
                    Output output = OutputTab.AddOutput("MP4");
                    // The parsed audience is added and made the selected one, and the tab is
                    // refreshed from the job so that the edit button opens it.
                    output.Audiences.Add(output.SelectedAudience = job.OutputSection.Outputs[0].Audiences[0]);
                    OutputTab.Tab.JobFileToWidgets();
                    OutputTab.Answer(dialog =>
                    {
                        TabOutputAudienceAdvisor advisor = OutputTab.Get<TabOutputAudienceAdvisor>(dialog, "audienceSettingsAdvisor");
                        Assert.True(advisor.Visible);
                        Assert.Equal(new[] { "Your current settings exceed Macroblocks per second constraint for this Codec/Level",
                            "Your current settings exceed Macroblocks per frame constraint for this Codec/Level" }, advisor.Controls.OfType<SettingsAdvisorItem>().Select(item => item.Title));
                        // The advisor stands above the dialog's other fields.
                        Assert.Equal(376 + advisor.Height, dialog.ClientSize.Height);
                        Assert.Equal(6 + advisor.Height, OutputTab.Get<TextBox>(dialog, "textAudienceName").Top);

                        Audience edited = ((TabOutputAudience2)dialog).Audience;
                        // 176 by 144 is 11 by 9 = 99 macroblocks per frame, or 2970 per second at
                        // 30 fps, within both limits, so the advisor hides and the layout goes
                        // back.
                        edited.VideoStream.OutputWidth = 176;
                        edited.VideoStream.OutputHeight = 144;
                        ((TabOutputAudience2)dialog).UpdateControlOptionsBasedOnConstraints();
                        Assert.False(advisor.Visible);
                        Assert.False(advisor.HasErrors());
                        Assert.Equal(376, dialog.ClientSize.Height);
                        Assert.Equal(6, OutputTab.Get<TextBox>(dialog, "textAudienceName").Top);
                        OutputTab.Press(dialog, "buttonOK");
                    });
                    OutputTab.Press(OutputTab.Tab, "buttonEditAudience");
                    // OK writes the edited audience back to the output.
                    Assert.Equal(176, output.Audiences[0].VideoStream.OutputWidth);
                }
                finally
                {
                    // Restored whatever happened, so later tests load the shipped codec tables.
                    Program.VideoCodecTablePathXml = shipped;
                    Licence.Apply();
                }
            });
        }

        [Fact]
        public void CopiedMetadataNeverReplacesAnEntryAndSkipsOutputsThatCannotHoldIt()
        {
            Classic.Run(delegate
            {
                Output mp4 = OutputTab.AddOutput("MP4");
                Output mp3 = OutputTab.AddOutput("MP3");
                Output rm = OutputTab.AddOutput("RA/RV");
                // mp4 already has a Title, and rm holds the values to be copied.
                mp4.ClipInfo.SetEntry("Title", "Kept", "eng");
                rm.ClipInfo.SetEntry("Title", "Copied", "eng");
                rm.ClipInfo.SetEntry("Copyright", "Lab", "eng");
                TabOutput tab = OutputTab.Tab;
                // Each pair is the entry to copy and the menu item to click, either the
                // all-outputs item or one output's name.
                foreach (string[] copy in new[] { new[] { "Title", "所有输出" }, new[] { "Copyright", mp3.Name }, new[] { "Copyright", "所有输出" } })
                {
                    rm.SelectedMetadata = copy[0];
                    tab.JobFileToWidgets();
                    OutputTab.Press(tab, "buttonCopyMetadata");
                    ContextMenuStrip menu = OutputTab.Get<ContextMenuStrip>(tab, "contextMenuCopyMetadata");
                    ((ToolStripMenuItem)menu.Items[0]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == copy[1]).PerformClick();
                    menu.Close();
                }
                // mp4 keeps its own Title over the copy, while mp3 had none and takes it.
                Assert.Equal("Kept", mp4.ClipInfo.GetEntry("Title"));
                Assert.Equal("Copied", mp3.ClipInfo.GetEntry("Title"));
                Assert.Equal("Lab", mp4.ClipInfo.GetEntry("Copyright"));
                Assert.False(mp3.ClipInfo.Contains("Copyright"));
            });
        }
    }
}
