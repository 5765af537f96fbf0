/*
 * Tests the main window's Help menu and title-bar labels by clicking menu items and raising
 * mouse-up on the labels through reflection. A modal dialog is handled in one of two ways: answers
 * are queued up front with Gui.Answer, or WhenShown starts a timer that acts on the dialog from
 * inside its modal loop. The window-state tests open a WindowStates, which answers the window's
 * state requests on its own X connection. Each PumpUntil condition calls Apply first, so any
 * pending request has become a _NET_WM_STATE value before WindowState is read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using lannera;
using Xunit;

namespace producergui.Tests
{
    /// <summary>
    /// The main window's Help menu (About, user guide, feedback) and its title-bar labels
    /// (maximise and restore, minimise, close).
    /// </summary>
    public class WindowMenuTests
    {
        [Fact]
        public void AboutShowsTheVersionAndClosesWithItsButton()
        {
            Gui.Run(delegate
            {
                Licence.Apply();
                About shown = null;
                string text = null;
                Image picture = null;
                // The timer is started before the click because PerformClick does not return while
                // the dialog is shown modally. The handler reads the texts and picture, then
                // clicks the dialog's one button so the click can return.
                WhenShown<About>(about =>
                {
                    shown = about;
                    text = string.Join("\n", about.Controls.Cast<Control>().Select(control => control.Text));
                    picture = about.Controls.OfType<PictureBox>().Single().Image;
                    // Single fails the test if the dialog has no button or more than one.
                    about.Controls.OfType<Button>().Single().PerformClick();
                });
                MenuItem("aboutToolStripMenuItem").PerformClick();

                Assert.NotNull(shown);
                // A hidden dialog with result OK shows that its button closed it.
                Assert.False(shown.Visible);
                Assert.Equal(DialogResult.OK, shown.DialogResult);
                Assert.Contains("Producer Test Licence", text);
                Assert.Contains(SKU.MajorVersion + "." + SKU.MinorVersion, text);
                Assert.Contains("14.0.0.0", text);
                // The build number comes from the static BuildNumber field of lannera.Build in the
                // About form's assembly, so the text must match whatever value that assembly
                // holds.
                Assert.Contains(typeof(About).Assembly.GetType("lannera.Build").GetField("BuildNumber").GetValue(null).ToString(), text);
                Assert.Equal(SKU.BrandedSplashScreen.Size, picture.Size);
            });
        }

        [Fact]
        public void UserGuideAndFeedbackSayWhatTheyCouldNotOpen()
        {
            Gui.Run(delegate
            {
                // Dialogs is measured against its count before the clicks, so messages from
                // earlier in the run don't matter; one OK answer is queued for each of the two
                // expected message boxes.
                int before = Gui.Dialogs.Count;
                Gui.Answer(DialogResult.OK, DialogResult.OK);
                MenuItem("userGuilderToolStripMenuItem").PerformClick();
                MenuItem("userFeedbackToolStripMenuItem").PerformClick();

                Assert.Equal(before + 2, Gui.Dialogs.Count);
                // The expected text puts Program.BaseDirectory directly in front of the docs path,
                // with no separator added between them.
                Assert.Equal("Unable to show help: Can't open '" + Program.BaseDirectory + "docs\\RealProducer\\RealProducer.pdf' for displaying", Gui.Dialogs[before]);
                // Only the start of the message is checked, so any https address passes.
                Assert.StartsWith("Unable to show feedback website: Can't open 'https://", Gui.Dialogs[before + 1]);
            });
        }

        [Fact]
        public void MaximiseAndRestoreLayOutTheWindow()
        {
            Gui.Run(delegate
            {
                NewMainForm window = Gui.Window;
                Control maxWindow = Find("maxWindow");
                Control preview = Find("panelPreview");
                Control properties = Find("filePropertiesUserControl");
                Control timeline = Find("timelineUserControl");
                Control details = Find("panelAdvancedInputDetails");
                // The bounds before maximising are kept so that the test can require restore to
                // bring them back exactly.
                Rectangle normal = preview.Bounds;
                // WindowStates is created before the click so that its root-window selection is
                // already in place when the window sends its request.
                using (WindowStates states = new WindowStates())
                {
                    // OnMouseUp is protected, so Raise invokes it by reflection; this fires the
                    // label's MouseUp handlers with a left-button press at 5,5.
                    Raise(maxWindow, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    // Apply always returns true, so on each poll it first answers pending
                    // requests, and the wait then lasts up to 5000 ms for Maximized.
                    Assert.True(Gui.PumpUntil(() => states.Apply() && window.WindowState == FormWindowState.Maximized, 5000));
                    // Maximised layout: the preview sits 24 pixels right of the properties control
                    // and fills the rest of the details panel's width. For example, a details
                    // panel 1000 wide with properties 300 wide puts the preview at x 324 with
                    // width 676.
                    Assert.Equal(new Point(properties.Width + 24, 0), preview.Location);
                    Assert.Equal(details.Width - properties.Width - 24, preview.Width);
                    Assert.Equal(details.Height, preview.Height + timeline.Height);
                    // The timeline lies directly under the preview at the same x and width, and
                    // together they fill the details panel's height.
                    Assert.Equal(new Rectangle(preview.Left, preview.Bottom, preview.Width, timeline.Height), timeline.Bounds);

                    Raise(maxWindow, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    Assert.True(Gui.PumpUntil(() => states.Apply() && window.WindowState == FormWindowState.Normal, 5000));
                    Assert.Equal(normal, preview.Bounds);
                }
            });
        }

        [Fact]
        public void MinimiseAndCloseFromTheTitleBar()
        {
            Gui.Run(delegate
            {
                NewMainForm window = Gui.Window;
                bool closing = false;
                // Cancelling keeps the window open for later tests; the flag records that a close
                // was attempted.
                FormClosingEventHandler keepOpen = (sender, e) => { closing = true; e.Cancel = true; };
                window.FormClosing += keepOpen;
                try
                {
                    Raise(Find("closeWindow"), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                }
                finally
                {
                    // Removed in finally so that the cancelling handler is detached even when
                    // raising the event throws.
                    window.FormClosing -= keepOpen;
                }
                Assert.True(closing);

                using (WindowStates states = new WindowStates())
                {
                    Raise(Find("miniWindow"), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    Assert.True(Gui.PumpUntil(() => states.Apply() && window.WindowState == FormWindowState.Minimized, 5000));
                }
                // After disposal has deleted the property it set, the window must read back as
                // Normal within 5000 ms.
                Assert.True(Gui.PumpUntil(() => window.WindowState == FormWindowState.Normal, 5000));
            });
        }

        /// <summary>
        /// Acts once on the first visible form of type T, from a timer that also ticks inside the
        /// modal loop that shows it. Call it on the UI thread; dispose the timer if no form came.
        /// </summary>
        internal static Timer WhenShown<T>(Action<T> action) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // Only a visible form counts, so a form that exists but is not yet shown is
                // skipped until a later tick.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(open => open.Visible);
                if (form == null)
                    return;
                // Stopping before the action keeps it to a single run, even if the action pumps
                // messages and more ticks would arrive.
                timer.Stop();
                action(form);
            };
            timer.Start();
            return timer;
        }

        static ToolStripMenuItem MenuItem(string name)
        {
            // Menu items are non-public fields; a wrong name makes GetField return null, and the
            // call then throws.
            return (ToolStripMenuItem)typeof(NewMainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Gui.Window);
        }

        static Control Find(string name)
        {
            // Single throws if no control, or more than one, has this name anywhere under the
            // window.
            return Gui.Window.Controls.Find(name, true).Single();
        }

        static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// The part of a window manager that Xvfb lacks, for window states only: it reads the
        /// requests that windows send to the root window to be maximised, restored or minimised
        /// (_NET_WM_STATE, WM_CHANGE_STATE) and sets the window's _NET_WM_STATE, where the toolkit
        /// reads the state back: the maximised atoms, then _NET_WM_STATE_FOCUSED, as managers
        /// that mark the focused window set it; or _NET_WM_STATE_HIDDEN alone when minimised.
        /// (64-bit Mono reads that list at a 4-byte stride, so it sees items 0 and 2 only; with
        /// the two maximised atoms alone, as some managers set them, it never sees a window as
        /// maximised.) Dispose removes what it set.
        /// </summary>
        sealed class WindowStates : IDisposable
        {
            /// <summary>
            /// The X event type for ClientMessage, compared against the low 32 bits of the event's
            /// first word.
            /// </summary>
            const int ClientMessage = 33;
            /// <summary>
            /// The WM_CHANGE_STATE data value that asks for a window to be iconified.
            /// </summary>
            const int IconicState = 3;
            /// <summary>
            /// A connection of its own, separate from the toolkit's, so the events it reads are
            /// delivered to it alongside the toolkit's.
            /// </summary>
            readonly IntPtr display = XOpenDisplay(IntPtr.Zero);
            readonly IntPtr netWmState;
            readonly IntPtr hidden;
            readonly IntPtr focused;
            readonly IntPtr changeState;
            /// <summary>
            /// Maps each window to the state atoms set for it so far; its keys are also the windows
            /// whose property Dispose deletes. A window gets a key on its first request, even a
            /// non-iconic WM_CHANGE_STATE.
            /// </summary>
            readonly Dictionary<IntPtr, List<IntPtr>> maximised = new Dictionary<IntPtr, List<IntPtr>>();

            public WindowStates()
            {
                netWmState = XInternAtom(display, "_NET_WM_STATE", false);
                hidden = XInternAtom(display, "_NET_WM_STATE_HIDDEN", false);
                focused = XInternAtom(display, "_NET_WM_STATE_FOCUSED", false);
                changeState = XInternAtom(display, "WM_CHANGE_STATE", false);
                XSelectInput(display, XDefaultRootWindow(display), (IntPtr)(1 << 19)); // SubstructureNotifyMask
                // XSync makes sure the server has the root selection before the constructor
                // returns, so no request that comes after it is lost.
                XSync(display, false);
            }

            /// <summary>
            /// Sets the states asked for so far; true, so that it can lead a PumpUntil condition.
            /// </summary>
            public bool Apply()
            {
                // XEvent is 24 longs, and IntPtr has the width of a long on 64-bit Linux.
                IntPtr[] e = new IntPtr[24]; // an XEvent; as an XClientMessageEvent: [0] type, [4] window, [5] message type, [7..11] data
                while (XPending(display) > 0)
                {
                    XNextEvent(display, e);
                    // Only the low half of the first word holds the int type field, so the rest is
                    // masked off; every other kind of message is skipped.
                    if ((int)(e[0].ToInt64() & 0xffffffff) != ClientMessage || (e[5] != netWmState && e[5] != changeState))
                        continue;
                    List<IntPtr> atoms;
                    if (!maximised.TryGetValue(e[4], out atoms))
                        maximised[e[4]] = atoms = new List<IntPtr>();
                    IntPtr[] state;
                    if (e[5] == changeState)
                    {
                        // Any WM_CHANGE_STATE other than iconify is ignored. Iconify writes HIDDEN
                        // alone but keeps the atom list, so the next _NET_WM_STATE request writes
                        // those atoms back.
                        if (e[7].ToInt64() != IconicState)
                            continue;
                        state = new[] { hidden };
                    }
                    else
                    {
                        // Data words 1 and 2 name up to two atoms, and zero means none. For
                        // example, toggle (2) on both maximised atoms removes them while both are
                        // listed and adds them while neither is.
                        foreach (IntPtr atom in new[] { e[8], e[9] }.Where(atom => atom != IntPtr.Zero))
                        {
                            long action = e[7].ToInt64(); // 0 remove, 1 add, 2 toggle
                            if (atoms.Contains(atom))
                            {
                                if (action != 1)
                                    atoms.Remove(atom);
                            }
                            else if (action != 0)
                                atoms.Add(atom);
                        }
                        state = atoms.Concat(new[] { focused }).ToArray();
                    }
                    // Xlib takes format-32 data as an array of longs, hence the IntPtr array;
                    // PropModeReplace overwrites the whole list each time.
                    XChangeProperty(display, e[4], netWmState, (IntPtr)4, 32, 0, state, state.Length); // XA_ATOM, PropModeReplace
                }
                // Flushing sends the property changes now, so the toolkit can read them on its
                // next poll.
                XFlush(display);
                return true;
            }

            public void Dispose()
            {
                // Deleting _NET_WM_STATE from each window that made a request leaves no state
                // behind; closing the display then also drops the root-window selection.
                foreach (IntPtr window in maximised.Keys)
                    XDeleteProperty(display, window, netWmState);
                XCloseDisplay(display);
            }

            [DllImport("libX11")] static extern IntPtr XOpenDisplay(IntPtr name);
            [DllImport("libX11")] static extern int XCloseDisplay(IntPtr display);
            [DllImport("libX11")] static extern IntPtr XDefaultRootWindow(IntPtr display);
            [DllImport("libX11")] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
            [DllImport("libX11")] static extern int XSelectInput(IntPtr display, IntPtr window, IntPtr mask);
            [DllImport("libX11")] static extern int XPending(IntPtr display);
            [DllImport("libX11")] static extern int XNextEvent(IntPtr display, [Out] IntPtr[] e);
            [DllImport("libX11")] static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, IntPtr[] data, int count);
            [DllImport("libX11")] static extern int XDeleteProperty(IntPtr display, IntPtr window, IntPtr property);
            [DllImport("libX11")] static extern int XFlush(IntPtr display);
            [DllImport("libX11")] static extern int XSync(IntPtr display, bool discard);
        }
    }
}
