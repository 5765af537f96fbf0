/*
 * Keeps a list of settings notices and shows it as SettingsAdvisorItem controls in a scrolling
 * panel of the one registered instance. Callers edit NextNotices through the static Add and Remove
 * methods. UpdateNotices then compares it with CurrentNotices, removes the controls of notices
 * that dropped out and adds controls for new ones, reusing any control cached in HashToControl
 * under the notice's hash. On any change it makes the pending list current. Notice titles come
 * from a code-to-text table read from a resource file, and panel events keep the items stacked in
 * sort order and the header count current.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace lannera
{
    public partial class SettingsAdvisor : UserControl
    {
        /// <summary>
        /// Each constructor sets this, so the static methods act on the most recently constructed
        /// control.
        /// </summary>
        public static SettingsAdvisor Instance = null;

        public static bool ForceOpen = false;

        /// <summary>
        /// Fills CnNotices from lines of the form code, full-width colon, text: a line '4：text'
        /// maps key 4 to 'text', and anything after a second colon is dropped. Each line must
        /// contain the colon and a numeric code, otherwise indexing or Convert.ToInt32 throws.
        /// Dictionary.Add also throws on a code already in the table, and the Add methods load only
        /// while the table is empty. If the file is missing the method returns false and loads
        /// nothing.
        /// </summary>
        public static bool InitCNNotices(string filename)
        {
            if (!File.Exists(filename))
            {
                return false;
            }

            StreamReader fileReader = File.OpenText(filename);

            string line = null;
            while ((line = fileReader.ReadLine()) != null)
            {
                string[] entries = line.Split('：');
                CnNotices.Add(Convert.ToInt32(entries[0]), entries[1]);
            }

            fileReader.Close();
            return true;
        }

        /// <summary>
        /// A notice waiting to be shown or already shown. Hash combines only severity and details,
        /// so notices that differ only in title or code share one cached control.
        /// </summary>
        private class Notice
        {
            public SettingsAdvisorItem.StickyEnum Sticky;
            public SettingsAdvisorItem.SeverityEnum Severity;
            public int Code;
            public string Title;
            public string Details;
            public string Hash;

            public Notice(SettingsAdvisorItem.StickyEnum sticky, SettingsAdvisorItem.SeverityEnum severity, int code, string title, string details)
            {
                Sticky = sticky;
                Severity = severity;
                Code = code;
                Title = title;
                Details = details;
                Hash = String.Format("{0}:::{1}", severity.ToString(), details);
            }
        }

        /// <summary>
        /// CurrentNotices mirrors what the panel shows, and NextNotices is the list callers edit.
        /// After UpdateNotices finds a change, NextNotices is a separate copy, so later edits leave
        /// the shown state alone until the next update.
        /// </summary>
        private static List<Notice> CurrentNotices = new List<Notice>();
        private static List<Notice> NextNotices = new List<Notice>();

        /// <summary>
        /// Entries survive ClearStateForNewJobfile, which only empties the panel. UpdateNotices
        /// drops an entry only when it removes a control that still has a parent.
        /// </summary>
        private static Dictionary<string, SettingsAdvisorItem> HashToControl = new Dictionary<string, SettingsAdvisorItem>();

        private static Dictionary<Int32, string> CnNotices = new Dictionary<int, string>();

        /// <summary>
        /// RemoveAt shifts the next notice into slot i, so i steps back to check that notice too;
        /// without this, adjacent matches would be skipped. Only NextNotices changes here, and the
        /// panel reflects it after UpdateNotices.
        /// </summary>
        public static void RemoveNoticesByCode(Int32 code)
        {
            for (int i = 0; i < NextNotices.Count; i++)
            {
                if (NextNotices[i].Code == code)
                {
                    NextNotices.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Keeps only STICKY notices in the pending list, using the same step back after each
        /// removal.
        /// </summary>
        public static void RemoveNonStickyNotices()
        {
            for (int i = 0; i < NextNotices.Count; i++)
            {
                if (NextNotices[i].Sticky != SettingsAdvisorItem.StickyEnum.STICKY)
                {
                    NextNotices.RemoveAt(i);
                    i--;
                }
            }
        }

        private static void RemoveSANotices(Int32 saCode)
        {
            for (int i = 0; i < NextNotices.Count; i++)
            {
                if (NextNotices[i].Code == saCode)
                {
                    NextNotices.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Drops pending notices with code 4 through RemoveSANotices.
        /// </summary>
        public static void RemoveSA004Notices()
        {
            RemoveSANotices(4);
        }

        public static void RemoveStickyNotices()
        {
            for (int i = 0; i < NextNotices.Count; i++)
            {
                if (NextNotices[i].Sticky == SettingsAdvisorItem.StickyEnum.STICKY)
                {
                    NextNotices.RemoveAt(i);
                    i--;
                }
            }
            // Unlike the other removal methods, this one applies the change to the panel at once.
            UpdateNotices();
        }

        // Return the index of the notice in CurrentNotices with the matching
        // parameters or -1 if no match is found
        private static int FindCurrentNotice(SettingsAdvisorItem.SeverityEnum type, string title, string details)
        {
            // Strings are compared exactly, and code and stickiness are ignored, so the first
            // notice matching all three fields wins.
            int j = 0;
            foreach (Notice n in CurrentNotices)
            {
                if (n.Severity == type && n.Title == title && n.Details == details)
                {
                    return j;
                }
                j++;
            }

            return -1;
        }

        // Return the index of the notice in NextNotices with the matching
        // parameters or -1 if no match is found
        private static int FindNextNotice(SettingsAdvisorItem.SeverityEnum type, string title, string details)
        {
            int j = 0;
            foreach (Notice n in NextNotices)
            {
                if (n.Severity == type && n.Title == title && n.Details == details)
                {
                    return j;
                }
                j++;
            }

            return -1;
        }

        /// <summary>
        /// The lookup goes through the found notice's hash, so the returned control may belong to
        /// another notice with the same severity and details.
        /// </summary>
        private static SettingsAdvisorItem FindNextNoticeControl(SettingsAdvisorItem.SeverityEnum type, string title, string details)
        {
            int index = FindNextNotice(type, title, details);
            if (index == -1)
            {
                return null;
            }

            return GetItemBasedOnHash(NextNotices[index].Hash);
        }

        private static SettingsAdvisorItem FindCurrentNoticeControl(SettingsAdvisorItem.SeverityEnum type, string title, string details)
        {
            int index = FindCurrentNotice(type, title, details);
            if (index == -1)
            {
                return null;
            }

            return GetItemBasedOnHash(CurrentNotices[index].Hash);
        }

        /// <summary>
        /// Stacks every panel item from top to bottom in descending SortOrder, stretches each one
        /// to the panel width less 20 pixels, and sets the scrollable area from the total height.
        /// </summary>
        private void RepositionMessages()
        {
            int width = 0;
            int height = 0;
            SuspendLayout();
            List<SettingsAdvisorItem> controlOrder = new List<SettingsAdvisorItem>();
            foreach (Control c in panelMessages.Controls)
            {
                // The cast requires every child of panelMessages to be a SettingsAdvisorItem.
                controlOrder.Add((SettingsAdvisorItem)c);
            }
            // Subtracting a from b sorts in descending order, so items with higher SortOrder
            // values come first.
            controlOrder.Sort(delegate(SettingsAdvisorItem a, SettingsAdvisorItem b) { return b.SortOrder() - a.SortOrder(); });
            
            Point scrollPosition = panelMessages.AutoScrollPosition;
            // AutoScrollPosition.Y is zero or negative once the panel is scrolled, so items are
            // placed relative to the current view. With Y = -30 and items 40 and 25 high, they
            // land at -30 and 10, height ends at 35 and the scroll height is 65.
            height = scrollPosition.Y;

            foreach (SettingsAdvisorItem c in controlOrder)
                {
                c.Location = new Point(panelMessages.AutoScrollPosition.X, height);
                height += c.Height;
                c.Size = new Size(panelMessages.Width-20, c.Height);

                if (c.Width > width)
                {
                    width = c.Width;
                }
            }
            ResumeLayout();

            // height ends up as the scroll offset plus the total item height, so the offset is
            // taken off again: the scrollable area is the total item height.
            panelMessages.AutoScrollMinSize = new Size(width, height - scrollPosition.Y);
        }

        /// <summary>
        /// Queues a non-sticky notice, which appears only after UpdateNotices. The stored title is
        /// the CnNotices text for the code, not the title argument, so the code must be in the
        /// table or the indexer throws. Instance must be set, since it is used without a check.
        /// </summary>
        public static void AddNotice(SettingsAdvisorItem.SeverityEnum type, int code, string title, string details)
        {
            // If this is a duplicate, skip it
            if (FindNextNotice(type, title, details) != -1)
            {
                return;
            }

            // Init CnNotices if it's not already
            if (CnNotices.Count == 0)
            {
                InitCNNotices(Utils.RelativeToAbsolute(Program.BaseDirectory, ".\\\\resources\\\\settings_advisor_gui_chinese.ini"));
            }

            // Add a the new notice
            NextNotices.Add(new Notice(SettingsAdvisorItem.StickyEnum.NORMAL, type, code, CnNotices[code], details));
            Instance.RepositionMessages();
        }

        public static void AddStickyNotice(SettingsAdvisorItem.SeverityEnum type, int code, string title, string details)
        {
            // For a CRITICAL notice, any matching control in either list restarts blinking, even
            // when the notice is a duplicate and is not added again.
            if (type == SettingsAdvisorItem.SeverityEnum.CRITICAL)
            {
                // Find the existing item (if any) and make it flash
                SettingsAdvisorItem item = FindNextNoticeControl(type, title, details);
                if (item != null)
                {
                    item.ResetBlink();
                }
                item = FindCurrentNoticeControl(type, title, details);
                if (item != null)
                {
                    item.ResetBlink();
                }
            }

            // If this is a duplicate, skip it
            if (FindNextNotice(type, title, details) != -1)
            {
                return;
            }

            // Init CnNotices if it's not already
            if (CnNotices.Count == 0)
            {
                InitCNNotices(Utils.RelativeToAbsolute(Program.BaseDirectory, ".\\\\resources\\\\settings_advisor_gui_chinese.ini"));
            }

            // Add a the new notice
            NextNotices.Add(new Notice(SettingsAdvisorItem.StickyEnum.STICKY, type, code, CnNotices[code], details));
            // Unlike AddNotice, this call works before any instance exists.
            if (Instance != null)
            {
                Instance.RepositionMessages();
            }
        }

        private static bool ClearStateForNewJobfileCalled = false;

        /// <summary>
        /// The first call only sets the flag, and each later call empties both lists and the panel.
        /// HashToControl is kept, so a notice that comes back with the same hash reuses its old
        /// control.
        /// </summary>
        public static void ClearStateForNewJobfile()
        {
            // We don't not want to clear the gui if the first jobfile
            // has settings that we would consider to be in
            // error. Such settings should persist until they are
            // corrected.
            if (!ClearStateForNewJobfileCalled)
            {
                ClearStateForNewJobfileCalled = true;
                return;
            }

            CurrentNotices.Clear();
            NextNotices.Clear();
            Instance.panelMessages.Controls.Clear();
        }

        /// <summary>
        /// Returns null for an unknown hash instead of throwing.
        /// </summary>
        private static SettingsAdvisorItem GetItemBasedOnHash(string hash)
        {
            if (!HashToControl.ContainsKey(hash))
            {
                return null;
            }

            return HashToControl[hash];
        }

        /// <summary>
        /// Without an instance nothing happens, and pending edits wait in NextNotices.
        /// </summary>
        public static void UpdateNotices()
        {
            if (Instance == null)
            {
                return;
            }

            bool change = false;

            // First remove any current notices that we don't want to show now
            // If we remove it, we might as well not keep it in the state at all
            foreach (Notice n in CurrentNotices)
            {
                // A shown notice is gone when no pending notice matches its severity, title and
                // details. Removing its control fires ControlRemoved, which updates the header and
                // layout.
                if (FindNextNotice(n.Severity, n.Title, n.Details) == -1)
                {
                    SettingsAdvisorItem item = GetItemBasedOnHash(n.Hash);
                    if (item != null && item.Parent != null)
                    {
                        item.Parent.Controls.Remove(item);
                        HashToControl.Remove(n.Hash);
                    }
                    change = true;
                }
            }

            // Next add any new notices we want to show
            foreach (Notice n in NextNotices)
            {
                // A pending notice is new when no shown notice matches it. Adding its control
                // fires ControlAdded, which refreshes the header.
                if (FindCurrentNotice(n.Severity, n.Title, n.Details) == -1)
                {
                    // Reuse existing item for a hash if one exists
                    SettingsAdvisorItem item = GetItemBasedOnHash(n.Hash);
                    if (item == null)
                    {
                        item = new SettingsAdvisorItem(n.Sticky,
                                                       n.Severity,
                                                       n.Code,
                                                       n.Title,
                                                       n.Details);
                        HashToControl[n.Hash] = item;
                    }
                    Instance.panelMessages.Controls.Add(item);
                    change = true;
                }
            }

            if (change)
            {
                // The pending list becomes the shown one and a fresh copy takes its place, so
                // later Add and Remove calls edit the copy. If nothing changed, both lists are
                // left as they are.
                CurrentNotices = NextNotices;
                NextNotices = new List<Notice>();
                NextNotices.AddRange(CurrentNotices);
                Instance.RepositionMessages();
                Instance.UpdateTitle(true);
            }
        }

        /// <summary>
        /// UpdateTitle(false) writes the empty-state header without asking MainForm to close the
        /// advisor during construction.
        /// </summary>
        public SettingsAdvisor()
        {
            Instance = this;
            InitializeComponent();
            UpdateTitle(false);
            // Initialize CnNotices
            InitCNNotices(Utils.RelativeToAbsolute(Program.BaseDirectory, ".\\\\resources\\\\settings_advisor_gui_chinese.ini"));
            
        }

        /// <summary>
        /// The count is the number of controls in the panel, not the number of notices. Any count
        /// above zero opens the advisor, and zero closes it only when closeIfEmpty is true.
        /// </summary>
        private void UpdateTitle(bool closeIfEmpty)
        {
            int count = panelMessages.Controls.Count;
            string label;
            if (count == 0)
            {
                label = "设置中没有出现问题。";
            }
            else
            {
                label = String.Format("设置指南 (有{0}个问题):", count);
            }
            label1.Text = label;

            if (count != 0)
            {
                MainForm.OpenSettingsAdvisor();
                return;
            }

            if (closeIfEmpty)
            {
                MainForm.CloseSettingsAdvisor();
            }
        }

        private void panelMessages_ControlAdded(object sender, ControlEventArgs e)
        {
            UpdateTitle(true);
        }

        /// <summary>
        /// Repositioning after a removal lets the remaining items close the gap.
        /// </summary>
        private void panelMessages_ControlRemoved(object sender, ControlEventArgs e)
        {
            UpdateTitle(true);
            RepositionMessages();
        }

        private void panelMessages_Resize(object sender, EventArgs e)
        {
            RepositionMessages();
        }

        /// <summary>
        /// Layout and Resize both repeat the stacking, so items follow the panel width and scroll
        /// position.
        /// </summary>
        private void panelMessages_Layout(object sender, LayoutEventArgs e)
        {
            RepositionMessages();
        }
    }
}
