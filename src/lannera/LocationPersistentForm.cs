/*
 * Saves a form's screen position when it closes and puts it back when it loads, storing it through
 * Persistent as a two-item list of X and Y strings under "WindowLocations\" plus SaveKey. When
 * MainForm.MainFormInstance exists and this form is not that instance, the stored point is an
 * offset from the main form, so the dialog reopens in the same place relative to the main window.
 * On restore the point is clamped so the whole form lies inside the bounds of the screen it is
 * currently on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;

namespace lannera
{
    public class LocationPersistentForm : Form
    {
        const string Prefix = @"WindowLocations\";
        private string _SaveKey = "";
        public string SaveKey
        {
            get { return _SaveKey; }
            set { _SaveKey = value; }
        }

        public LocationPersistentForm()
        {
        }

        /// <summary>
        /// base.OnLoad raises the Load event first, so Load handlers still see the position the
        /// form had before restoring.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            RestoreMyLocation();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Runs after base.OnClosing, that is, after Closing handlers have been called.
            SaveMyLocation();
        }

        public void SaveMyLocation()
        {
            List<string> values = new List<string>();
            int x = this.Location.X;
            int y = this.Location.Y;
            // Makes the saved point relative to the main form. For example, with the main form at
            // (100,50) and this form at (300,200), the list stored is "200","150".
            if (MainForm.MainFormInstance != null && this != MainForm.MainFormInstance)
            {
                x -= MainForm.MainFormInstance.Location.X;
                y -= MainForm.MainFormInstance.Location.Y;
            }
            values.Add(x.ToString());
            values.Add(y.ToString());

            Persistent.SaveList(Prefix + SaveKey, values);
        }

        public void RestoreMyLocation()
        {
            List<string> values = Persistent.LoadList(Prefix + SaveKey);

            int x, y;

            // Anything but exactly two entries that both parse as optionally signed invariant
            // integers leaves the location untouched, so a missing or damaged entry falls back to
            // the designer's start position.
            if (
                values.Count==2
                && int.TryParse(values[0], NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out x)
                && int.TryParse(values[1], NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out y)
                )
            {
                // Reverses the offset taken in SaveMyLocation, using wherever the main form is
                // now.
                if (MainForm.MainFormInstance != null && this != MainForm.MainFormInstance)
                {
                    x += MainForm.MainFormInstance.Location.X;
                    y += MainForm.MainFormInstance.Location.Y;
                }

                // The screen is chosen from where the form sits before it is moved, not from the
                // stored point.
                Screen screen = Screen.FromControl(this);
                Rectangle rect = screen.Bounds;

                // make sure the point is inside the screen
                if (x < rect.Left)
                {
                    x = rect.Left;
                }
                if (y < rect.Top)
                {
                    y = rect.Top;
                }
                // Pulls the form back so its right edge fits. For example, on a screen spanning 0
                // to 1920 with a form 400 wide, a stored x of 1800 becomes 1520.
                if (x + this.Size.Width > rect.Right)
                {
                    x = rect.Right - this.Size.Width;
                }
                if (y + this.Size.Height > rect.Bottom)
                {
                    y = rect.Bottom - this.Size.Height;
                }
                // The left and top checks run a second time because the right and bottom clamps
                // can push x or y past the left or top edge when the form is larger than the
                // screen. In that case the left and top edges stay visible.
                if (x < rect.Left)
                {
                    x = rect.Left;
                }
                if (y < rect.Top)
                {
                    y = rect.Top;
                }

                this.Location = new Point(x, y);
            }
        }
    }
}
