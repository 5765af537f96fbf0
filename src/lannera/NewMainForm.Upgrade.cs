/*
 * Checks a remote server for a newer release, lets the user update, skip or postpone it, then
 * downloads and launches the installer; it also holds several small control handlers for this
 * form. A check starts from the menu (manual) or from autoUpgradeEntry (automatic). It reads a
 * server-list URL from config.ini, fetches that list, and takes key=value upgrade info from the
 * first server that returns every required key. Results reach the form through BeginInvoke on
 * newMainFormInstance: a forced release goes to forceUpgrade, an optional one to the version
 * dialog, and newVersionInfoDlgHandler acts on the button picked there. Skip and remind-later
 * choices are kept as default values of current-user registry keys, and only automatic checks read
 * them. The download runs on downloadThread, reports progress back through BeginInvoke and ends in
 * finishDownloadInstaller, which starts the installer and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Net;
using System.Threading;
using System.Xml.Serialization;
using AxHelixProducerLib;
using HelixProducerLib;
using System.Linq;
using System.Management;

using JobFile;
using lannera.Properties;
using ZenroBex.Mixpanel;

namespace lannera
{
    public partial class NewMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shows the highlighted chevron while the pointer is over the switcher: the down chevron
        /// when m_isAdvacnedOutputClosed is true, the up chevron otherwise.
        /// </summary>
        private void pictureBoxAdvancedOutputSwitcher_MouseEnter(object sender, EventArgs e)
        {
            if (this.m_isAdvacnedOutputClosed)
            {
                this.pictureBoxAdvancedOutputSwitcher.Image = Resources.downchevron_highlight;
            }
            else
            {
                this.pictureBoxAdvancedOutputSwitcher.Image = Resources.upchevron_highlight;
            }
        }

        /// <summary>
        /// Restores the normal chevron for the same closed/open state when the pointer leaves,
        /// undoing MouseEnter.
        /// </summary>
        private void pictureBoxAdvancedOutputSwitcher_MouseLeave(object sender, EventArgs e)
        {
            if (this.m_isAdvacnedOutputClosed)
            {
                this.pictureBoxAdvancedOutputSwitcher.Image = Resources.downchevron_normal;
            }
            else
            {
                this.pictureBoxAdvancedOutputSwitcher.Image = Resources.upchevron_normal;
            }
        }

        /// <summary>
        /// After a click the normal chevron for the current state is shown, so the hover highlight
        /// is gone until the pointer enters again.
        /// </summary>
        private void pictureBoxAdvancedOutputSwitcher_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.m_isAdvacnedOutputClosed)
            {
                this.pictureBoxAdvancedOutputSwitcher.Image = Resources.downchevron_normal;
            }
            else
            {
                this.pictureBoxAdvancedOutputSwitcher.Image = Resources.upchevron_normal;
            }
        }

        /// <summary>
        /// Rows of listViewOutput hold the outputs of all jobs laid out flat in job order, so a
        /// job's first row is the total output count of the jobs before it. Example: with jobs
        /// holding 2, 3 and 1 outputs, updating the second job writes rows 2, 3 and 4. If job is
        /// not in listJobs, no row is touched.
        /// </summary>
        public void updateStatusText(JobFile.Top job)
        {
            int base_index = 0;
            foreach (JobFile.Top one_job in JobFile.JobMan.jobMan.listJobs)
            {
                // Jobs are matched by their position in listJobs, so every job ahead of the target
                // only adds its output count to the offset.
                if (JobFile.JobMan.jobMan.listJobs.IndexOf(one_job) != JobFile.JobMan.jobMan.listJobs.IndexOf(job))
                {
                    base_index = base_index + one_job.OutputSection.Outputs.Count;
                }
                else //find the the job that status need to update
                {
                    foreach (JobFile.Output output in one_job.OutputSection.Outputs) //get output index
                    {
                        int index = base_index + one_job.OutputSection.Outputs.IndexOf(output);
                        // Column 1 is the status column, and every output of the job gets the same
                        // job-level status string.
                        listViewOutput.Items[index].SubItems[1].Text = one_job.GetStatusString(one_job.Status); //update status
                    }

                    // Later jobs cannot affect the target's rows, so the scan stops here.
                    break;
                }
            }
        }

        /// <summary>
        /// Turns the timeline, file-properties, apply-to-all and every input prefilter and subtitle
        /// panel on or off together.
        /// </summary>
        public void enableInputSettingsDetails(bool enable)
        {
            if (enable)
            {
                this.timelineUserControl.Enabled = true;                
                this.filePropertiesUserControl.Enabled = true;
                this.checkBoxInputApplyToAll.Enabled = true;

                this.panelInputAudioDelayPrefilter.Enabled = true;
                this.panelInputAudioGainPrefilter.Enabled = true;
                this.panelInputCroppingPrefilter.Enabled = true;
                this.panelInputDeinterlacePrefilter.Enabled = true;
                this.panelInputVideoLogoOverlayPrefilter.Enabled = true;
                this.panelInputVideoNoiseReduction.Enabled = true;
                this.panelInputVideoResizePrefilter.Enabled = true;
                this.panelInputBlackLevelPrefilter.Enabled = true;
                this.panelInputSubtitle1.Enabled = true;
            }
            else
            {
                this.timelineUserControl.Enabled = false;
                this.filePropertiesUserControl.Enabled = false;
                this.checkBoxInputApplyToAll.Enabled = false;

                this.panelInputAudioDelayPrefilter.Enabled = false;
                this.panelInputAudioGainPrefilter.Enabled = false;
                this.panelInputCroppingPrefilter.Enabled = false;
                this.panelInputDeinterlacePrefilter.Enabled = false;
                this.panelInputVideoLogoOverlayPrefilter.Enabled = false;
                this.panelInputVideoNoiseReduction.Enabled = false;
                this.panelInputVideoResizePrefilter.Enabled = false;
                this.panelInputBlackLevelPrefilter.Enabled = false;
                this.panelInputSubtitle1.Enabled= false;
            }
        }

        /// <summary>
        /// When enabling, selectedOutput must be set and hold at least one audience, because
        /// Audiences[0] is read.
        /// </summary>
        public void enableOutputSettingsDetails(bool enable)
        {
            if (enable)
            {
                this.checkBoxTwopass.Enabled = true;
                this.checkBoxOutputApplyToAll.Enabled = true;
                this.labelOutputPreset.Enabled = true;
                this.comboBoxOutputPreset.Enabled = true;
                this.buttonSaveOutputSettings.Enabled = true;
                this.groupBoxAudio.Enabled = true;
                this.groupBoxVideo.Enabled = true;
                // The advanced video group follows the first audience's video stream: it is usable
                // only when that stream is enabled, while the disabling branch turns it off
                // unconditionally.
                if (this.selectedOutput.Audiences[0].VideoStream.Enabled == true)
                {
                    this.groupBoxAdvancedVideoSettings.Enabled = true;

                }
                else
                {
                    this.groupBoxAdvancedVideoSettings.Enabled = false;
                }
                this.panelMetadata.Enabled = true;
            }
            else
            {
                this.checkBoxTwopass.Enabled = false;
                this.checkBoxOutputApplyToAll.Enabled = false;
                this.labelOutputPreset.Enabled = false;
                this.comboBoxOutputPreset.Enabled= false;
                this.buttonSaveOutputSettings.Enabled = false;
                this.groupBoxAudio.Enabled = false;
                this.groupBoxVideo.Enabled = false;
                this.groupBoxAdvancedVideoSettings.Enabled = false;
                this.panelMetadata.Enabled = false;
            }
        }

        /// <summary>
        /// Swaps the maximize button image so that its disabled state is shown by a separate
        /// picture.
        /// </summary>
        private void maxWindow_EnabledChanged(object sender, EventArgs e)
        {
            if (this.maxWindow.Enabled)
            {
                this.maxWindow.Image = global::lannera.Properties.Resources.maximum_normal;
            }
            else
            {
                this.maxWindow.Image = global::lannera.Properties.Resources.maxi_disbale;
            }
        }

        /// <summary>
        /// A manual check runs synchronously inside this click handler on the UI thread, so the
        /// message boxes in upgrade(false) are shown directly and not through BeginInvoke.
        /// </summary>
        private void checkUpdateStripMenuItem_Click(object sender, EventArgs e)
        {
            upgrade(false);
        }

        private void checkBoxTwopass_CheckedChanged(object sender, EventArgs e)
        {         

            if (this.checkBoxTwopass.Checked)
            {
                // The flag is written to the selected job only; applyToAllOutput runs after the
                // flag is set so that it sees the new value.
                JobMan.jobMan.selectedJob.EnableTwoPass = true;
            }
            else
            {
                JobMan.jobMan.selectedJob.EnableTwoPass = false;
            }
            applyToAllOutput();
        }

        private void checkBoxTargetQuality_CheckedChanged(object sender, EventArgs e)
        {
            // Controls are refreshed only when ApplyRateControlChange reports that the
            // rate-control change was accepted.
            if (ApplyRateControlChange())
            {
                //Update Controls
                UpdateControlOptionsBasedOnConstraints();
            }
        }

        /// <summary>
        /// Fetches a URL with a GET and returns its body decoded as UTF-8, or an empty string when
        /// the URL is null or empty or when the request fails.
        /// </summary>
        private string readRemoteFile(string fileURL)
        {
            string returnValue = string.Empty;
            if (fileURL == null || fileURL.Length == 0)
            {
                return returnValue;
            }

          
            HttpWebResponse response = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(fileURL);
                // HttpWebRequest.Timeout is in milliseconds, so httpRequestTimeout is a
                // millisecond value.
                request.Timeout = httpRequestTimeout;
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (Exception)
            {
                // GetResponse throws for unreachable hosts, timeouts and HTTP error statuses, and
                // every one of these ends as an empty result, the same as an empty body.
                response = null;

            }

            if (response == null)
            {
                return returnValue;
            }
       
            System.IO.Stream stream = response.GetResponseStream();
            if (stream != null)
            {
                StreamReader readStream = new StreamReader(stream, Encoding.UTF8);
                returnValue = readStream.ReadToEnd();
                readStream.Close();
                readStream.Dispose();
                stream.Close();
                stream.Dispose();
            }
            response.Close();
            return returnValue;
        }

        /// <summary>
        /// Runs a full upgrade check. With isAutoUpgrade false, every outcome that does not open a
        /// dialog ends in a message box; with true, failures and "no newer version" end silently.
        /// </summary>
        private void upgrade(bool isAutoUpgrade)
        {
            if (isAutoUpgrade)
            {
                // upgradeType is later sent with the tracking event in newVersionInfoDlgHandler.
                upgradeType = "Auto";
            }
            else
            {
                upgradeType = "Manual";
            }

            List<string> upgradeServerUrlList = null;
            string upgradeServerUrls = getUpgradeServerURL();
            // A manual check stops here when config.ini gives no URL; an automatic check falls
            // through, readRemoteFile returns "" for the empty URL, and the empty list below ends
            // it silently.
            if (upgradeServerUrls == null || upgradeServerUrls.Length == 0)
            {
                if (!isAutoUpgrade)
                {
                    System.Windows.Forms.MessageBox.Show("无法连接到升级服务器！", "服务器地址无效", System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }
            }
            upgradeServerUrlList = getUpgradeServerList(upgradeServerUrls);

            if (upgradeServerUrlList.Count == 0)
            {
                if (!isAutoUpgrade)
                {
                    System.Windows.Forms.MessageBox.Show("无法连接到升级服务器！", "升级失败", System.Windows.Forms.MessageBoxButtons.OK);
                }
                return;
            }

            bool hasValidServer = false;
            bool hasNewVersion = false;

            // Servers whose info lacks any of the four required keys are passed over; the first
            // server that has them all decides the result, because every path inside the if ends
            // in break.
            foreach (string upgradeInfoUrl in upgradeServerUrlList)
            {
                Dictionary<string, string> upgradeInfoDict = getUpgradeInfo(upgradeInfoUrl);

                if (upgradeInfoDict.ContainsKey(VERSION) && upgradeInfoDict.ContainsKey(TYPE) &&
                    upgradeInfoDict.ContainsKey(LANGUAGE) && upgradeInfoDict.ContainsKey(INSTALLERURL))
                {
                    hasValidServer = true;

                    string langType = "";
                    upgradeInfoDict.TryGetValue(LANGUAGE, out langType);
                    // A language mismatch ends the check without setting hasNewVersion, so a
                    // manual check then reports that the current version is the latest.
                    if (!langType.Equals(Program.SDKLanguageString))
                    {
                        break;
                    }

                    string remoteVersion = "";
                    upgradeInfoDict.TryGetValue(VERSION, out remoteVersion);
                    // Only a strictly higher remote version continues; an equal, lower or
                    // malformed one stops the check.
                    if (!hasHigherVersion(remoteVersion, Program.SDKVersionString))
                    {
                        break;
                    }
                    else
                    {
                        hasNewVersion = true;
                    }

                    string type = "";
                    upgradeInfoDict.TryGetValue(TYPE, out type);
                    // A forced release bypasses the skip and remind-later settings and goes to
                    // forceUpgrade whether the check is automatic or manual.
                    if (type.Equals("force"))
                    {
                        string installerURL = "";
                        upgradeInfoDict.TryGetValue(INSTALLERURL, out installerURL);
                        // BeginInvoke marshals the prompt onto the form's UI thread, which matters
                        // when upgrade runs on the autoUpgradeEntry thread.
                        newMainFormInstance.BeginInvoke(new MsgDelegate(forceUpgrade), new Object[] { installerURL });
                        break;
                    }

                    if (isAutoUpgrade)
                    {
                        //check for version to skip
                        string skipedVer = getRegistryValue(skipVerRegkey);
                        // Only automatic checks honour a skipped version or an unexpired
                        // remind-later for this exact version; a manual check always offers the
                        // update.
                        if (skipedVer.Equals(remoteVersion) || isLaterRemind(remoteVersion))
                        {
                            break;
                        }
                    }
                    string updateURL = "";
                    upgradeInfoDict.TryGetValue(INSTALLERURL, out updateURL);

                    string releaseNoteUrl = "";
                    // The release-note key is optional: TryGetValue sets releaseNoteUrl to null
                    // when it is missing, and readRemoteFile then returns an empty string, so the
                    // dialog shows no notes.
                    upgradeInfoDict.TryGetValue(RELEASENOTEURL, out releaseNoteUrl);
                    string infoArg = readRemoteFile(releaseNoteUrl);

                    newMainFormInstance.BeginInvoke(new showNewVersionInfoDlgDelegate(showNewVersionInfoDlg), new Object[] { remoteVersion, updateURL, infoArg });
                    break;
                }
            }

            // The two messages are distinct: no server returning all required keys means a
            // connection failure, while a valid server without a newer version means already up to
            // date.
            if (!isAutoUpgrade)
            {
                if (!hasValidServer)
                {
                    System.Windows.Forms.MessageBox.Show("无法连接到升级服务器！", "升级失败", System.Windows.Forms.MessageBoxButtons.OK);
                }
                else if (!hasNewVersion)
                {
                    System.Windows.Forms.MessageBox.Show("当前已经是最新版本！", "最新版本", System.Windows.Forms.MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// For a forced release, OK starts the download and Cancel stops any running encoding job
        /// and closes the form, so the user cannot keep using the old version.
        /// </summary>
        private void forceUpgrade(string installerURL)
        {
            DialogResult result =
                System.Windows.Forms.MessageBox.Show("检测到新版本的RealProducer HD, 必须升级到新版本后才能继续使用", "升级新版本",
                                                     MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK)
            {
                downloadInstallerEntry(installerURL);
            }
            else
            {
                if (isEncoding)
                {
                    this.OnStopJob();
                }
                this.Close();
            }
        }

        /// <summary>
        /// Creates the version dialog lazily and reuses it afterwards.
        /// </summary>
        private void createNewVersionInfoDlg()
        {
            if (newVersionInfoDlg == null)
            {
                newVersionInfoDlg = new NewVersionInfo();

            }
        }

        /// <summary>
        /// Reuses one dialog instance and refills it with InitStrs before each showing.
        /// </summary>
        private void showNewVersionInfoDlg(string newVersion, string installerURL, string infoArg)
        {
            if (newVersionInfoDlg == null)
            {
                newVersionInfoDlg = new NewVersionInfo();
            }

            newVersionInfoDlg.InitStrs(newVersion, installerURL, infoArg);
            // Shown modally with this form as owner; the user's choice comes back through
            // newVersionInfoDlgHandler, which hides the dialog.
            newVersionInfoDlg.ShowDialog(this);
        }

        /// <summary>
        /// Keeps one download screen and shows it modelessly so that progress updates can reach it
        /// while the download thread runs.
        /// </summary>
        private void showDownloadScreen()
        {
            if (downloadScreen == null)
            {
                downloadScreen = new DownloadScreen();

            }

            downloadScreen.Show();
        }


        private void downloadInstallerEntry(string installerURL)
        {
            // The screen is queued on the UI thread while the download starts on a new thread;
            // downloadScreen may still be null for the first chunks, and those progress updates
            // are then not sent.
            newMainFormInstance.BeginInvoke(new InvokeDelegate(showDownloadScreen));
            downloadThread = new Thread(new ParameterizedThreadStart(downloadInstaller));
            downloadThread.Start(installerURL);
        }

        /// <summary>
        /// The remind-later registry value has the form "version;time". It returns true only when
        /// the version matches remoteVersion and fewer than twoWeeksTimeInSeconds have passed since
        /// the stored time.
        /// </summary>
        private bool isLaterRemind(string remoteVersion)
        {
            string afterRemindStr = getRegistryValue(laterRemindRegkey);
            // A missing key reads as "", which splits into one element and so returns false, just
            // like "0".
            if (afterRemindStr != "0")
            {
                string[] splitStr = afterRemindStr.Split(new char[] { ';' });
                if (splitStr.Length == 2)
                {
                    if (remoteVersion.Equals(splitStr[0]))
                    {
                        // 2 weeks
                        DateTime startTime = DateTime.Parse(splitStr[1]);
                        // DateTime.Parse uses the current culture, the same one
                        // DateTime.Now.ToString used when the value was written, so the round trip
                        // depends on the culture not changing between runs.
                        DateTime endTime = System.DateTime.Now;
                        TimeSpan ts = endTime - startTime;
                        // Example: a value stored 3 days ago gives about 259200 seconds, which is
                        // below two weeks (1209600 seconds if the field holds that), so the
                        // reminder is still postponed.
                        if (ts.TotalSeconds < twoWeeksTimeInSeconds)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Reads the default (unnamed) value of a subkey under HKEY_CURRENT_USER and returns ""
        /// when the key or its value is missing.
        /// </summary>
        private string getRegistryValue(string keyStr)
        {
            string returnValue = "";
            RegistryKey masterKey = Registry.CurrentUser;
            RegistryKey subkey = masterKey.OpenSubKey(keyStr);
            if (subkey != null)
            {
                Object value = subkey.GetValue("");
                if (value != null)
                    returnValue = value.ToString();
            }
            return returnValue;
        }

        private bool setRegistryValue(string keyStr, string newValue)
        {
            RegistryKey masterKey = Registry.CurrentUser;
            // CreateSubKey opens the key if it exists and creates it otherwise, and the new string
            // replaces the default value.
            RegistryKey subkey = masterKey.CreateSubKey(keyStr);
            if (subkey != null)
            {
                subkey.SetValue("", newValue);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs on downloadThread. It streams the installer to upgradeInstallerFileName and reports
        /// success only when the byte count matches the server's Content-Length.
        /// </summary>
        private void downloadInstaller(Object installerURL)
        {
            bool downloadResult = false;

            // The target folder is created first because FileMode.Create creates the file but not
            // its missing parent directories.
            string downloadPath = Path.GetDirectoryName(upgradeInstallerFileName);
            if (!Directory.Exists(downloadPath))
            {
                Directory.CreateDirectory(downloadPath);
            }

            // Reads in 1 MiB chunks, and every chunk posts one progress update.
            const long ChunkSize = 1024 * 1024;
            byte[] buffer = new byte[ChunkSize];

            long read = 0;
            long totalBytes = 0;

            try
            {

                BinaryWriter binaryWriter = new BinaryWriter(new FileStream(upgradeInstallerFileName, FileMode.Create));

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create((string)installerURL);
                request.Timeout = httpRequestTimeout;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                // ContentLength is -1 when the server sends no length, and such a download can
                // never count as complete below.
                totalBytes = response.ContentLength;

                System.IO.Stream receiveStream = response.GetResponseStream();
                if (receiveStream != null)
                {
                    int bytesSize = 0;
                    // Each single Read may wait up to 30 seconds; a stall longer than that throws
                    // and lands in the catch.
                    receiveStream.ReadTimeout = 30 * 1000;
                    while ((bytesSize = receiveStream.Read(buffer, 0, Convert.ToInt32(ChunkSize))) > 0)
                    {
                        binaryWriter.Write(buffer, 0, bytesSize);
                        read += bytesSize;
                        if (downloadScreen != null)
                        {
                            // Example: 3 MiB read of a 10 MiB file gives 0.3, so "30%" is shown.
                            float downloadPercent = (float)read / (float)totalBytes;
                            int progress = (int)(downloadPercent * 100);
                            // Progress updates are queued to the UI thread because downloadScreen
                            // is a form owned by that thread.
                            newMainFormInstance.BeginInvoke(new MsgDelegate(downloadScreen.updateDownloadPercent), new object[] { progress + "%" });
                        }     
                    }
                    receiveStream.Close();
                    receiveStream.Dispose();
                }

                response.Close();
                binaryWriter.Close();
            }
            catch (Exception)
            {
                // Any failure resets the count so that the size check below reports failure, even
                // if part of the file was written.
                read = 0;
            }

            // Success requires a nonempty body whose length equals Content-Length exactly.
            if ((read > 0) && (totalBytes == read))
            {
                downloadResult = true;
            }

            // The result always returns to the UI thread, so the download screen is hidden on
            // success and failure alike.
            newMainFormInstance.BeginInvoke(new finishDownloadDelegate(finishDownloadInstaller), new Object[] { downloadResult });
        }

        /// <summary>
        /// Runs on the UI thread. On failure it only shows a message, and the form stays open.
        /// </summary>
        public void finishDownloadInstaller(bool downloadResult)
        {
            if (downloadScreen != null)
            {
                downloadScreen.Hide();
            }

            if (!downloadResult)
            {
                System.Windows.Forms.MessageBox.Show("未能下载完整的安装包,不能升级", "升级失败", System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }

            try
            {
                // The downloaded file is opened through the shell; a launch failure is only
                // written to the console, and the form still closes below.
                Process.Start(upgradeInstallerFileName);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            // A running encoding job is stopped before the form closes so that the installer can
            // replace the program.
            if (isEncoding)
            {
                this.OnStopJob();
            }

            // Close is queued rather than called so that it runs after this handler returns.
            newMainFormInstance.BeginInvoke(new InvokeDelegate(Close));
        }

        /// <summary>
        /// Acts on the button picked in the version dialog. Skip and remind-later are written to
        /// the registry that automatic checks read, and Update starts the download. Every choice is
        /// sent as an "Upgrade" tracking event.
        /// </summary>
        public void newVersionInfoDlgHandler(string buttonID, string newVersion, string installerURL)
        {
            if (newVersionInfoDlg != null)
            {
                newVersionInfoDlg.Hide();
                // A modal dialog ended by Hide leaves its owner disabled under Mono.
                Enabled = true;
            }

            // Stays "Unkonwn" when buttonID matches none of the four dialog buttons.
            string trackUpgrade = "Unkonwn";

            if (buttonID.Equals(NewVersionInfo.buttonSkipVersionID))
            {
                // Storing the version makes automatic checks ignore exactly this version; a higher
                // one is offered again.
                setRegistryValue(skipVerRegkey, newVersion);
                trackUpgrade = "SkipThisVersion";
            }
            else if (buttonID.Equals(NewVersionInfo.buttonLaterRemindID))
            {
                // Written as "version;time" with the current culture's date format, the form
                // isLaterRemind splits and parses.
                string postponeStr = newVersion + ";" + System.DateTime.Now.ToString();
                setRegistryValue(laterRemindRegkey, postponeStr);
                trackUpgrade = "RemindMeLater";
            }
            else if (buttonID.Equals(NewVersionInfo.buttonUpdateID))
            {
                downloadInstallerEntry(installerURL);
                trackUpgrade = "Download";
            }
            else if (buttonID.Equals(NewVersionInfo.buttonCancelID))
            {
                trackUpgrade = "Cancel";
            }

            // The event pairs the check type (Auto or Manual, set by the last upgrade call) with
            // the chosen option.
            Dictionary<String, String> dict = new Dictionary<String, String>();
            dict.Add("Type", upgradeType);
            dict.Add("Option",trackUpgrade);
            Mixpanel.getInstance().track("Upgrade", dict);
        }

        /// <summary>
        /// Downloads a plain-text list with one upgrade-info URL per line and returns them in file
        /// order; a failed download gives an empty list.
        /// </summary>
        private List<string> getUpgradeServerList(string upgradeServerUrls)
        {
            List<string> upgradeServerUrlList = new List<string>();
            string serverUrls = readRemoteFile(upgradeServerUrls);
            // Splitting on both CR and LF with empty entries removed accepts CRLF and LF line
            // endings alike.
            string[] serverUrlList = serverUrls.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string serverUrl in serverUrlList)
            {
                if (serverUrl.Length > 0)
                {
                    upgradeServerUrlList.Add(serverUrl);
                }
            }
            return upgradeServerUrlList;
        }

        /// <summary>
        /// Downloads upgrade info as key=value lines into a dictionary; lines without '=' are
        /// ignored, and a failed download gives an empty dictionary.
        /// </summary>
        private Dictionary<string, string> getUpgradeInfo(string upgradeInfoUrl)
        {
            Dictionary<string, string> upgradeInfoDict = new Dictionary<string, string>();
            string remoteUpgradeInfo = string.Empty;

            remoteUpgradeInfo = readRemoteFile( upgradeInfoUrl );

            string[] upgradeInfoList = remoteUpgradeInfo.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string upgradeInfoStr in upgradeInfoList)
            {
                // Only the first '=' separates, so a value such as a URL with a query string keeps
                // any later '=' signs.
                int pos = upgradeInfoStr.IndexOf("=");
                if (pos != -1)
                {
                    // Keys must be unique: Dictionary.Add throws on a repeated key.
                    upgradeInfoDict.Add(upgradeInfoStr.Substring(0, pos), upgradeInfoStr.Substring(pos + 1));
                }
            }
            return upgradeInfoDict;
        }

        /// <summary>
        /// Runs the automatic check off the UI thread: it waits a second, then polls every 100 ms
        /// until the form has a window handle or is disposed.
        /// </summary>
        private void autoUpgradeEntry()
        {
            System.Threading.Thread.Sleep(1000);
            // The check answers through BeginInvoke, which needs the window's handle.
            while (!IsHandleCreated && !IsDisposed)
            {
                System.Threading.Thread.Sleep(100);
            }
            upgrade(true);
        }

        private bool hasHigherVersion(string remoteVersion, string current_version)
        {
            try
            {
                // \d* also accepts empty parts such as "1..2.3"; Convert.ToInt32 then throws, and
                // the catch returns false.
                Regex regexVersionString = new Regex(@"^\d*\.\d*\.\d*\.\d*$");
                if (regexVersionString.IsMatch(remoteVersion))
                {
                    string[] new_version = new string[4];
                    string[] available_version = new string[4];
                    new_version = remoteVersion.Split(new Char[] { '.' });
                    available_version = current_version.Split(new Char[] { '.' });

                    if (Convert.ToInt32(new_version[0]) > Convert.ToInt32(available_version[0]))
                    {
                        return true;
                    }
                    else if (Convert.ToInt32(new_version[0]) == Convert.ToInt32(available_version[0])
                        && Convert.ToInt32(new_version[1]) > Convert.ToInt32(available_version[1]))
                    {
                        return true;
                    }
                    else if (Convert.ToInt32(new_version[0]) == Convert.ToInt32(available_version[0])
                        && Convert.ToInt32(new_version[1]) == Convert.ToInt32(available_version[1])
                        && Convert.ToInt32(new_version[2]) > Convert.ToInt32(available_version[2]))
                    {
                        return true;
                    }
                    else if (Convert.ToInt32(new_version[0]) == Convert.ToInt32(available_version[0])
                        && Convert.ToInt32(new_version[1]) == Convert.ToInt32(available_version[1])
                        && Convert.ToInt32(new_version[2]) == Convert.ToInt32(available_version[2])
                        && Convert.ToInt32(new_version[3]) > Convert.ToInt32(available_version[3]))
                    {
                        return true;
                    }

                    // Equal versions fall through every test and count as not newer.
                    return false;
                }

                return false;
            }
            catch (Exception)
            {
                // A current_version with fewer than four parts, or a part too large for Int32,
                // also ends here as false.
                return false;
            }
        }

        /// <summary>
        /// This method reads the upgrade server URL from config.ini.
        /// </summary>
        private string getUpgradeServerURL()
        {
            string line = string.Empty;
            string client_version = string.Empty;
            // Read config.ini
            string pathname = System.Windows.Forms.Application.StartupPath + "\\config.ini";
            try
            {
                // The file is read with the system's default ANSI encoding, not UTF-8.
                StreamReader sr = new StreamReader(pathname, System.Text.Encoding.Default);
                while ((line = sr.ReadLine()) != null)
                {
                    // The first line with this prefix wins, including keys that only begin with
                    // "upgradeServer".
                    if (line.StartsWith("upgradeServer"))
                    {
                        int pos = line.IndexOf("=");
                        if (pos == -1)
                        {
                            break;
                        }
                        // Everything after the first '=' is kept and trimmed, so the URL may
                        // itself contain '='.
                        client_version = line.Substring(pos + 1).Trim();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing or unreadable config.ini only logs to the console and yields an empty
                // string, which upgrade treats as no server.
                System.Console.WriteLine(ex.Message);
            }
            return client_version;
        }

        private void comboBoxVideoAvgBitrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Entry 0 turns the bitrate off: the value is forced to 0 and locked, and any other
            // entry unlocks it without changing the value.
            if (comboBoxVideoAvgBitrate.SelectedIndex == 0)
            {
                numericUpDownVideoAvgBitRate.Value = 0;
                numericUpDownVideoAvgBitRate.Enabled = false;
            }          
            else
            {
                numericUpDownVideoAvgBitRate.Enabled = true;
            }
        }

        private void comboBoxVideoMaxBitrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule as the average bitrate: entry 0 forces 0 and locks the field.
            if (comboBoxVideoMaxBitrate.SelectedIndex == 0)
            {
                numericUpDownMaxBitrate.Value = 0;
                numericUpDownMaxBitrate.Enabled = false;
            }
            else
            {
                numericUpDownMaxBitrate.Enabled = true;
            }
        }

        /// <summary>
        /// Disposes the designer-created components container before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
