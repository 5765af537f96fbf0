using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace lannera
{
    /// <summary>
    /// The start of the program, and the settings and switches that the rest of it reads.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The program's folder, ending in a separator.
        /// </summary>
        public static string BaseDirectory;
        public static string PreferencesFilename;
        public static string GuiLogFile;
        public static string AudioCodecTablePathXml;
        public static string VideoCodecTablePathXml;

        /// <summary>
        /// The engine's version, "a.b.c.d", set once the engine is up.
        /// </summary>
        public static string SDKVersionString = "";
        public static string SDKLanguageString = "zh-CN";

        /// <summary>
        /// A job file to open at start, or null.
        /// </summary>
        public static string ForceLoadJobFileOnStartup = null;
        public static bool AutoStart = false;
        public static bool StartedSuccessfully = false;

        public static bool DebugMode = false;
        public static bool DebugDialogs = false;
        public static bool BrokenJobfileMode = false;
        public static bool NewGlobalMetadataBehaviour = false;
        public static bool FixSettingAdvisorIssuesOnLoad = false;
        public static bool DisableValidation = false;
        public static bool LicenseXMLPropertyRepro = false;
        public static bool DisablePreview = false;
        public static bool DisableStats = false;
        public static bool DisableLogEvents = false;
        public static bool DisableDurationEditField = false;

        /// <summary>
        /// True when the code runs inside the forms designer, where there is no engine.
        /// </summary>
        public static bool RunningInsideVisualStudio()
        {
            return Process.GetCurrentProcess().ProcessName.ToLowerInvariant() == "devenv";
        }

        public static void Debug(string message)
        {
            if (DebugMode)
            {
                Console.WriteLine(message);
            }
        }

        /// <summary>
        /// Sets the paths beside the program. Everything that reads preferences, templates or
        /// codec tables needs them first.
        /// </summary>
        public static void SetPaths(string baseDirectory)
        {
            if (!baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDirectory += Path.DirectorySeparatorChar;
            }
            BaseDirectory = baseDirectory;
            PreferencesFilename = BaseDirectory + "preferences.xml";
            GuiLogFile = BaseDirectory + "producergui.log";
            AudioCodecTablePathXml = BaseDirectory + "audiocodectable.xml";
            VideoCodecTablePathXml = BaseDirectory + "videocodectable.xml";
        }

        [STAThread]
        static void Main(string[] args)
        {
            bool classic = ReadSwitches(args);
            SetPaths(AppDomain.CurrentDomain.BaseDirectory);
            new EmergencyExceptionHandler();
            JobFile.JobMan.jobMan = new JobFile.JobMan();
            Validation.Initialize();
            PreferencesFile.DeserializeFromFileInteractive();
            new SplashScreen().Show();
            Application.Run(classic ? (Form)new MainForm() : new NewMainForm());
        }

        /// <summary>
        /// The command line: "-classic" opens the classic window (MainForm) instead of
        /// NewMainForm, "-autostart" starts the job given on the command line, and any other
        /// argument names a job file to open at start. Returns true for "-classic".
        /// </summary>
        static bool ReadSwitches(string[] args)
        {
            bool classic = false;
            foreach (string arg in args)
            {
                if (arg == "-classic")
                    classic = true;
                else if (arg == "-autostart")
                    AutoStart = true;
                else
                    ForceLoadJobFileOnStartup = Path.GetFullPath(arg);
            }
            return classic;
        }
    }
}
