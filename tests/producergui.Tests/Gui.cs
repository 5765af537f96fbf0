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
                System.Windows.Forms.Timer dialogTimer = new System.Windows.Forms.Timer();
                dialogTimer.Interval = 100;
                dialogTimer.Tick += AnswerDialogs;
                dialogTimer.Start();
                shown.Set();
            }
        }

        static readonly Queue<DialogResult> answers = new Queue<DialogResult>();
        static readonly Dictionary<Form, Stopwatch> waiting = new Dictionary<Form, Stopwatch>();

        /// <summary>
        /// The caption and text of each modal dialog (message boxes included) that opened over the
        /// window, in order.
        /// </summary>
        public static readonly List<string> Dialogs = new List<string>();

        /// <summary>
        /// Queues the answers to the next modal dialogs. A dialog with no queued answer is
        /// cancelled after five seconds, so that a test can't hang on it.
        /// </summary>
        public static void Answer(params DialogResult[] results)
        {
            foreach (DialogResult result in results)
                answers.Enqueue(result);
        }

        static void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Modal || !form.Visible)
                    continue;
                if (!waiting.ContainsKey(form))
                    waiting[form] = Stopwatch.StartNew();
                if (answers.Count == 0 && waiting[form].ElapsedMilliseconds < 5000)
                    continue;
                System.Reflection.FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Dialogs.Add(form.Text + ": " + (text != null ? text.GetValue(form) : ""));
                waiting.Remove(form);
                form.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.Cancel;
            }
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
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMilliseconds)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }
}
