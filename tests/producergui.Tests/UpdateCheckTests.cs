/*
 * Tests the main window's update check against a separate server process. Each test starts a
 * Server that serves one folder on a free loopback port and writes config.ini beside the program
 * pointing at it. The check then runs one of three ways: the delayed thread the window starts on
 * opening, the same check without the delay, or the menu item. Offer and Said pump the UI until
 * the check is over and return what it showed: the release note of the new-version dialog, whose
 * named button is clicked, or the text of a message box. Server clears the registry keys that the
 * dialog's answers set, both on creation and on disposal, and the first Server waits until the
 * window's own start-up check is past.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using lannera;
using Microsoft.Win32;
using Xunit;

namespace producergui.Tests
{
    /// <summary>
    /// Help, Check for updates, and the check that the window starts 1 s after it opens, against
    /// the update-server stand-in (stubs/updateserver) on a free loopback port.
    /// </summary>
    public class UpdateCheckTests
    {
        /// <summary>
        /// The keys the dialog's Skip and Later buttons write; the first test reads their default
        /// values, and RemoveKeys deletes both.
        /// </summary>
        const string SkipKey = @"Software\RealProducer HD\UpgradeSkipVersion";
        const string LaterKey = @"Software\RealProducer HD\UpgradeLaterRemind";
        static readonly string Bin = Path.GetDirectoryName(typeof(UpdateCheckTests).Assembly.Location);
        /// <summary>
        /// Static, so only the first Server in a run starts the window and waits; later ones skip
        /// straight to the server.
        /// </summary>
        static bool launchCheckOver;

        [Fact]
        public void NewerVersionIsOfferedAndLaterAndSkipAreRemembered()
        {
            using (Server server = new Server(StandInFiles))
            {
                Gui.Run(delegate
                {
                    // Later stores a value that starts with the version and a semicolon, and after
                    // that the automatic check offers nothing. The menu check still offers it, and
                    // Skip stores the bare version. With the Later key deleted, Skip alone also
                    // keeps the automatic check quiet.
                    Assert.Contains("14.1.0.0", Offer(LaunchCheck, "buttonLaterRemind"));
                    Assert.StartsWith("14.1.0.0;", (string)Registry.CurrentUser.OpenSubKey(LaterKey).GetValue(""));
                    Assert.True(Gui.Window.Enabled);
                    Assert.Null(Offer(AutoCheck, null));

                    Assert.Contains("14.1.0.0", Offer(MenuCheck, "buttonSkipVersion"));
                    Assert.Equal("14.1.0.0", Registry.CurrentUser.OpenSubKey(SkipKey).GetValue(""));
                    Registry.CurrentUser.DeleteSubKey(LaterKey);
                    Assert.Null(Offer(AutoCheck, null));
                });
            }
        }

        [Fact]
        public void UpdateNowDownloadsTheInstallerShowingThePercent()
        {
            using (Server server = new Server(StandInFiles))
            {
                Gui.Run(delegate
                {
                    NewMainForm window = Gui.Window;
                    // Read with a null target, so this is a static field; each download is
                    // compared byte for byte with setup.bin and then deleted.
                    string installer = (string)Field(null, "upgradeInstallerFileName");
                    bool closing = false;
                    // With the installer started, the window closes for it: keep it open here.
                    FormClosingEventHandler keepOpen = (sender, e) => { closing = true; e.Cancel = true; };
                    window.FormClosing += keepOpen;
                    try
                    {
                        Assert.NotNull(Offer(MenuCheck, "buttonUpdate"));
                        Assert.True(Gui.PumpUntil(() => closing));
                        Assert.Equal(File.ReadAllBytes(Path.Combine(StandInFiles, "setup.bin")), File.ReadAllBytes(installer));
                        File.Delete(installer);

                        // DownloadScreen comes up through the UI thread while the download runs on
                        // its own; one as small as the stand-in's can end before the screen is
                        // there, so its percent is read on the second download.
                        closing = false;
                        Assert.NotNull(Offer(MenuCheck, "buttonUpdate"));
                        Assert.True(Gui.PumpUntil(() => closing));
                    }
                    finally
                    {
                        window.FormClosing -= keepOpen;
                        File.Delete(installer);
                    }
                    // Read after the second download; the screen is hidden by then but keeps the
                    // last percent it showed.
                    DownloadScreen screen = (DownloadScreen)Field(window, "downloadScreen");
                    Assert.False(screen.Visible);
                    Assert.Equal("100%", screen.Controls.Find("labelDownloadPercent", true).Single().Text);
                });
            }
        }

        [Theory]
        [InlineData("15.0.0.0", "14.9.9.9", true)]
        [InlineData("14.1.0.0", "14.0.9.9", true)]
        [InlineData("14.0.1.0", "14.0.0.9", true)]
        [InlineData("14.0.0.10", "14.0.0.9", true)]
        [InlineData("14.0.1.0", "14.1.0.0", false)]
        [InlineData("14.1", "14.0.0.0", false)]
        [InlineData("14.1.0.0", "", false)]
        public void VersionComparison(string remote, string current, bool higher)
        {
            Assert.Equal(higher, Call(Gui.Window, "hasHigherVersion", remote, current));
        }

        [Fact]
        public void VersionFileParsingAndWhatTheCheckSaysWithoutAnOffer()
        {
            string folder = Path.Combine(Path.GetTempPath(), "updatecheck-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                using (Server server = new Server(folder))
                {
                    Gui.Run(delegate
                    {
                        NewMainForm window = Gui.Window;
                        // The file has a blank line, a line with no '=' and an empty value. Only
                        // the three key=value lines come back, in order; each is split at its
                        // first '=', so the query string in the URL stays whole.
                        File.WriteAllText(Path.Combine(folder, "a.ver"), "VERSION=14.2.0.0\n\nno setting here\nINSTALLERURL=http://127.0.0.1:1/get?file=setup&lang=zh\nRELEASENOTEURL=\n");
                        var settings = (System.Collections.Generic.Dictionary<string, string>)Call(window, "getUpgradeInfo", server.Address + "a.ver");
                        Assert.Equal(new[] { "VERSION=14.2.0.0", "INSTALLERURL=http://127.0.0.1:1/get?file=setup&lang=zh", "RELEASENOTEURL=" },
                            settings.Select(setting => setting.Key + "=" + setting.Value).ToArray());

                        // Section form with spaces around '=' and a trailing space; the address
                        // must still come back exactly.
                        File.WriteAllText(server.ConfigIni, "[upgrade]\nupgradeServer = " + server.Address + " \n");
                        Assert.Equal(server.Address, Call(window, "getUpgradeServerURL"));

                        // A version file without an installer is no server; another language is no newer version.
                        Assert.Equal("升级失败: 无法连接到升级服务器！", Said(MenuCheck));
                        File.WriteAllText(Path.Combine(folder, "a.ver"), "VERSION=14.2.0.0\nTYPE=normal\nLANGUAGE=en-US\nINSTALLERURL=setup.bin\n");
                        Assert.Equal("最新版本: 当前已经是最新版本！", Said(MenuCheck));

                        // Without config.ini the check at start says nothing, the menu's says so.
                        File.WriteAllText(Path.Combine(folder, "a.ver"), "VERSION=14.2.0.0\nTYPE=normal\nLANGUAGE=zh-CN\nINSTALLERURL=setup.bin\n");
                        // With config.ini gone the address is unknown: the automatic check ends
                        // without any dialog, while the menu check reports an invalid address.
                        File.Delete(server.ConfigIni);
                        Assert.Null(Offer(AutoCheck, null));
                        Assert.Equal("服务器地址无效: 无法连接到升级服务器！", Said(MenuCheck));
                    });
                }
            }
            finally
            {
                // Runs after the using block has already killed the server process that was
                // serving this folder.
                Directory.Delete(folder, true);
            }
        }

        static string StandInFiles
        {
            // The folder of served files next to the server executable; it holds setup.bin, which
            // the download test compares with what the window saved.
            get { return Path.Combine(Server.Folder, "files"); }
        }

        /// <summary>
        /// Runs a check; when NewVersionInfo opens, clicks the button and returns the release
        /// note it showed; null when no offer came.
        /// </summary>
        static string Offer(Func<Func<bool>> check, string button)
        {
            string note = null;
            // While this block runs, any NewVersionInfo that opens has its note recorded and is
            // then closed or answered. A null button closes it without choosing.
            using (WindowMenuTests.WhenShown<NewVersionInfo>(dialog =>
            {
                note = dialog.Controls.Find("textBoxNewVerInfo", true).Single().Text;
                if (button == null)
                    dialog.Close();
                else
                    ((Button)dialog.Controls.Find(button, true).Single()).PerformClick();
            }))
            {
                // check() starts the check and returns its done test. The extra 500 ms of pumping
                // lets a dialog that is about to open still be caught, so a null note means no
                // offer was seen.
                Func<bool> done = check();
                Assert.True(Gui.PumpUntil(done));
                Gui.PumpUntil(() => note != null, 500);
            }
            return note;
        }

        /// <summary>
        /// Runs a check that ends in a message box, answers it and returns its caption and text.
        /// </summary>
        static string Said(Func<Func<bool>> check)
        {
            // Answer queues OK for the next message box; exactly one new entry must be recorded,
            // and that entry is returned.
            int before = Gui.Dialogs.Count;
            Gui.Answer(DialogResult.OK);
            Assert.True(Gui.PumpUntil(check()));
            Assert.Equal(before + 1, Gui.Dialogs.Count);
            return Gui.Dialogs[before];
        }

        /// <summary>
        /// The check thread that the window starts as it opens (it waits 1 s first).
        /// </summary>
        static Func<bool> LaunchCheck()
        {
            // autoUpgradeEntry runs on a thread of its own, as the window runs it; the check
            // counts as over once that thread has ended.
            Thread thread = new Thread(() => Call(Gui.Window, "autoUpgradeEntry"));
            thread.Start();
            return () => !thread.IsAlive;
        }

        /// <summary>
        /// The same check, without the wait.
        /// </summary>
        static Func<bool> AutoCheck()
        {
            // Calls upgrade with true, the automatic path, which shows nothing when there is no
            // newer version or no config.ini.
            Thread thread = new Thread(() => Call(Gui.Window, "upgrade", true));
            thread.Start();
            return () => !thread.IsAlive;
        }

        /// <summary>
        /// The click runs on the UI thread, so the done test is true at once and the callers rely
        /// on the dialog having appeared by the time PerformClick returns.
        /// </summary>
        static Func<bool> MenuCheck()
        {
            ((ToolStripMenuItem)Field(Gui.Window, "checkUpdateStripMenuItem")).PerformClick();
            return () => true;
        }

        static object Call(object target, string method, params object[] args)
        {
            // Only instance members are searched, public or not; Field also searches static
            // fields, which are read with a null target.
            return typeof(NewMainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        static object Field(object target, string name)
        {
            return typeof(NewMainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(target);
        }

        /// <summary>
        /// The update-server stand-in serving a folder on a free loopback port, with config.ini
        /// beside the program pointing at it. Dispose stops it and removes config.ini and the
        /// registry keys that the check's answers set.
        /// </summary>
        sealed class Server : IDisposable
        {
            /// <summary>
            /// Climbs from the test binary to the repository root, then into the server's build
            /// output for the same configuration. For example, Bin =
            /// root/tests/producergui.Tests/bin/Debug/net48 climbs five levels to root, and the
            /// parent's name, Debug, gives root/stubs/updateserver/bin/Debug/net48.
            /// </summary>
            public static readonly string Folder = Path.GetFullPath(Path.Combine(Bin, "../../../../../stubs/updateserver/bin", Path.GetFileName(Path.GetDirectoryName(Bin)), "net48"));
            readonly Process process;
            public readonly string Address;
            public readonly string ConfigIni;

            public Server(string folder)
            {
                // The window's own check runs 1 s after the window opens, so waiting 1.5 s first
                // lets it pass with no config.ini present.
                if (!launchCheckOver)
                {
                    // The window's own check, 1 s after it opened, must not see this config.ini.
                    Gui.Start();
                    Thread.Sleep(1500);
                    launchCheckOver = true;
                }
                RemoveKeys();
                // Port 0 makes the system pick a free port; the listener is stopped again so that
                // the server process can bind to that port.
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                int port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                ProcessStartInfo start = new ProcessStartInfo(Path.Combine(Folder, "updateserver.exe"), port + " \"" + folder + "\"");
                start.UseShellExecute = false;
                start.RedirectStandardOutput = true;
                ManualResetEvent listening = new ManualResetEvent(false);
                process = new Process();
                process.StartInfo = start;
                // The first line the server prints marks it as listening; the constructor waits at
                // most 10 s for that line.
                process.OutputDataReceived += (sender, e) => listening.Set();
                process.Start();
                process.BeginOutputReadLine();
                listening.WaitOne(10000);
                Address = "http://127.0.0.1:" + port + "/";
                ConfigIni = Path.Combine(Application.StartupPath, "config.ini");
                // Plain key=value form, unlike the section form that one test writes over it.
                File.WriteAllText(ConfigIni, "upgradeServer=" + Address + "\n");
            }

            /// <summary>
            /// Removes config.ini, kills the server and waits for it to exit, then clears the
            /// answer keys so the next test starts with no Skip or Later.
            /// </summary>
            public void Dispose()
            {
                File.Delete(ConfigIni);
                process.Kill();
                process.WaitForExit();
                process.Dispose();
                RemoveKeys();
            }

            static void RemoveKeys()
            {
                // Passing false means a missing key is no error. The parent key is deleted only
                // when it exists and is left with no subkeys and no values.
                Registry.CurrentUser.DeleteSubKey(SkipKey, false);
                Registry.CurrentUser.DeleteSubKey(LaterKey, false);
                using (RegistryKey product = Registry.CurrentUser.OpenSubKey(@"Software\RealProducer HD"))
                {
                    if (product == null || product.SubKeyCount > 0 || product.ValueCount > 0)
                        return;
                }
                Registry.CurrentUser.DeleteSubKey(@"Software\RealProducer HD");
            }
        }
    }
}
