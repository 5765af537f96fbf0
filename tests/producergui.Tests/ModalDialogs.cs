using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace producergui.Tests
{
    /// <summary>
    /// Answers the modal dialogs (message boxes and file dialogs included) that open over a
    /// started window, from a timer on its UI thread, and records what they said. Both test
    /// projects' start helpers use it.
    /// </summary>
    public static class ModalDialogs
    {
        static readonly Queue<object> answers = new Queue<object>();
        static readonly Dictionary<Form, Stopwatch> waiting = new Dictionary<Form, Stopwatch>();

        /// <summary>
        /// The caption and text of each modal dialog that opened, in order.
        /// </summary>
        public static readonly List<string> Seen = new List<string>();

        /// <summary>
        /// Starts answering; call it once, on the UI thread.
        /// </summary>
        public static void Watch()
        {
            System.Windows.Forms.Timer dialogTimer = new System.Windows.Forms.Timer();
            dialogTimer.Interval = 100;
            dialogTimer.Tick += AnswerDialogs;
            dialogTimer.Start();
        }

        /// <summary>
        /// Queues the answers to the next modal dialogs. A dialog with no queued answer is
        /// cancelled after five seconds, so that a test can't hang on it.
        /// </summary>
        public static void Answer(params DialogResult[] results)
        {
            foreach (DialogResult result in results)
                answers.Enqueue(result);
        }

        /// <summary>
        /// Queues a file dialog's answer: the file name is typed in, and its Open or Save button
        /// clicked (Mono's file dialog).
        /// </summary>
        public static void AnswerFile(string path)
        {
            answers.Enqueue(path);
        }

        /// <summary>
        /// Queues an answer that acts on the dialog itself (fills in its fields, clicks its OK
        /// button or reads what it shows); the action closes the dialog.
        /// </summary>
        public static void Answer(Action<Form> action)
        {
            answers.Enqueue(action);
        }

        static void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Modal || !form.Visible || form.DialogResult != DialogResult.None)
                    continue;
                if (!waiting.ContainsKey(form))
                    waiting[form] = Stopwatch.StartNew();
                if (answers.Count == 0 && waiting[form].ElapsedMilliseconds < 5000)
                    continue;
                // Mono's file dialog lists its folder on a worker thread, which fails if the
                // dialog has closed before it is done; so a file dialog is given a second.
                if (answers.Count > 0 && answers.Peek() is string && waiting[form].ElapsedMilliseconds < 1000)
                    continue;
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Seen.Add(form.Text + ": " + (text != null ? text.GetValue(form) : ""));
                waiting.Remove(form);
                object answer = answers.Count > 0 ? answers.Dequeue() : DialogResult.Cancel;
                if (answer is string)
                {
                    FileDialog dialog = (FileDialog)form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = (string)answer;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                }
                else if (answer is Action<Form>)
                    ((Action<Form>)answer)(form);
                else
                    form.DialogResult = (DialogResult)answer;
            }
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
