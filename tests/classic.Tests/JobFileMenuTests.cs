/*
 * Checks the classic window's job file commands, namely New, Open, Save, Save As, drag and drop,
 * Recent files, Exit and the XML tab. Each test clicks menu and toolbar items through Classic,
 * then reads back the selected job, the file on disk and the dialogs shown. Job files are written
 * to Classic.Folder by the program's own serializer. The constructor keeps the Recent files list,
 * and Dispose puts it back along with a new job, since opening and saving add to that list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JobFile;
using Xunit;

namespace classic.Tests
{
    /// <summary>
    /// The File menu and toolbar of the classic window, and its XML tab.
    /// </summary>
    public class JobFileMenuTests : IDisposable
    {
        /// <summary>
        /// The Recent files list as it was before the test; Dispose restores it.
        /// </summary>
        readonly List<string> recentFiles;

        public JobFileMenuTests()
        {
            recentFiles = Classic.Run(() => Classic.RecentFiles);
        }

        public void Dispose()
        {
            Classic.Run(delegate
            {
                Classic.NewJob();
                Classic.RecentFiles = recentFiles;
            });
        }

        static Top Job
        {
            get { return JobMan.jobMan.selectedJob; }
        }

        /// <summary>
        /// A job file with a two-pass job reading the given input, written by the program's own
        /// serializer.
        /// </summary>
        static string JobFile(string name, string input)
        {
            Top job = new Top();
            // Two-pass and the input name are what the open tests look for after reading the file
            // back.
            job.EnableTwoPass = true;
            job.InputSection.GetFileInput().Filename = input;
            string path = Path.Combine(Classic.Folder, name + ".rpjf");
            File.WriteAllText(path, job.Serialize(Top.SerializeFormat.FILE));
            return path;
        }

        [Fact]
        public void NewOffersToSaveAndMakesANewCleanJobTheOneBeingEdited()
        {
            Classic.Run(delegate
            {
                Top old = Job;
                // Flipping a setting marks the job as changed, so New must ask first; answering No
                // discards the change.
                old.EnableTwoPass = !old.EnableTwoPass;
                Classic.Answer(DialogResult.No);
                Classic.Click("newToolStripMenuItem");
                Assert.StartsWith("当前项目尚未保存", Classic.Dialogs.Last());
                Assert.NotSame(old, Job);
                // The new job starts clean, and the XML tab already shows it.
                Assert.False(Job.IsDirty());
                Assert.Equal(Job.Serialize(Top.SerializeFormat.FILE), Classic.Field<TextBox>("textXml").Text);

                Top kept = Job;
                kept.EnableTwoPass = !kept.EnableTwoPass;
                // Cancel on the same question leaves the changed job in place.
                Classic.Answer(DialogResult.Cancel);
                Classic.Click("toolbarNew");
                Assert.Same(kept, Job);
            });
        }

        [Fact]
        public void SaveAsWritesTheChosenFileAndSaveWritesItAgain()
        {
            Classic.Run(delegate
            {
                string path = Path.Combine(Classic.Folder, "saved.rpjf");
                // Deleted first, so the file compared below can only come from this save.
                File.Delete(path);
                Job.InputSection.GetFileInput().Filename = "clip.mp4";
                Classic.AnswerFile(path);
                Classic.Click("saveAsToolStripMenuItem");
                Assert.Equal(Job.Serialize(Top.SerializeFormat.FILE), File.ReadAllText(path));
                Assert.Equal(path, Job.CurrentFile);
                // The window title ends with the file's path.
                Assert.EndsWith(path, Classic.Window.Text);
                Assert.False(Job.IsDirty());
                Assert.Equal(path, Classic.RecentFiles[0]);

                int dialogs = Classic.Dialogs.Count;
                Job.EnableTwoPass = !Job.EnableTwoPass;
                Classic.Click("toolbarSave");
                // Once the job has a file, Save writes to it without a dialog, so the dialog count
                // stays the same.
                Assert.Equal(dialogs, Classic.Dialogs.Count);
                Assert.Equal(Job.Serialize(Top.SerializeFormat.FILE), File.ReadAllText(path));
                Assert.False(Job.IsDirty());
            });
        }

        [Fact]
        public void OpenReadsAJobFileIntoTheWindow()
        {
            Classic.Run(delegate
            {
                string path = JobFile("opened", "opened.mp4");
                Classic.AnswerFile(path);
                Classic.Click("openToolStripMenuItem");
                Assert.Equal(path, Job.CurrentFile);
                Assert.Equal("opened.mp4", Job.InputSection.GetFileInput().Filename);
                Assert.True(Job.EnableTwoPass);
                Assert.False(Job.IsDirty());
                Assert.Equal(Job.Serialize(Top.SerializeFormat.FILE), Classic.Field<TextBox>("textXml").Text);
                // Opening a file also moves the working directory to the file's folder.
                Assert.Equal(Path.GetDirectoryName(path), Directory.GetCurrentDirectory());
                Assert.Equal(path, Classic.RecentFiles[0]);
            });
        }

        [Fact]
        public void DroppingAJobFileOnTheWindowOpensIt()
        {
            Classic.Run(delegate
            {
                string path = JobFile("dropped", "dropped.mp4");
                DataObject data = new DataObject(DataFormats.FileDrop, new[] { path });
                // A job file dropped on the window is opened, whereas a dropped media file becomes
                // an input row.
                Classic.Call("OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                Assert.Equal(path, Job.CurrentFile);
                Assert.Equal("dropped.mp4", Job.InputSection.GetFileInput().Filename);
            });
        }

        [Fact]
        public void RecentFilesListsTheJobFilesNewestFirstAndOpensOne()
        {
            Classic.Run(delegate
            {
                string older = JobFile("older", "older.mp4");
                string newer = JobFile("newer", "newer.mp4");
                Classic.RecentFiles = new List<string> { newer, older };
                ToolStripMenuItem recent = Classic.Field<ToolStripMenuItem>("menuItemRecentFiles");
                // The submenu is built when it opens, with one item per recent file in list order.
                Classic.Call("menuItemRecentFiles_DropDownOpening", recent, EventArgs.Empty);
                Assert.Equal(new[] { newer, older }, recent.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));

                recent.DropDownItems[1].PerformClick();
                Assert.Equal(older, Job.CurrentFile);
                // Opening a file from the list moves it to the front.
                Assert.Equal(new List<string> { older, newer }, Classic.RecentFiles);
            });
        }

        [Fact]
        public void ExitOffersToSaveAChangedJobAndCancelKeepsTheWindow()
        {
            Classic.Run(delegate
            {
                Job.EnableTwoPass = !Job.EnableTwoPass;
                Classic.Answer(DialogResult.Cancel);
                Classic.Click("exitToolStripMenuItem");
                Assert.StartsWith("当前项目尚未保存", Classic.Dialogs.Last());
                // Cancel on the save question stops the exit, so the window stays visible.
                Assert.True(Classic.Window.Visible);
            });
        }

        [Fact]
        public void TheXmlTabShowsTheJobAndAnEditAfterCtrlTIsReadBack()
        {
            Classic.Run(delegate
            {
                string path = JobFile("edited", "before.mp4");
                Classic.Window.OnOpen(path, true);
                TextBox xml = Classic.Field<TextBox>("textXml");
                Classic.Click("xmlTabToolStripMenuItem");
                // 3 is the XML page's index among the main tabs.
                Assert.Equal(3, Classic.Field<TabControl>("TabControl").SelectedIndex);
                Assert.Contains("Filename=\"before.mp4\"", xml.Text);
                Assert.True(xml.ReadOnly);

                // Ctrl+T toggles the XML box between read-only and editable; the handler is called
                // directly.
                Classic.Call("textXml_KeyDown", xml, new KeyEventArgs(Keys.Control | Keys.T));
                Assert.False(xml.ReadOnly);
                xml.Text = xml.Text.Replace("before.mp4", "after.mp4");
                // Leaving the XML tab reads the edited text back into the job. The new input name
                // is taken, while the file's other settings and the job's file path stay.
                Classic.Click("inputSettingsTabToolStripMenuItem");
                Assert.Equal("after.mp4", Job.InputSection.GetFileInput().Filename);
                Assert.True(Job.EnableTwoPass);
                Assert.Equal(path, Job.CurrentFile);

                Classic.Call("textXml_KeyDown", xml, new KeyEventArgs(Keys.Control | Keys.T));
                Assert.True(xml.ReadOnly);
            });
        }
    }
}
