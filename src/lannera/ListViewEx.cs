/*
 * Extends ListView with a switch that swallows keyboard and mouse messages, and with drawing of
 * the second column as a progress bar whenever its text is a whole number. Headers are drawn by
 * default, and other columns are passed to the base. The draw overrides run only when OwnerDraw is
 * set, which the constructor does not do.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace lannera
{
    /// <summary>
    /// The output list view. Its owner draws the name column; the status column is drawn here: a
    /// progress bar when the text is a percent, otherwise the status text.
    /// </summary>
    public class ListViewEx : ListView
    {
        /// <summary>
        /// When true, WndProc drops keyboard and mouse messages, so the user cannot select or click
        /// items; painting and other messages still pass.
        /// </summary>
        public bool disableInput;
        public Color ProgressColor = Color.Green;
        public Color ProgressTextColor = Color.Black;

        public ListViewEx()
        {
            // Double buffering, with all painting done in WM_PAINT, reduces flicker when the
            // progress cells are redrawn often.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        internal static bool IsInputMessage(int msg)
        {
            // WM_KEYFIRST..WM_KEYLAST and WM_MOUSEFIRST..WM_MOUSELAST, hover and leave excluded.
            return (msg >= 0x0100 && msg <= 0x0109) || (msg >= 0x0201 && msg <= 0x020E);
        }

        protected override void WndProc(ref Message m)
        {
            if (disableInput && IsInputMessage(m.Msg))
                return;
            base.WndProc(ref m);
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            // Only column 1 is drawn here. Other columns go to the base, which raises DrawSubItem
            // for the owner to handle.
            if (e.ColumnIndex != 1)
            {
                base.OnDrawSubItem(e);
                return;
            }
            e.DrawBackground();
            Rectangle bounds = e.Bounds;
            int percent;
            using (Brush textBrush = new SolidBrush(ProgressTextColor))
            {
                StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                // Only plain integer text counts as progress: "45" draws a bar, while "45%" or
                // "Done" is drawn as centered text.
                if (int.TryParse(e.SubItem.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out percent))
                {
                    // Values are clamped, so "150" draws a full bar labelled 100% and "-5" draws
                    // an empty one.
                    percent = Math.Max(0, Math.Min(100, percent));
                    Rectangle bar = new Rectangle(bounds.X + 2, bounds.Y + 2, bounds.Width - 4, bounds.Height - 4);
                    using (Brush barBrush = new SolidBrush(ProgressColor))
                    {
                        // Multiplying before dividing keeps integer precision. A cell 104 wide
                        // gives a 100-pixel bar, and at 45 percent it fills 45 pixels; dividing
                        // first would give 0.
                        e.Graphics.FillRectangle(barBrush, bar.X, bar.Y, bar.Width * percent / 100, bar.Height);
                    }
                    e.Graphics.DrawRectangle(Pens.Gray, bar);
                    e.Graphics.DrawString(percent + "%", Font, textBrush, bar, format);
                }
                else
                {
                    e.Graphics.DrawString(e.SubItem.Text, Font, textBrush, bounds, format);
                }
            }
        }
    }
}
