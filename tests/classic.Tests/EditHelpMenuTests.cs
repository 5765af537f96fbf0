/*
 * Exercises the classic window's Edit and Help menu items and its settings-advisor toolbar toggle,
 * each fact running its steps inside Classic.Run. The constructor snapshots the preferences file's
 * text and Dispose writes it back and reloads it, so a fact may change preferences on disk and in
 * memory without affecting the next. Steps that open a modal dialog queue a response with
 * Classic.Answer before the click that opens it. The private Of helper reads a form's non-public
 * field by name so the dialog's controls can be driven directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using lannera;
using Xunit;

namespace classic.Tests
{
    /// <summary>
    /// The Edit and Help menus of the classic window, and its settings-advisor toggle.
    /// </summary>
    public class EditHelpMenuTests : IDisposable
    {
        /// <summary>
        /// Text of the preferences file as it was before the fact; Dispose writes it back.
        /// </summary>
        readonly string preferences;

        public EditHelpMenuTests()
        {
            // xUnit builds a new instance for each fact, so this snapshot is taken before every
            // test.
            preferences = Classic.Run(() => File.ReadAllText(Program.PreferencesFilename));
        }

        public void Dispose()
        {
            // The file is rewritten first and then reloaded, so the in-memory preferences come
            // from the restored text and not from whatever the fact left behind.
            Classic.Run(delegate
            {
                File.WriteAllText(Program.PreferencesFilename, preferences);
                PreferencesFile.DeserializeFromFileInteractive();
            });
        }

        static T Of<T>(Form form, string field)
        {
            // A misspelt field name makes GetField return null, so the GetValue call throws
            // NullReferenceException.
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void PreferencesOkWritesThePreferencesFileAndReopeningShowsTheSavedValue()
        {
            Classic.Run(delegate
            {
                decimal saved = 0;
                Classic.Answer(delegate (Form form)
                {
                    NumericUpDown clipping = Of<NumericUpDown>(form, "numericClippingSeconds");
                    // Picks a value different from the current one (17 becomes 18, anything else
                    // becomes 17), so the file check can only pass if OK really wrote it.
                    saved = clipping.Value == 17 ? 18 : 17;
                    clipping.Value = saved;
                    Of<Button>(form, "buttonOK").PerformClick();
                });
                // The answer is queued first because the dialog opened by this click is the one
                // that consumes it.
                Classic.Click("preferencesToolStripMenuItem");
                Assert.Contains("ClippingThresholdDuration=\"" + saved + "\"", File.ReadAllText(Program.PreferencesFilename));

                // Setting the in-memory value to 1 means a dialog that showed only memory would
                // show 1 and fail the comparison with the saved value.
                PreferencesFile.Preferences.ClippingThresholdDuration = 1;
                decimal shown = 0;
                Classic.Answer(delegate (Form form)
                {
                    shown = Of<NumericUpDown>(form, "numericClippingSeconds").Value;
                    // Cancel closes the dialog without writing the preferences again.
                    form.DialogResult = DialogResult.Cancel;
                });
                Classic.Click("preferencesToolStripMenuItem");
                Assert.Equal(saved, shown);
            });
        }

        [Fact]
        public void DefaultOutputSettingsOkSavesTheDefaults()
        {
            Classic.Run(delegate
            {
                Classic.Click("menuItemDefaultSettings");
                // The form is still open after Click returns, so it is found in
                // Application.OpenForms; Single fails if none or several are open.
                Form form = Application.OpenForms.OfType<DefaultSettingsForm>().Single();
                Of<TextBox>(form, "textBoxDefaultTitle").Text = "Classic title";
                Of<Button>(form, "buttonDefaultOK").PerformClick();
                Assert.Empty(Application.OpenForms.OfType<DefaultSettingsForm>());
                // Rereads the file so the assertion checks what OK wrote to disk and not only what
                // is in memory.
                PreferencesFile.DeserializeFromFileInteractive();
                Assert.Equal("Classic title", PreferencesFile.Preferences.CommonPreferences.MetadataTitle);
            });
        }

        [Fact]
        public void HelpShowsAboutAndSaysWhenItsDocumentsAreAbsent()
        {
            Classic.Run(delegate
            {
                // One answer for the single About message box.
                Classic.Answer(DialogResult.OK);
                Classic.Click("aboutToolStripMenuItem");
                Assert.Equal("关于 " + SKU.ProductShortName + ": ", Classic.Dialogs.Last());

                // Two answers, one for each of the two help items' error messages below.
                Classic.Answer(DialogResult.OK, DialogResult.OK);
                Classic.Click("contentsToolStripMenuItem");
                Assert.Equal("Unable to show help: Can't open '" + Program.BaseDirectory + @"docs\HelixMobileProducer\html\HelixMobileProducer.html' for displaying", Classic.Dialogs.Last());
                Classic.Click("UserGuideToolStripMenuItem");
                Assert.Equal("Unable to show help: Can't open '" + Program.BaseDirectory + @"docs\RealProducer\RealProducer.pdf' for displaying", Classic.Dialogs.Last());
            });
        }

        [Fact]
        public void TheSettingsAdvisorButtonShowsAndHidesTheAdvisorStrip()
        {
            Classic.Run(delegate
            {
                Control advisor = Classic.Field<Control>("settingsAdvisor1");
                TabControl tabs = Classic.Field<TabControl>("TabControl");
                // Window height and tab-control top are captured before toggling, to check that
                // showing the advisor pushes the tabs down by its height and hiding it puts them
                // back, while the window keeps its height.
                int height = Classic.Window.Height;
                int top = tabs.Top;
                Classic.Click("toolbarSettingsAdvisor");
                Assert.True(advisor.Visible);
                Assert.Equal(top + advisor.Height, tabs.Top);
                Classic.Click("toolbarSettingsAdvisor");
                Assert.False(advisor.Visible);
                Assert.Equal(top, tabs.Top);
                Assert.Equal(height, Classic.Window.Height);

                // Scrolled down, the list still reaches its last notice.
                Panel messages = (Panel)advisor.Controls.Find("panelMessages", true).Single();
                // Ten alert notices, codes 201 to 210, give the message panel rows to scroll past.
                for (int code = 201; code <= 210; code++)
                    SettingsAdvisor.AddNotice(SettingsAdvisorItem.SeverityEnum.ALERT, code, "", code.ToString());
                SettingsAdvisor.UpdateNotices();
                messages.AutoScrollPosition = new System.Drawing.Point(0, 60);
                // A notice added while scrolled 60 pixels down makes UpdateNotices lay out the
                // rows at a non-zero scroll offset.
                SettingsAdvisor.AddNotice(SettingsAdvisorItem.SeverityEnum.ALERT, 6, "", "6");
                SettingsAdvisor.UpdateNotices();
                // The scroll extent must equal the summed height of every row, which is what keeps
                // the last notice reachable.
                Assert.Equal(messages.Controls.Cast<Control>().Sum(c => c.Height), messages.AutoScrollMinSize.Height);
                // Removes the non-sticky notices and refreshes the panel before the fact ends.
                SettingsAdvisor.RemoveNonStickyNotices();
                SettingsAdvisor.UpdateNotices();
            });
        }
    }
}
