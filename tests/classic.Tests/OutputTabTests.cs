/*
 * Tests the classic window's Output tab by reaching into its private controls and handlers with
 * reflection. The static OutputTab helper finds fields anywhere up the type hierarchy, invokes
 * handlers by name and argument count, clicks buttons through Control.OnClick, and finds the last
 * visible context menu in ToolStripManager's private list. Its Answer wrapper stores the first
 * exception raised inside a dialog in a static field, which Call and Press rethrow once the
 * opening handler returns. OutputTabTests shows the Output tab before each fact and starts a new
 * job after it; the facts add, edit and remove outputs, audiences, servers and metadata, save
 * templates and job files, and check what lands in the job model and its serialized XML.
 */
using System;
using System.Collections.Generic;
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
    /// The Output tab of the classic window and its dialogs, reached through their own
    /// (mostly private) controls and handlers.
    /// </summary>
    static class OutputTab
    {
        /// <summary>
        /// Public and non-public instance members; used for field lookups, handler calls and
        /// OnClick.
        /// </summary>
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static TabOutput Tab
        {
            get { return Classic.Field<TabOutput>("outputTab"); }
        }

        public static Top Job
        {
            // The job the tab is editing; it changes when another input row is selected, as the
            // last fact shows.
            get { return JobMan.jobMan.selectedJob; }
        }

        public static T Get<T>(object owner, string field)
        {
            // Walks from the runtime type to each base with DeclaredOnly, because private fields
            // declared on a base class are not returned by GetField on the derived type.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, Members | BindingFlags.DeclaredOnly);
                if (info != null)
                    return (T)info.GetValue(owner);
            }
            // Reached only when no type in the chain declares the field.
            throw new MissingFieldException(owner.GetType().Name, field);
        }

        public static object Call(object owner, string method, params object[] arguments)
        {
            // Takes the first method with the name and the same number of arguments, so overloads
            // of equal arity are not told apart and First throws if none matches; an exception
            // inside the method comes out of Invoke wrapped in TargetInvocationException.
            object result = owner.GetType().GetMethods(Members).First(m => m.Name == method && m.GetParameters().Length == arguments.Length).Invoke(owner, arguments);
            // Runs after Invoke, so a failure recorded inside a dialog surfaces here even though
            // the handler itself returned normally.
            Rethrow();
            return result;
        }

        /// <summary>
        /// First exception raised inside an Answer callback, held until Rethrow; all dialogs share
        /// it.
        /// </summary>
        static Exception failure;

        /// <summary>
        /// Queues an answer that acts on the next dialog. A failed assertion in it cancels the
        /// dialog (instead of leaving it open over the window) and fails the test when the
        /// button or handler that opened the dialog returns.
        /// </summary>
        public static void Answer(Action<Form> action)
        {
            Classic.Answer(dialog =>
            {
                try
                {
                    action(dialog);
                }
                catch (Exception ex)
                {
                    // Keeps the earliest failure; later ones are dropped until Rethrow clears the
                    // field.
                    failure = failure ?? ex;
                    // Cancelling closes the dialog, so the call that opened it can return and then
                    // report the failure.
                    dialog.DialogResult = DialogResult.Cancel;
                }
            });
        }

        static void Rethrow()
        {
            Exception ex = failure;
            // Cleared before throwing, so the next Call or Press does not report a stale failure.
            failure = null;
            if (ex != null)
                throw new Exception("In the dialog: " + ex.Message, ex);
        }

        /// <summary>
        /// Clicks an enabled button of a dialog or of the tab, shown or not (the tab's destination
        /// buttons are hidden by its designer).
        /// </summary>
        public static void Press(object owner, string button)
        {
            Button control = Get<Button>(owner, button);
            // Fails with the button's name instead of clicking a disabled button.
            Assert.True(control.Enabled, button + " is disabled");
            // OnClick is protected on Control, so it is reached by reflection and raises the
            // button's Click handlers directly.
            typeof(Control).GetMethod("OnClick", Members).Invoke(control, new object[] { EventArgs.Empty });
            Rethrow();
        }

        /// <summary>
        /// The context menu shown last (Mono keeps every tool strip in ToolStripManager).
        /// </summary>
        public static ContextMenuStrip ShownMenu()
        {
            // ToolStripManager's private static list of weak references; a collected strip gives a
            // null Target, which OfType drops.
            List<WeakReference> strips = (List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Last throws if no context menu is visible.
            return strips.Select(s => s.Target).OfType<ContextMenuStrip>().Last(s => s.Visible);
        }

        public static string[] Texts(System.Collections.IEnumerable items)
        {
            // Menu items and list rows give their Text; any other item falls back to ToString, as
            // for the strings held by list boxes and combo boxes.
            return items.Cast<object>().Select(i => i is ToolStripItem ? ((ToolStripItem)i).Text : i is ListViewItem ? ((ListViewItem)i).Text : i.ToString()).ToArray();
        }

        /// <summary>
        /// Adds an output through the "+" menu's entry of that caption.
        /// </summary>
        public static Output AddOutput(string caption)
        {
            // The button opens the menu, which ShownMenu then finds as the last visible context
            // menu.
            Press(Tab, "buttonAddOutput");
            ContextMenuStrip menu = ShownMenu();
            menu.Items.Cast<ToolStripItem>().First(i => i.Text == caption).PerformClick();
            // Closed here so it is no longer visible when the next ShownMenu call looks for the
            // last visible menu.
            menu.Close();
            // The new output is expected to have become the tab's selected output.
            return TabOutput.SelectedOutput;
        }

        /// <summary>
        /// Adds a server from the templates dialog, choosing a type in its filter and the one
        /// template it then lists.
        /// </summary>
        public static Destination AddDestination(string type, string template)
        {
            // The answer is queued first because the templates dialog is opened while the handler
            // call below is running.
            OutputTab.Answer(dialog =>
            {
                // The type filter is set first and narrows the list, so the template has to be
                // among the entries it leaves.
                Get<ComboBox>(dialog, "comboDestinationType").SelectedItem = type;
                ListBox list = Get<ListBox>(dialog, "listDestinations");
                Assert.Contains(template, Texts(list.Items));
                list.SelectedItem = template;
                Press(dialog, "buttonOK");
            });
            Call(Tab, "buttonAddDestination_Click", null, EventArgs.Empty);
            // The added server is expected to become the selected output's selected destination.
            return TabOutput.SelectedOutput.SelectedDestination;
        }

        /// <summary>
        /// A template file in the program's own template folder (audiences or servers).
        /// </summary>
        public static string TemplateFile(string folder, string name)
        {
            // Templates are saved beneath the program's base directory, so facts that save one
            // delete it in a finally block.
            return Path.Combine(Program.BaseDirectory, folder, name);
        }
    }

    /// <summary>
    /// The jobs of the Output tab: outputs, audiences, destinations, metadata and the input list.
    /// </summary>
    public class OutputTabTests : IDisposable
    {
        public OutputTabTests()
        {
            // Each fact begins with the Output tab shown.
            Classic.Run(() => Classic.Click("outputSettingsTabToolStripMenuItem"));
        }

        public void Dispose()
        {
            // A new job after every fact drops the outputs, servers and metadata the fact added.
            Classic.Run(() => Classic.NewJob());
        }

        static TabOutput Tab
        {
            get { return OutputTab.Tab; }
        }

        static Top Job
        {
            get { return OutputTab.Job; }
        }

        [Fact]
        public void OutputsOfEachLicensedTypeAreAddedFromThePlusMenuRenamedAndRemoved()
        {
            Classic.Run(delegate
            {
                OutputTab.Press(Tab, "buttonAddOutput");
                ContextMenuStrip menu = OutputTab.ShownMenu();
                // Captions are read and the menu closed before AddOutput reopens it once for each
                // type.
                string[] types = OutputTab.Texts(menu.Items);
                menu.Close();
                Assert.Equal(new[] { "RA/RV", "3GPP R5", "3GPP R6", "MP4", "MP3", "ISMA 1.0", "ISMA 2.0" }, types);
                foreach (string type in types)
                    OutputTab.AddOutput(type);
                // Outputs appear in the job in menu order, one for each entry.
                Assert.Equal(new[] { "RA_RV", "THREEGPP_R5", "THREEGPP_R6", "MP4", "MP3", "ISMA1", "ISMA2" }, Job.OutputSection.Outputs.Select(o => o.OutputType.ToString()));
                // The new RA/RV output has the preferences' default audience.
                Assert.Equal("HD 720p", Job.OutputSection.Outputs[0].Audiences.Single().Name);

                // F2 opens the name for editing (in Mono's edit box); Enter ends it.
                ListView outputs = OutputTab.Get<ListView>(Tab, "listviewOutput");
                Assert.Equal(7, outputs.Items.Count);
                // The handler gets the list as sender and F2, which opens the name of the selected
                // output, the last one added, for editing.
                OutputTab.Call(Tab, "listviewOutput_KeyDown", outputs, new KeyEventArgs(Keys.F2));
                // The edit box is reached through two private fields: the list's item_control and
                // that control's edit_text_box.
                TextBox edit = OutputTab.Get<TextBox>(OutputTab.Get<Control>(outputs, "item_control"), "edit_text_box");
                edit.Text = "Web";
                // Return commits the typed text as the name of the seventh output, at index 6.
                OutputTab.Call(edit, "OnKeyDown", new KeyEventArgs(Keys.Return));
                Assert.Equal("Web", Job.OutputSection.Outputs[6].Name);

                // No to the confirmation leaves all seven outputs in place.
                Classic.Answer(DialogResult.No);
                OutputTab.Press(Tab, "buttonRemoveOutput");
                Assert.Equal(7, Job.OutputSection.Outputs.Count);
                Classic.Answer(DialogResult.Yes);
                OutputTab.Press(Tab, "buttonRemoveOutput");
                Assert.Equal(6, Job.OutputSection.Outputs.Count);
                Assert.DoesNotContain("Web", Job.OutputSection.Outputs.Select(o => o.Name));
                // After the last output is removed, selection moves to the new last output at
                // index 5.
                Assert.Same(Job.OutputSection.Outputs[5], TabOutput.SelectedOutput);
                Assert.Equal(6, outputs.Items.Count);
            });
        }

        [Fact]
        public void TheOutputFileItsSubstitutionsTheProfileAndTheChecksLandInTheJob()
        {
            Classic.Run(delegate
            {
                Output isma = OutputTab.AddOutput("ISMA 1.0");
                ComboBox profiles = OutputTab.Get<ComboBox>(Tab, "comboOutputProfile");
                // The profile combo box lists 0, 1 and Auto; the chosen text is stored as the
                // output's OutputProfileId.
                Assert.Equal(new[] { "0", "1", "Auto" }, OutputTab.Texts(profiles.Items));
                profiles.SelectedItem = "1";
                Assert.Equal("1", isma.OutputProfileId);

                Output mp4 = OutputTab.AddOutput("MP4");
                string path = Path.Combine(Classic.Folder, "output.mp4");
                // The file dialog opened by the browse button returns this path.
                Classic.AnswerFile(path);
                OutputTab.Press(Tab, "outputBrowseButton");
                Assert.Equal(path, mp4.FileDestination.FileName);

                // "%" inserts a substitution where the caret was; Enter applies the name.
                PersistentComboBox file = OutputTab.Get<PersistentComboBox>(Tab, "comboOutputFile");
                // The caret is set four characters before the end, just before ".mp4", so the
                // substitution lands in front of the extension: output.mp4 becomes
                // output%OutputName%.mp4.
                file.LastKnownCaretPosition = path.Length - 4;
                OutputTab.Press(Tab, "buttonOutputFilenameSubstitution");
                ContextMenuStrip substitutions = OutputTab.Get<ContextMenuStrip>(Tab, "contextMenuStrip");
                substitutions.Items.Cast<ToolStripItem>().First(i => i.Text == "%OutputName%").PerformClick();
                substitutions.Close();
                // Enter in the file box applies the edited name to the output, which the next
                // assertion checks.
                OutputTab.Call(Tab, "comboOutputFile_KeyDown", file, new KeyEventArgs(Keys.Return));
                Assert.Equal(Path.Combine(Classic.Folder, "output%OutputName%.mp4"), mp4.FileDestination.FileName);

                // Each of these three checkbox changes has to appear in the serialized job below.
                OutputTab.Get<CheckBox>(Tab, "checkboxProgressiveDownload").Checked = false;
                OutputTab.Get<CheckBox>(Tab, "checkboxStreamingServer").Checked = false;
                OutputTab.Get<CheckBox>(Tab, "checkboxTwoPass").Checked = true;
                string xml = Job.Serialize(Top.SerializeFormat.FILE);
                Assert.Contains("EnableTwoPass=\"true\"", xml);
                Assert.Contains("OutputTypeProfile=\"1\"", xml);
                // These attributes are matched as one substring, so they must be serialized
                // adjacent and in this order.
                Assert.Contains("Filename=\"" + mp4.FileDestination.FileName + "\" DestinationRollTime=\"0\" DestinationRollSize=\"0\" EnableHintTracks=\"false\" EnableProgressiveDownload=\"false\"", xml);
            });
        }

        [Fact]
        public void AudiencesAreAddedFromTemplatesEditedOnACloneRemovedAndSavedAsTemplates()
        {
            Classic.Run(delegate
            {
                // Where the template saved below is expected; the finally block deletes it even
                // when an assertion fails.
                string saved = OutputTab.TemplateFile("audiences", "Test 400k.rpad");
                try
                {
                    Output output = OutputTab.AddOutput("RA/RV");
                    OutputTab.Answer(dialog =>
                    {
                        // The filter text "sd" leaves only "SD 480p", so the match ignores case.
                        OutputTab.Get<PersistentComboBox>(dialog, "comboNameFilter").Text = "sd";
                        ListBox list = OutputTab.Get<ListBox>(dialog, "listAudiences");
                        Assert.Equal(new[] { "SD 480p" }, OutputTab.Texts(list.Items));
                        list.SelectedIndex = 0;
                        OutputTab.Press(dialog, "buttonOK");
                    });
                    OutputTab.Press(Tab, "buttonAddAudience");
                    // The template's audience is added after the default HD 720p, at index 1.
                    Audience audience = output.Audiences[1];
                    Assert.Equal("SD 480p", audience.Name);
                    Assert.Same(audience, output.SelectedAudience);
                    // rv10 audiences of one output share the first one's picture size.
                    Assert.Equal(1280, audience.VideoStream.OutputWidth);

                    OutputTab.Answer(dialog =>
                    {
                        OutputTab.Get<TextBox>(dialog, "textAudienceName").Text = "Test 400k";
                        OutputTab.Get<NumericUpDown>(dialog, "numericAvgBitrate").Value = 400;
                        OutputTab.Press(dialog, "buttonOK");
                    });
                    OutputTab.Press(Tab, "buttonEditAudience");
                    Audience edited = output.Audiences[1];
                    // The edit dialog works on a clone: OK puts a new object in the list, so the
                    // earlier reference no longer refers to the job's audience.
                    Assert.NotSame(audience, edited);
                    Assert.Equal("Test 400k", edited.Name);
                    // 400 in the dialog's average bitrate is stored as 400000, so the dialog
                    // counts in thousands of bits per second.
                    Assert.Equal(400000, edited.VideoStream.AvgBitrate);
                    Assert.Equal("Test 400k", OutputTab.Get<ListView>(Tab, "listviewEncoding").Items[1].Text);

                    OutputTab.Answer(dialog =>
                    {
                        OutputTab.Get<TextBox>(dialog, "textAudienceName").Text = "Cancelled";
                        OutputTab.Press(dialog, "buttonCancel");
                    });
                    OutputTab.Press(Tab, "buttonEditAudience");
                    // Cancel leaves the same object, with its name unchanged.
                    Assert.Same(edited, output.Audiences[1]);
                    Assert.Equal("Test 400k", edited.Name);

                    OutputTab.Answer(dialog => OutputTab.Press(dialog, "buttonOK"));
                    // Saving as a template writes a file named after the audience, "Test
                    // 400k.rpad".
                    OutputTab.Press(Tab, "buttonAudienceToTemplate");
                    Assert.True(File.Exists(saved));
                    string[] offered = null;
                    OutputTab.Answer(dialog =>
                    {
                        offered = OutputTab.Texts(OutputTab.Get<ListBox>(dialog, "listAudiences").Items);
                        dialog.DialogResult = DialogResult.Cancel;
                    });
                    OutputTab.Press(Tab, "buttonAddAudience");
                    // The add dialog now offers the saved template after the three others.
                    Assert.Equal(new[] { "HD 720p", "Mobile 360p", "SD 480p", "Test 400k" }, offered);

                    Classic.Answer(DialogResult.Yes);
                    // Yes to the confirmation removes the selected audience, leaving only the
                    // default one.
                    OutputTab.Press(Tab, "buttonRemoveAudience");
                    Assert.Equal(new[] { "HD 720p" }, output.Audiences.Select(a => a.Name));

                    // The templates dialog deletes the saved template.
                    TabOutputAudienceTemplates templates = new TabOutputAudienceTemplates(Output.OutputTypeEnum.RA_RV, "auto",
                        TabOutputAudienceTemplates.DialogTypeEnum.ADD_JOB, new List<string> { "Test 400k" }, false, 1);
                    Classic.Answer(DialogResult.Yes);
                    // The dialog is built without being shown; its delete button is pressed
                    // directly, and the queued Yes answers its confirmation.
                    OutputTab.Press(templates, "buttonDelete");
                    Assert.False(File.Exists(saved));
                    Assert.DoesNotContain("Test 400k", OutputTab.Texts(OutputTab.Get<ListBox>(templates, "listAudiences").Items));

                    // Several names given to the dialog are all selected when several may be chosen.
                    TabOutputAudienceTemplates preferences = new TabOutputAudienceTemplates(Output.OutputTypeEnum.RA_RV, "auto",
                        TabOutputAudienceTemplates.DialogTypeEnum.EDIT_PREFERENCES, new List<string> { "HD 720p", "SD 480p" }, false, 0);
                    Assert.Equal(new[] { "HD 720p", "SD 480p" }, OutputTab.Texts(OutputTab.Get<ListBox>(preferences, "listAudiences").SelectedItems));
                }
                finally
                {
                    File.Delete(saved);
                }
            });
        }

        /// <summary>
        /// Captions of the seven server types in the templates dialog's filter, each also the name
        /// of a template listed under it.
        /// </summary>
        static readonly string[] ServerTypes = { "Helix Push", "Helix Advanced Push", "Helix Multicast Push", "Helix Pull", "RTP Push", "RTP via RTSP Announce", "RTP Multicast Push" };

        [Fact]
        public void ServersOfEachTypeAreAddedFromTheBuiltInTemplatesEditedRemovedAndSavedAsTemplates()
        {
            Classic.Run(delegate
            {
                string saved = OutputTab.TemplateFile("servers", "Studio.rpsd");
                try
                {
                    Output output = OutputTab.AddOutput("RA/RV");
                    foreach (string type in ServerTypes)
                        Assert.Equal(type, OutputTab.AddDestination(type, type).Name);
                    Assert.Equal(new[] { typeof(HelixPushDestination), typeof(HelixAdvancedPushDestination), typeof(HelixMulticastDestination), typeof(HelixPullDestination),
                        typeof(HelixRTPPushDestination), typeof(HelixRTPRTSPDestination), typeof(HelixRTPMulticastDestination) }, output.Destinations.Select(d => d.GetType()));
                    Assert.Equal("127.0.0.1", ((HelixRTPRTSPDestination)output.Destinations[5]).RTSPAnnounceAddress);
                    ListView servers = OutputTab.Get<ListView>(Tab, "listviewDestinations");
                    // The third column holds each server's short type text, in the order the
                    // servers were added.
                    Assert.Equal(new[] { "Push", "Adv. Push", "Multicast", "Pull", "RTP", "RTP/RSTP", "RTP Multicast" }, servers.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
                    // A second server from the same template gets a name of its own.
                    Assert.NotEqual("Helix Push", OutputTab.AddDestination("Helix Push", "Helix Push").Name);
                    Classic.Answer(DialogResult.Yes);
                    // Removes the selected server, the duplicate just added, bringing the count
                    // back to seven.
                    OutputTab.Call(Tab, "buttonRemoveDestination_Click", null, EventArgs.Empty);
                    Assert.Equal(7, output.Destinations.Count);

                    // Editing: the push server becomes an advanced push server that keeps its address.
                    Destination push = output.SelectedDestination = output.Destinations[0];
                    OutputTab.Answer(dialog =>
                    {
                        // Choosing another type in the push panel switches the dialog's visible
                        // panel to the advanced push one.
                        ComboBox type = OutputTab.Get<ComboBox>(OutputTab.Get<Control>(dialog, "Push"), "comboBoxType");
                        type.SelectedItem = "Helix Advanced Push";
                        Control panel = OutputTab.Get<Control>(dialog, "AdvancedPush");
                        Assert.Same(panel, OutputTab.Get<Control>(dialog, "VisibleChild"));
                        OutputTab.Get<TextBox>(panel, "comboBoxName").Text = "Studio";
                        OutputTab.Get<NumericUpDown>(panel, "numericPort").Value = 8080;
                        OutputTab.Press(panel, "buttonOK");
                    });
                    OutputTab.Call(Tab, "buttonEditDestination_Click", null, EventArgs.Empty);
                    HelixAdvancedPushDestination edited = (HelixAdvancedPushDestination)output.Destinations[0];
                    Assert.Equal(new object[] { "Studio", "127.0.0.1", 8080 }, new object[] { edited.Name, edited.Address, edited.Port });
                    // The old object keeps its type; the job now holds a new advanced push
                    // destination in its place.
                    Assert.IsType<HelixPushDestination>(push);

                    OutputTab.Answer(dialog => OutputTab.Press(dialog, "buttonOK"));
                    // Saves the selected server, now named Studio, which is expected as
                    // Studio.rpsd.
                    OutputTab.Call(Tab, "buttonDestinationToTemplate_Click", null, EventArgs.Empty);
                    Assert.True(File.Exists(saved));
                    // A server added from the saved template has the edited port.
                    Assert.Equal(8080, ((HelixAdvancedPushDestination)OutputTab.AddDestination("Helix Advanced Push", "Studio")).Port);

                    Classic.Answer(DialogResult.Yes);
                    // Removes the server just added from the Studio template, leaving seven.
                    OutputTab.Call(Tab, "buttonRemoveDestination_Click", null, EventArgs.Empty);
                    Assert.Equal(7, output.Destinations.Count);

                    // The templates dialog deletes the saved template.
                    TabOutputDestinationTemplates templates = new TabOutputDestinationTemplates(Output.OutputTypeEnum.RA_RV, TabOutputDestinationTemplates.DialogTypeEnum.ADD_JOB, new List<string> { "Studio" });
                    Classic.Answer(DialogResult.Yes);
                    OutputTab.Press(templates, "buttonDelete");
                    Assert.False(File.Exists(saved));
                    // Both sides are sorted because only the set of remaining templates is
                    // checked, not their order.
                    Assert.Equal(ServerTypes.OrderBy(t => t), OutputTab.Texts(OutputTab.Get<ListBox>(templates, "listDestinations").Items).OrderBy(t => t));

                    // A pull server's encoder address that is no local interface's stays as typed.
                    ((HelixPullDestination)(output.SelectedDestination = output.Destinations[3])).EncoderAddress = "encoder-host";
                    // The dialog is confirmed without changes, so the check below shows that
                    // editing keeps the typed encoder address.
                    OutputTab.Answer(dialog => OutputTab.Press(OutputTab.Get<Control>(dialog, "VisibleChild"), "buttonOK"));
                    OutputTab.Call(Tab, "buttonEditDestination_Click", null, EventArgs.Empty);
                    Assert.Equal("encoder-host", ((HelixPullDestination)output.Destinations[3]).EncoderAddress);
                }
                finally
                {
                    File.Delete(saved);
                }
            });
        }

        [Fact]
        public void AnOutputWithTwoAudiencesAServerOfEachTypeEditedInItsDialogAndMetadataIsSavedAndOpenedWhole()
        {
            Classic.Run(delegate
            {
                // A copy of the recent-files list is taken before Save As and assigned back in
                // finally, so the list is as it was before the fact.
                List<string> recentFiles = Classic.RecentFiles;
                try
                {
                    Output output = OutputTab.AddOutput("RA/RV");
                    OutputTab.Answer(dialog =>
                    {
                        ListBox list = OutputTab.Get<ListBox>(dialog, "listAudiences");
                        // Chosen by the index of its text, since the dialog lists several
                        // audiences.
                        list.SelectedIndex = list.Items.IndexOf("Mobile 360p");
                        OutputTab.Press(dialog, "buttonOK");
                    });
                    OutputTab.Press(Tab, "buttonAddAudience");
                    OutputTab.Answer(dialog =>
                    {
                        OutputTab.Get<PersistentComboBox>(dialog, "persistentValue").Text = "Holiday";
                        OutputTab.Press(dialog, "buttonOK");
                    });
                    OutputTab.Press(Tab, "buttonAddMetadata");
                    // Each server is added from its template and renamed in its edit dialog,
                    // giving Server 0 to Server 6 in ServerTypes order.
                    for (int i = 0; i < ServerTypes.Length; i++)
                    {
                        OutputTab.AddDestination(ServerTypes[i], ServerTypes[i]);
                        // A fresh variable for each pass, so each queued callback sees its own
                        // name.
                        string name = "Server " + i;
                        OutputTab.Answer(dialog =>
                        {
                            Control panel = OutputTab.Get<Control>(dialog, "VisibleChild");
                            OutputTab.Get<TextBox>(panel, "comboBoxName").Text = name;
                            // The multicast templates leave the group address to the user.
                            if (name == "Server 2")
                                OutputTab.Get<ComboBox>(panel, "comboBoxAddress").Text = "127.0.0.1";
                            if (name == "Server 6")
                                OutputTab.Get<ComboBox>(panel, "comboBoxMulticastAddress").Text = "127.0.0.1";
                            OutputTab.Press(panel, "buttonOK");
                        });
                        OutputTab.Call(Tab, "buttonEditDestination_Click", null, EventArgs.Empty);
                    }

                    string path = Path.Combine(Classic.Folder, "servers.rpjf");
                    Classic.AnswerFile(path);
                    // Save As writes to the path given to AnswerFile.
                    Classic.Click("saveAsToolStripMenuItem");
                    // The job's serialized text before reopening, compared with the opened job's
                    // text.
                    string saved = Job.Serialize(Top.SerializeFormat.FILE);
                    Classic.NewJob();
                    // Opening after NewJob means the compared values can only come from the saved
                    // file.
                    Classic.Window.OnOpen(path, true);
                    Assert.Equal(saved, Job.Serialize(Top.SerializeFormat.FILE));
                    Output opened = Job.OutputSection.Outputs.Single();
                    Assert.Equal(new[] { "HD 720p", "Mobile 360p" }, opened.Audiences.Select(a => a.Name));
                    // Names and the order of all seven servers survive the save and open.
                    Assert.Equal(Enumerable.Range(0, 7).Select(i => "Server " + i), opened.Destinations.Select(d => d.Name));
                    Assert.Equal(output.Destinations.Select(d => d.GetType()), opened.Destinations.Select(d => d.GetType()));
                    Assert.Equal("Holiday", opened.ClipInfo.GetEntry("Title"));
                }
                finally
                {
                    Classic.RecentFiles = recentFiles;
                }
            });
        }

        [Fact]
        public void MetadataIsAddedEditedCopiedAndRemoved()
        {
            Classic.Run(delegate
            {
                // Two outputs, so the copy menu has another output to copy to; the RA/RV output,
                // added last, is the one edited.
                Output mp4 = OutputTab.AddOutput("MP4");
                Output rm = OutputTab.AddOutput("RA/RV");
                OutputTab.Answer(dialog =>
                {
                    OutputTab.Get<PersistentComboBox>(dialog, "persistentValue").Text = "Holiday";
                    OutputTab.Press(dialog, "buttonOK");
                });
                OutputTab.Press(Tab, "buttonAddMetadata");
                Assert.Equal("Holiday", rm.ClipInfo.GetEntry("Title"));
                // The Title entry is shown in the metadata list under its localized caption.
                Assert.Equal("标题", OutputTab.Get<ListView>(Tab, "listviewMetadata").Items[0].Text);

                OutputTab.Answer(dialog =>
                {
                    PersistentComboBox value = OutputTab.Get<PersistentComboBox>(dialog, "persistentValue");
                    // The edit dialog opens with the entry's current value.
                    Assert.Equal("Holiday", value.Text);
                    value.Text = "Holiday 2";
                    OutputTab.Press(dialog, "buttonOK");
                });
                OutputTab.Press(Tab, "buttonEditMetadata");
                Assert.Equal("Holiday 2", rm.ClipInfo.GetEntry("Title"));

                OutputTab.Press(Tab, "buttonCopyMetadata");
                ToolStripMenuItem copyTo = (ToolStripMenuItem)OutputTab.Get<ContextMenuStrip>(Tab, "contextMenuCopyMetadata").Items[0];
                // The copy submenu lists an all-outputs entry and then the MP4 output; the RA/RV
                // output itself is not offered.
                Assert.Equal(new[] { "所有输出", mp4.Name }, OutputTab.Texts(copyTo.DropDownItems));
                // Index 1 is the MP4 output.
                copyTo.DropDownItems[1].PerformClick();
                OutputTab.Get<ContextMenuStrip>(Tab, "contextMenuCopyMetadata").Close();
                Assert.Equal("Holiday 2", mp4.ClipInfo.GetEntry("Title"));

                Classic.Answer(DialogResult.Yes);
                OutputTab.Press(Tab, "buttonRemoveMetadata");
                Assert.False(rm.ClipInfo.Contains("Title"));
                Assert.Empty(OutputTab.Get<ListView>(Tab, "listviewMetadata").Items);
            });
        }

        [Fact]
        public void TheInputListShowsTheInputRowsAndSwitchesTheJobBeingEdited()
        {
            Classic.Run(delegate
            {
                Classic.NewJob();
                // Adds a second input row through the input source control's private add-button
                // handler.
                typeof(InputSourceControl).GetMethod("buttonAddInputSource_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(InputSourceControl.InputSource, new object[] { null, EventArgs.Empty });
                // The row just added; it has a job of its own, separate from the first row's.
                InputFileComboSet row = InputSourceControl.InputSource.listInputs[1];
                try
                {
                    // An MP3 output on the second row's job lets the assertions tell which job the
                    // tab is showing.
                    row.job.OutputSection.AddNewOutput(Output.OutputTypeEnum.MP3, "auto");
                    row.ComboInputFile.Text = "second.mp4";
                    ListView inputs = OutputTab.Get<ListView>(Tab, "listviewInput");
                    // The first row has no file, so its entry text is empty.
                    Assert.Equal(new[] { "", "second.mp4" }, OutputTab.Texts(inputs.Items));

                    inputs.Items[0].Selected = true;
                    Assert.Same(InputSourceControl.InputSource.listInputs[0].job, Job);
                    // Deselected first so that only one row is selected when the second is picked.
                    inputs.Items[0].Selected = false;
                    inputs.Items[1].Selected = true;
                    Assert.Same(row.job, Job);
                    // Switching to another job also selects that job's first output.
                    Assert.Same(row.job.OutputSection.Outputs[0], TabOutput.SelectedOutput);
                    Assert.Equal("MP3", OutputTab.Get<ListView>(Tab, "listviewOutput").Items[0].SubItems[1].Text);
                }
                finally
                {
                    // Removes the added row and starts a new job even when an assertion has
                    // failed.
                    row.buttonRemoveInputSource_Click(null, EventArgs.Empty);
                    Classic.NewJob();
                }
            });
        }
    }
}
