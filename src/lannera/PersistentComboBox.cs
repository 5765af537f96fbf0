using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace lannera {
    public class PersistentComboBox : ComboBox
    {
        int EntriesToRemember = 20;
        string saveKey = null;

        public string SaveKey {
            get
            {
                return saveKey;
            }
            set
            {
                saveKey = value;
                // Setting the key replaces the current items with the saved history right away.
                LoadHistory();
            }
        }

        // last location the user pressed up/down
        public int LastKnownCaretPosition = 0;

        Timer PollCaretTimer = null;

        public PersistentComboBox()
        {
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.ListItems;
            MaxDropDownItems = 10;

            this.Enter += new EventHandler(PersistentComboBox_Enter);
            this.Leave += new EventHandler(OnLeave);

            this.KeyDown += new KeyEventHandler(PersistentComboBox_KeyDown);
        }

        // Only start polling for cursor position when we've entered the
        // text box. Otherwise we'll capture changes made in other text
        // boxes that do not correspond to changes in our text box.
        void PersistentComboBox_Enter(object sender, EventArgs e)
        {
            // A new timer is made on each Enter. OnLeave disposes it, so the 20 ms polling runs
            // only while this box has focus.
            PollCaretTimer = new Timer();
            PollCaretTimer.Interval = 20;
            PollCaretTimer.Tick += new EventHandler(PollCaretTimer_Tick);
            PollCaretTimer.Enabled = true;;
        }

        void PollCaretTimer_Tick(object sender, EventArgs e)
        {
            if (Focused)
            {
                LastKnownCaretPosition = SelectionStart;
            }
        }
 
        void PersistentComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (SelectedIndex == -1)
            {
                return;
            }

            // Shift+Delete removes the highlighted history entry and saves the list at once.
            if (e.KeyCode == Keys.Delete && e.Shift == true)
            {
                Items.RemoveAt(SelectedIndex);
                SaveHistory();
            }
        }

        public void LoadHistory()
        {
            if (saveKey == null || saveKey == "")
            {
                return;
            }

            Items.Clear();
            Items.AddRange(Persistent.LoadList("TextFieldHistory\\" + saveKey).ToArray());
        }

        void SaveHistory()
        {
            if (saveKey == null || saveKey == "")
            {
                return;
            }

            // There's a 32 KB limit for the value of a single registry entry. We can easily
            // run into this limit if we store too much in the text field history list.
            // As a result, we need to store the history entries in a separate format.
            List<string> list = new List<string>();

            // The current text is added once if it is not already present. Then the oldest entries
            // at the front are dropped until at most EntriesToRemember (20) remain.
            if (SelectedText != null && Items.IndexOf(Text) == -1)
            {
                Items.Add(Text);

                while (Items.Count > EntriesToRemember)
                {
                    Items.RemoveAt(0);
                }
            }

            foreach (string s in Items)
            {
                list.Add(s);
            }

            Persistent.SaveList("TextFieldHistory\\" + saveKey, list);
        }

        void OnLeave(object sender, EventArgs e)
        {
            SaveHistory();
            if (PollCaretTimer != null)
            {
                PollCaretTimer.Dispose();
                PollCaretTimer = null;
            }
        }
    }
}
