using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using lannera;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace producergui.Tests
{
    /// <summary>
    /// Starts the program once, through Program.Main, on a UI thread of its own, and runs test
    /// code on that thread against the window that the start built.
    /// </summary>
    public static class Gui
    {
        static Thread thread;
        static readonly ManualResetEvent shown = new ManualResetEvent(false);
        static Exception failure;

        public static NewMainForm Window
        {
            get
            {
                Start();
                return NewMainForm.newMainFormInstance;
            }
        }

        public static void Start()
        {
            lock (shown)
            {
                if (thread == null)
                {
                    // Mono's file dialogs hang when the desktop folder is missing, as on a
                    // machine that never had a desktop session.
                    System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
                    thread = new Thread(delegate ()
                    {
                        Application.Idle += OnIdle;
                        try
                        {
                            typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
                        }
                        catch (Exception ex)
                        {
                            failure = ex;
                            shown.Set();
                        }
                    });
                    thread.IsBackground = true;
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                }
            }
            if (!shown.WaitOne(60000))
                throw new TimeoutException("The main window did not open.");
            if (failure != null)
                throw new Exception("The start failed.", failure);
        }

        static void OnIdle(object sender, EventArgs e)
        {
            if (NewMainForm.newMainFormInstance != null && NewMainForm.newMainFormInstance.Visible)
            {
                Application.Idle -= OnIdle;
                ModalDialogs.Watch();
                shown.Set();
            }
        }

        /// <summary>
        /// The caption and text of each modal dialog (message boxes included) that opened over the
        /// window, in order.
        /// </summary>
        public static readonly List<string> Dialogs = ModalDialogs.Seen;

        /// <summary>
        /// Queues the answers to the next modal dialogs (see ModalDialogs).
        /// </summary>
        public static void Answer(params DialogResult[] results)
        {
            ModalDialogs.Answer(results);
        }

        public static void Run(Action action)
        {
            Window.Invoke(action);
        }

        public static T Run<T>(Func<T> function)
        {
            return (T)Window.Invoke(function);
        }

        /// <summary>
        /// Pumps the UI thread's messages until the condition holds. Call it on the UI thread.
        /// </summary>
        public static bool PumpUntil(Func<bool> condition, int timeoutMilliseconds = 20000)
        {
            return ModalDialogs.PumpUntil(condition, timeoutMilliseconds);
        }
    }
}
