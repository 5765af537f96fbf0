/*
 * Keeps the encoder form's input list, output list and toolbar in step with the job model in
 * JobMan.jobMan, whose selectedJob most methods here read or change. Adding files builds one new
 * job per file, gives it a default output, can copy the last valid prefilters and output settings
 * onto it, and then rebuilds the input list; the output list is rebuilt from the outputs of every
 * job. Timeline edits become start and end times on the selected job's file input. Before
 * encoding, zero video bitrates are filled from a probe of the input file by an external tool, and
 * the selected job is written to a temp XML file and passed to a separate producer process.
 * Encoder state changes decide which controls are enabled and refresh each output row's progress
 * or status text.
 */
using JobFile;
using lannera.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Linq;
using System.Management;

namespace lannera
{
    public partial class NewMainForm : Form
    {
        /// <summary>
        /// Turns frame positions from the timeline control into seconds on the selected job's file
        /// input by dividing by the input's video frame rate, so at 25 fps a start frame of 250
        /// becomes 10.0 s. It does nothing when the job has no file input, while DisableEvents is
        /// non-zero, or when the frame rate is not positive, which also keeps the division from
        /// producing infinite times.
        /// </summary>
        private void OnTimelineChanged(bool startChanged, int startFrame, bool endChanged, int endFrame, bool currentChanged, int currentFrame)
        {
            FileInput input = JobMan.jobMan.selectedJob.InputSection.GetFileInput();

            if (input == null)
            {
                return;
            }

            // The frame rate used for every conversion below comes from the encoder's current
            // input properties.
            EncoderControl.InputProperties props = EncoderControl.GetInputProperties();
            if (DisableEvents != 0)
            {
                return;
            }

            if (props.VideoFramerate <= 0)
            {
                return;
            }

            double timestart = (double)startFrame / props.VideoFramerate;
            double timeend = (double)endFrame / props.VideoFramerate;

            if (startChanged)
            {
                input.StartTime = timestart;

                // The start time is stored in every case but counts as enabled only when it lies
                // after 0 s, so moving the marker back to frame 0 turns the start trim off.
                if (input.StartTime > 0)
                {
                    input.StartTimeEnabled = true;
                }
                else
                {
                    input.StartTimeEnabled = false;
                }
            }
            if (endChanged)
            {
                input.EndTime = timeend;
                // The enabled flag is decided from the timeline control's own end and maximum
                // frames, not from the endFrame argument: an end marker on the last frame leaves
                // the end time stored but disabled.
                if (timelineUserControl.EndFrame < timelineUserControl.MaxFrame)
                {
                    input.EndTimeEnabled = true;
                }
                else
                {
                    input.EndTimeEnabled = false;
                }
            }
            // The counter is raised around the seek so that any timeline callback reaching this
            // handler while the preview moves returns early at the DisableEvents check instead of
            // writing the times again.
            DisableEvents++;
            if (currentChanged)
            {
                EncoderControl.SetCurrentInputTime((double)currentFrame / props.VideoFramerate);
            }
            DisableEvents--;
        }

        /// <summary>
        /// init custom UI
        /// </summary>
        public void InitUI()
        {

            // A WinForms timer, so DoKillSplashScreen runs on the UI thread on every tick until
            // the timer is stopped or disposed.
            KillSplashTimer = new System.Windows.Forms.Timer();

            // 1-second update, for the splash screen
            KillSplashTimer.Interval = 1000;

            KillSplashTimer.Tick += new EventHandler(DoKillSplashScreen);
            KillSplashTimer.Start();

            // init Metadata comboBox
            comboBoxMetadata.Items.AddRange(new object[] {
                             metadataTitle,
                             metadataAuthor,
                             metadataKeywords,
                             metadataCopyright
                             });
            // DropDownList limits the box to picking one of the four metadata fields; free text
            // cannot be typed.
            comboBoxMetadata.DropDownStyle = ComboBoxStyle.DropDownList;

            // Renamed output rows are checked in listViewOutput_AfterLabelEdit before the new name
            // reaches the model.
            listViewOutput.AfterLabelEdit += new LabelEditEventHandler(listViewOutput_AfterLabelEdit);

            // The arrays are copied into lists so entries can be removed from
            // m_defaultAudienceList below without changing defaultAudienceArray.
            m_defaultAudienceList = new List<string>(defaultAudienceArray);
            m_realMediaExtsList = new List<string>(realMediaExts);
            
            // Loads the audience templates for the RA_RV output type with "auto"; their names are
            // what the preset combo box offers.
            m_templateAudiences = TabOutputAudienceTemplates.LoadAudienceTemplates(Output.OutputTypeEnum.RA_RV, "auto");

            List<string> audienceNameList = new List<string>();
            foreach (Audience audience in m_templateAudiences)
            {
                string audienceName = audience.Name;

                // Names carrying the User_Defined_Audience marker are shown without it, so both
                // the combo entry and the comparison with the default list use the bare name.
                if (audienceName.Contains(User_Defined_Audience))
                {
                    audienceName = audienceName.Replace(User_Defined_Audience, "");
                }

                audienceNameList.Add(audienceName);
            }

            // ToList iterates a snapshot, so removing from m_defaultAudienceList inside the loop
            // does not break the enumeration. Defaults that match a template name are added first,
            // in default order; defaults with no template are dropped from the list. Example:
            // defaults [A, B] and templates [C, A] give the items A, then C.
            foreach (string defaultAudience in m_defaultAudienceList.ToList()) {
                if (!audienceNameList.Contains (defaultAudience)) {
                    m_defaultAudienceList.Remove (defaultAudience);
                } else {
                    comboBoxOutputPreset.Items.Add (defaultAudience);
                }
            }

            // Every template name not already kept as a default is then appended in template
            // order, so a default is never added by both loops.
            foreach (string audience in audienceNameList) {
                if (!m_defaultAudienceList.Contains (audience)) {
                    comboBoxOutputPreset.Items.Add (audience);
                }
            }

            updateVideoControlOptionsBasedOnConstraints ();

            // The shared EncoderControl instance is placed at the panel's top-left, sized to it
            // and parented to it, so the preview is drawn inside panelPreviewPicture.
            EncoderControl.Instance.Location = new System.Drawing.Point(0, 0);
            EncoderControl.Instance.Size = this.panelPreviewPicture.Size;
            this.panelPreviewPicture.Controls.Add(EncoderControl.Instance);
            EncoderControl.Instance.Parent = this.panelPreviewPicture;
            EncoderControl.SetPreviewInputState();
            // All nine prefilter panels start folded but editable.
            panelInputAudioGainPrefilter.Fold();
            panelInputAudioDelayPrefilter.Fold();
            panelInputCroppingPrefilter.Fold();
            panelInputDeinterlacePrefilter.Fold();
            panelInputVideoNoiseReduction.Fold();
            panelInputVideoResizePrefilter.Fold();
            panelInputBlackLevelPrefilter.Fold();
            panelInputVideoLogoOverlayPrefilter.Fold();
            panelInputSubtitle1.Fold();

            panelInputAudioGainPrefilter.SetEditEnabled(true);
            panelInputAudioDelayPrefilter.SetEditEnabled(true);
            panelInputCroppingPrefilter.SetEditEnabled(true);
            panelInputDeinterlacePrefilter.SetEditEnabled(true);
            panelInputVideoNoiseReduction.SetEditEnabled(true);
            panelInputVideoResizePrefilter.SetEditEnabled(true);
            panelInputBlackLevelPrefilter.SetEditEnabled(true);
            panelInputVideoLogoOverlayPrefilter.SetEditEnabled(true);
            panelInputSubtitle1.SetEditEnabled(true);
            listViewOutput.ForeColor = blackColor;

        }

        private void listViewOutput_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Label is null when editing ends without a new text, and then nothing is checked or
            // changed.
            if (e.Label != null)
            {
                //verification extension
                string newName = e.Label;
                // Path.GetExtension keeps the leading dot, and List.Contains compares exactly and
                // case-sensitively, so the extension must match an entry of m_realMediaExtsList in
                // that same form. On a mismatch a message lists the accepted extensions and
                // CancelEdit puts the old label back.
                string newExt = Path.GetExtension(newName);

                if (!m_realMediaExtsList.Contains(newExt))
                {
                    MessageBox.Show("输出文件的扩展名不支持，请使用rm、rmvb、rv、ra或rmhd作为扩展名。",
                        "不支持的扩展名",
                        MessageBoxButtons.OK);
                    e.CancelEdit = true; //cancel label edit
                    return;
                }

                //verification job status
                ListViewItem item = listViewOutput.Items[e.Item];
                // Each output row's Tag holds the job and output pair built in JobFilesToOutput.
                JobAndOutPut jobAndOutput = (JobAndOutPut)item.Tag;

                // Only a real rename changes the model: the selected job goes back to UNDO and the
                // new name is written to the output's file destination. An unchanged name leaves
                // the status as it was.
                if (jobAndOutput.output.FileDestination.FileName != newName)
                {
                    Top job = JobFile.JobMan.jobMan.selectedJob;
                    job.Status = JobFile.Top.JobStatus.UNDO;
                    jobAndOutput.output.FileDestination.FileName = newName;
                }
            }
        }

        /// <summary>
        /// Static, so it can be called without a form reference; it does nothing until
        /// textboxMessage exists. The selected job's errorList messages are appended with nothing
        /// added between them, and only when that job has an input file name; otherwise the box is
        /// just emptied.
        /// </summary>
        public static void DisplayError()
        {
            if (textboxMessage != null)
            {
                textboxMessage.Text = "";

                if (JobMan.jobMan.selectedJob.InputSection.GetFileInput().Filename.Length != 0)
                {
                    foreach (string message in JobMan.jobMan.selectedJob.errorList)
                    {
                        textboxMessage.Text += message;
                    }
                }
            }
        }

        public void UpdateInputFileCount()
        {
            // The input count is the number of jobs in listJobs; the output label is refreshed too
            // so both headers change together.
            int inputCount = JobMan.jobMan.listJobs.Count;

            labelInputSource.Text = "输入文件（共 " + inputCount + " 个）";

            UpdateOutputFileCount();
        }

        public void UpdateOutputFileCount()
        {
            // The output count sums outputs over all jobs, not only the selected one: two jobs
            // with 2 and 3 outputs show 5.
            int outputCount = 0;
            foreach (Top job in JobMan.jobMan.listJobs)
            {
                outputCount += job.OutputSection.Outputs.Count;
            }

            labelOutputSource.Text = "输出文件（共 " + outputCount + " 个）";
        }

        private void Validation_ValidationCanEncodeStateEvent(bool canEncode)
        {
            // The encoder state is fetched again and CheckEncodingControlsState decides the
            // controls from it.
            CheckEncodingControlsState(EncoderControl.GetEncoderState());
        }

        /// <summary>
        /// Updates the toolbar and the enabled state of the input and output panels for an encoder
        /// state. isEncoding forces the state to RUNNING. Work past the maximize button is done
        /// only on a change of state: when the state equals EncoderControl.PreviousState the method
        /// returns at once, so repeated calls with the same state leave the UI untouched.
        /// </summary>
        private void CheckEncodingControlsState(EncoderControl.JobState encoderState)
        {
            bool disabled = false;
            // The maximize control is enabled only when the primary screen is at least minWidth
            // pixels wide.
            int windowWidth = Screen.PrimaryScreen.Bounds.Width;
            if (windowWidth < minWidth)
            {
                maxWindow.Enabled = false;
            }
            else
            {
                maxWindow.Enabled = true;
            }

            if (this.isEncoding)
            {
                encoderState = EncoderControl.JobState.JOB_STATE_RUNNING;
            }

            if (encoderState == EncoderControl.PreviousState)
            {
                return;
            }

            // Stored before the UI is changed, so a later call with the same state is skipped even
            // if this one returns early below.
            EncoderControl.PreviousState = encoderState;


            // The toolbar buttons change only when the selected job has an input file name; the
            // enabling further down runs in either case unless the state is RUNNING.
            if (JobMan.jobMan.selectedJob.InputSection.GetFileInput().Filename.Length != 0)
            {
                switch (encoderState)
                {
                    case EncoderControl.JobState.JOB_STATE_RUNNING:
                    {
                        // In RUNNING the Start button is hidden and Stop shown, the add-input
                        // button takes its disabled look, and the panels are then locked by
                        // SetUIRunningStatus.
                        disabled                                = true;
                        toolStripButtonInput.Image              = lannera.Properties.Resources.Add_button_disable;
                        toolStripButtonStart.Image              = lannera.Properties.Resources.Start_enable;
                        toolStripButtonStop.Visible             = true;
                        toolStripButtonStart.Visible            = false;
                        toolStripButtonInput.ForeColor          = this.disableColor;
                        enableInputSettingsDetails(false);
                        labelDisablePreview.ForeColor           = SystemColors.ControlDark;
                        enableOutputSettingsDetails(false);
                        writeLog("Encoder enter running state");

                    }
                    break;

                    case EncoderControl.JobState.JOB_STATE_READY:
                    {
                        toolStripButtonInput.Image              = lannera.Properties.Resources.Add_button_normal;
                        toolStripButtonInput.ForeColor          = this.enableColor;
                        toolStripButtonStop.Visible             = false;
                        toolStripButtonStart.Visible            = true;

                        // In READY the Start button looks usable only when the input list has at
                        // least one item.
                        if (this.listViewInput.Items.Count > 0)
                        {
                            toolStripButtonStart.ForeColor      = this.enableColor;
                            toolStripButtonStart.Image          = lannera.Properties.Resources.Start_enable;
                        } else
                        {
                            toolStripButtonStart.ForeColor      = this.disableColor;
                            toolStripButtonStart.Image          = lannera.Properties.Resources.Start_disabled;
                        }

                        writeLog("Encoder enter ready state");
                        
                    }
                    break;

                    case EncoderControl.JobState.JOB_STATE_INIT:
                    {
                        // INIT shows Start in its disabled look and keeps Stop hidden.
                        toolStripButtonStart.Image              = lannera.Properties.Resources.Start_disabled;
                        toolStripButtonInput.Image              = lannera.Properties.Resources.Add_button_normal;
                        toolStripButtonStop.Image               = lannera.Properties.Resources.Stop_enable;
                        toolStripButtonStart.Visible            = true;
                        toolStripButtonStop.Visible             = false;
                        toolStripButtonStart.ForeColor          = this.disableColor;
                        toolStripButtonInput.ForeColor          = this.enableColor;
                    }
                    break;
                }
            }

            // RUNNING ends here with the whole UI locked; every other state falls through and
            // unlocks it.
            if (disabled)
            {
                SetUIRunningStatus();
                return;
            }

            // update UI

            panelInputTop.Enabled               = true;
            panelOutputTop.Enabled              = true;
            listViewInput.disableInput          = false;
            listViewOutput.disableInput         = false;
            
            labelDisablePreview.ForeColor       = SystemColors.HighlightText;

            // Output details are editable only while an output row is selected, and input details
            // only while the selected job has an input file name.
            if (this.selectedOutput == null)
            {
                enableOutputSettingsDetails(false);
            }
            else
            {
                enableOutputSettingsDetails(true);
            }

            if (JobMan.jobMan.selectedJob.InputSection.GetFileInput().Filename.Length == 0)
            {
                enableInputSettingsDetails(false);
            }
            else
            {
                enableInputSettingsDetails(true);
            }
        }

        /// <summary>
        /// The reverse of the unlocking part of CheckEncodingControlsState: both top panels, both
        /// list views and both detail areas are disabled while encoding.
        /// </summary>
        public void SetUIRunningStatus()
        {
            panelInputTop.Enabled               = false;
            panelOutputTop.Enabled              = false;
            listViewInput.disableInput          = true;
            listViewOutput.disableInput         = true;
            labelDisablePreview.ForeColor       = SystemColors.ControlDark;

            enableInputSettingsDetails(false);
            enableOutputSettingsDetails(false);
        }

        /// <summary>
        /// Formats a count of seconds as MM:SS, or HH:MM:SS above one hour. Example: 3725 gives
        /// "01:02:05" and 75 gives "01:15". The hour part is added only when seconds is greater
        /// than 3600, so exactly 3600 gives "60:00".
        /// </summary>
        private string SecondsToPretty(int seconds)
        {
            string output = "";

            if (seconds > 3600)
            {
                // The d02 format pads to at least two digits; hours or minutes above 99 are
                // printed in full.
                output += String.Format("{0:d02}:", seconds / 3600);
                seconds = seconds % 3600;
            }

            output += String.Format("{0:d02}:", seconds / 60);
            seconds = seconds % 60;

            output += String.Format("{0:d02}", seconds);

            return output;
        }

        /// <summary>
        /// Takes the new state only from isEncoding, RUNNING while encoding and READY otherwise,
        /// refreshes the controls and stores the state. While running it writes the clamped percent
        /// into the progress column of the output being encoded; otherwise, with an input row
        /// selected, it refreshes the status text of the selected job's output rows.
        /// </summary>
        public void OnEncoderStateChange()
        {
            EncoderControl.JobState newState = EncoderControl.JobState.JOB_STATE_READY;
            if (this.isEncoding)
            {
                newState = EncoderControl.JobState.JOB_STATE_RUNNING;
            }

            CheckEncodingControlsState(newState);
            if (newState != this.EncoderState)
            {
                this.EncoderState = newState;
            }

            if (newState == EncoderControl.JobState.JOB_STATE_RUNNING)
            {
                long numberOfPasses = EncoderControl.NumberOfPasses;
                long currentPass = EncoderControl.CurrentPass;

                // m_percent is clamped to 0..100 before display, so 130 shows as 100 and -5 as 0.
                int percent = m_percent;
                if (percent > 100) {
                    percent = 100;
                }

                if (percent < 0) {
                    percent = 0;
                }

                // m_encodingOutputIndex counts from 1 among the selected job's rows only: if that
                // job's outputs are rows 3 and 4 of the list, an index of 2 updates row 4. Rows of
                // other jobs are passed over without counting.
                int itemIndex = 0;
                foreach (ListViewItem outputItem in listViewOutput.Items) {
                    JobAndOutPut jobAndOutput = (JobAndOutPut)outputItem.Tag;
                    if (JobMan.jobMan.listJobs.IndexOf(jobAndOutput.job) == JobMan.jobMan.listJobs.IndexOf(JobMan.jobMan.selectedJob)) {
                        itemIndex = itemIndex + 1;
                        if (itemIndex == m_encodingOutputIndex) {
                            // SubItems[1] is the status column added in JobFilesToOutput; while
                            // encoding it holds the percent number instead of a status string.
                            outputItem.SubItems[1].Text = percent.ToString();
                        }
                    }
                }
            } else if (!this.isEncoding && listViewInput.SelectedItems.Count > 0)
            {
                foreach (ListViewItem listViewItem in listViewOutput.Items) {
                    JobAndOutPut tag = (JobAndOutPut)listViewItem.Tag;
                    // The text is written only when it differs from the job's current status
                    // string.
                    if (JobMan.jobMan.listJobs.IndexOf(tag.job) == JobMan.jobMan.listJobs.IndexOf(JobMan.jobMan.selectedJob) && listViewItem.SubItems[1].Text != tag.job.GetStatusString(tag.job.Status)) {
                        listViewItem.SubItems[1].Text = tag.job.GetStatusString(tag.job.Status);
                    }
                }
            }
        }

        private void EncoderControl_EncoderChangeEvent()
        {
            // The new state is taken from isEncoding, not from the event.
            OnEncoderStateChange();
        }

        private void pictureBoxAddInputFile_Click(object sender, EventArgs e)
        {
            // Clicks are ignored while the encoder reports RUNNING.
            EncoderControl.JobState encoderState = EncoderControl.GetEncoderState();
            if (encoderState == EncoderControl.JobState.JOB_STATE_RUNNING)
            {
                return;
            }

            addInputFiles();
        }

        private void addInputFiles()
        {
            // The dialog is built once and kept in m_openFileDialog, so its filter,
            // RestoreDirectory and Multiselect are set only on first use, while FileName is reset
            // on every call to the last file added.
            if (m_openFileDialog == null)
            {
                m_openFileDialog = new OpenFileDialog();
                m_openFileDialog.RestoreDirectory = true;
                m_openFileDialog.Filter =
                    "All Media Files|*.aif;*.aifc;*.aiff;*.avi;*.dv;*.mpg;*.mpeg;*.m1v;*.mp2;*.mp3;*.m4a;*.mpa;*.mpv2;*.m3u;*.and;*.mov;*.qt;*.au;*.wav;*.wma;*.wmv;*.3gp;*.asf;*.mp4;*.snd;*.vob;*.divx;*.ivf;*.rle;*.vwp;*.flv;*.f4v;*.ogg;*.mkv;*.mka;*.3gp" +
                    "|AIFF Files (*.aif, *.aifc, *.aiff)|*.aif;*.aifc;*.aiff" +
                    "|AVI Files (*.avi)|*.avi" +
                    "|Digital Video Files (*.dv)|*.dv" +
                    "|MPEG Files (*.mpg, *.mpeg, *.m1v, *.mp2, *.mp3, *.m4a; *.mpa, *.mpe, *.mpv2, *.m3u)|*.mpg;*.mpeg;*.m1v;*.mp2;*.mp3;*.m4a;*.mpa;*.mpe;*.mpv2;*.m3u" +
                    "|QuickTime Files (*.mov, *.qt)|*.mov;*.qt" +
                    "|Sun Audio Files (*.au)|*.au" +
                    "|WAV Files (*.wav)|*.wav" +
                    "|Windows Media Files (*.wma, *.wmv)|*.wma;*.wmv" +
                    "|Flash Media Files (*.flv, *.f4v)|*.flv;*.f4v" +
                    "|Vorbis Files (*.ogg)|*.ogg" +
                    "|Matroska Files (*.mkv, *.mka)|*.mkv;*.mka" +
                    "|3GP Files (*.3gp)|*.3gp" +
                    "|All Files (*.*)|*.*";
                m_openFileDialog.FilterIndex = 0;
                m_openFileDialog.Multiselect = true;
            }

            m_openFileDialog.FileName = m_fileName;
            if (m_openFileDialog.ShowDialog() == DialogResult.OK) {

                // isInBatchAdd is true for every file but the last: it is cleared just before the
                // final addAFile call and cleared again after the loop. With three files, the
                // first two are added with it true and the third with it false.
                isInBatchAdd = true;

                for (int fileIndex = 0; fileIndex < m_openFileDialog.FileNames.Count(); fileIndex++) {

                    if (fileIndex == m_openFileDialog.FileNames.Count() - 1)
                        isInBatchAdd = false;

                    addAFile (m_openFileDialog.FileNames[fileIndex]);
                }
                isInBatchAdd = false;
            }

            // Focus returns to the input list whether or not files were chosen.
            listViewInput.Focus();
        }

        private void addAFile(String filename)
        {
            addAJob (filename);

            // m_fileName remembers the last file added so the next dialog opens on it; the Start
            // button then takes its enabled look, since at least one input now exists.
            m_fileName = filename;

            toolStripButtonStart.ForeColor  = this.enableColor;
            toolStripButtonStart.Image      = lannera.Properties.Resources.Start_enable;
        }

        /// <summary>
        /// Each file becomes its own job. The order matters: the job is added and made selectedJob
        /// before its file name is set, and the name is set before
        /// ResetInputOutputAndPrefilterSettingsToDefaults, which works on selectedJob and adds a
        /// default output only to a job with no outputs and a file name. Clearing the outputs first
        /// makes that branch run, and Outputs[0] below relies on that output.
        /// </summary>
        private void addAJob(string inputFileName)
        {
            Top job = new Top();

            job.OutputSection.Outputs.Clear ();
            JobMan.jobMan.listJobs.Add(job); //add it to the joblist
            JobMan.jobMan.selectedJob = job; //and then set it to be selected.
            job.Status = JobFile.Top.JobStatus.UNDO;

            FileInput input = job.InputSection.GetFileInput();

            input.Filename = inputFileName;

            // reset to default
            newMainFormInstance.ResetInputOutputAndPrefilterSettingsToDefaults(false);

            if (m_isApplyToAllOutput)
            {
                // With apply-to-all for outputs set, the new job's first output takes the audience
                // and extension of lastValidOutput plus the current metadata.
                applyCurrentOutputSettings (job.OutputSection.Outputs [0]);
            }

            if (m_isApplyToAllInput)
            {
                // With apply-to-all for inputs set, the prefilters of lastValidInputSection are
                // copied onto the new job's input.
                applyCurrentInputPrefilters (job.InputSection);
            }

            // Rebuilds the input list so the new job appears as the selected row.
            JobFilesToInput ();
        }

        /// <summary>
        /// Copies the current output settings onto another output when lastValidOutput exists: its
        /// first audience is replaced by a clone of lastValidOutput's first audience, and the file
        /// name keeps its base but takes lastValidOutput's extension, so "clip.rm" becomes
        /// "clip.rmvb" when the last output ends in ".rmvb".
        /// </summary>
        public void applyCurrentOutputSettings(Output output)
        {
            if (lastValidOutput != null)
            {
                output.Audiences.RemoveAt(0);
                output.Audiences.Add(lastValidOutput.Audiences[0].Clone());

                if (Path.GetExtension(output.FileDestination.FileName) != Path.GetExtension(lastValidOutput.FileDestination.FileName))
                {
                    string newfilename = Path.ChangeExtension(output.FileDestination.FileName, Path.GetExtension(lastValidOutput.FileDestination.FileName));
                    output.FileDestination.FileName = newfilename;
                }
            }

            // Metadata is replaced, not merged: ClipInfo is cleared, then each MetadataItem row
            // adds an entry keyed by ClipInfo.CN2EN of its label text, with its text box content
            // as value and "eng" as language.
            if (MetadataList != null)
            {
                output.ClipInfo.Clear ();

                foreach (MetadataItem mdata in this.MetadataList)
                {
                    output.ClipInfo.SetEntry(ClipInfo.CN2EN(mdata.labelMatadataName.Text), mdata.textBoxMetadataContent.Text, "eng");
                }
            }
        }

        /// <summary>
        /// Copies every prefilter setting, field by field, from lastValidInputSection, which must
        /// not be null. Of the file input only the subtitle enabled flag is copied, so the target
        /// keeps its own file name and start and end times.
        /// </summary>
        public void applyCurrentInputPrefilters(InputSection inputSection)
        {
            inputSection.InputCroppingPrefilter.Enabled = lastValidInputSection.InputCroppingPrefilter.Enabled;
            inputSection.InputCroppingPrefilter.Top = lastValidInputSection.InputCroppingPrefilter.Top;
            inputSection.InputCroppingPrefilter.Bottom = lastValidInputSection.InputCroppingPrefilter.Bottom;
            inputSection.InputCroppingPrefilter.Left = lastValidInputSection.InputCroppingPrefilter.Left;
            inputSection.InputCroppingPrefilter.Right = lastValidInputSection.InputCroppingPrefilter.Right;

            inputSection.DeinterlacePrefilter.Enabled = lastValidInputSection.DeinterlacePrefilter.Enabled;
            inputSection.DeinterlacePrefilter.Manual = lastValidInputSection.DeinterlacePrefilter.Manual;
            inputSection.DeinterlacePrefilter.Deinterlace = lastValidInputSection.DeinterlacePrefilter.Deinterlace;
            inputSection.DeinterlacePrefilter.InverseTelecine = lastValidInputSection.DeinterlacePrefilter.InverseTelecine;

            inputSection.VideoNoiseReductionPrefilter.Enabled = lastValidInputSection.VideoNoiseReductionPrefilter.Enabled;
            inputSection.VideoNoiseReductionPrefilter.Level = lastValidInputSection.VideoNoiseReductionPrefilter.Level;

            inputSection.VideoResizePrefilter.Enabled = lastValidInputSection.VideoResizePrefilter.Enabled;
            inputSection.VideoResizePrefilter.Width = lastValidInputSection.VideoResizePrefilter.Width;
            inputSection.VideoResizePrefilter.Height = lastValidInputSection.VideoResizePrefilter.Height;

            inputSection.BlackLevelPrefilter.Enabled = lastValidInputSection.BlackLevelPrefilter.Enabled;

            inputSection.AudioGainPrefilter.Enabled = lastValidInputSection.AudioGainPrefilter.Enabled;
            inputSection.AudioGainPrefilter.Muted = lastValidInputSection.AudioGainPrefilter.Muted;
            inputSection.AudioGainPrefilter.Gain = lastValidInputSection.AudioGainPrefilter.Gain;

            inputSection.AudioDelayCompPrefilter.Enabled = lastValidInputSection.AudioDelayCompPrefilter.Enabled;
            inputSection.AudioDelayCompPrefilter.Delay = lastValidInputSection.AudioDelayCompPrefilter.Delay;
            inputSection.AudioDelayCompPrefilter.Advance = lastValidInputSection.AudioDelayCompPrefilter.Advance;
            inputSection.VideoLogoOverlayPrefilter.Enabled = lastValidInputSection.VideoLogoOverlayPrefilter.Enabled;
            inputSection.VideoLogoOverlayPrefilter.Filename = lastValidInputSection.VideoLogoOverlayPrefilter.Filename;
            inputSection.VideoLogoOverlayPrefilter.X = lastValidInputSection.VideoLogoOverlayPrefilter.X;
            inputSection.VideoLogoOverlayPrefilter.Y = lastValidInputSection.VideoLogoOverlayPrefilter.Y;
            inputSection.VideoLogoOverlayPrefilter.Visibility = lastValidInputSection.VideoLogoOverlayPrefilter.Visibility;
            inputSection.VideoLogoOverlayPrefilter.Scale = lastValidInputSection.VideoLogoOverlayPrefilter.Scale;
            FileInput lastFileInput = lastValidInputSection.GetFileInput();

            FileInput currentFileInput = inputSection.GetFileInput();
            currentFileInput.SubtitleEnabled = lastFileInput.SubtitleEnabled;
        }

        /// <summary>
        /// Rebuilds the input list, one row per job tagged with its Top object, and selects the row
        /// at selectedJob's position in listJobs, also storing it in currentListViewInputItem.
        /// selectedJob must be in listJobs, since the last line reads SelectedItems[0].
        /// </summary>
        public void JobFilesToInput()
        {
            // Sync with Model
            listViewInput.Items.Clear();

            int jobListIndex = JobMan.jobMan.listJobs.IndexOf(JobMan.jobMan.selectedJob);

            int i = 0;

            foreach (Top job in JobMan.jobMan.listJobs)
            {
                ListViewItem item = new ListViewItem(job.InputSection.GetFileInput().Filename);
                item.Tag = job;

                if (i == jobListIndex)
                {
                    item.Selected = true;
                    currentListViewInputItem = item;
                }

                i++;

                listViewInput.Items.Add(item);
            }

            UpdateInputFileCount();
            listViewInput.Focus();

            listViewInput.SelectedItems[0].Focused = true;
        }
        
        /// <summary>
        /// Gives the selected job a default RA_RV output with "auto" when it has no outputs and has
        /// an input file name. If cropping is enabled, all four crop margins are reset to 32; a
        /// disabled crop keeps its values.
        /// </summary>
        public void ResetInputOutputAndPrefilterSettingsToDefaults(bool resolutionChangedOnly)
        {
            FileInput input = JobMan.jobMan.selectedJob.InputSection.GetFileInput();

            if (JobMan.jobMan.selectedJob.OutputSection.Outputs.Count == 0 && input.Filename != "")
            {
                //To default when count of outputs is 0
                JobMan.jobMan.selectedJob.OutputSection.AddNewOutputWithDefaults(JobMan.jobMan.selectedJob, Output.OutputTypeEnum.RA_RV, "auto");
            }

            InputCroppingPrefilter cropping = JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter;
            if (cropping.Enabled == true) {
                cropping.Left = 32;
                cropping.Top = 32;
                cropping.Right = 32;
                cropping.Bottom = 32;
            }
        }

        /// <summary>
        /// Rebuilds the output list from the outputs of every job, each row showing the file name
        /// and the job's status and tagged with a JobAndOutPut pair. selectedOutput is cleared
        /// first and set to the output whose selectedValue equals outputSectionSelectedValue, so it
        /// stays null when none match. The selection handler is then called directly with null
        /// arguments, so it must not use sender or e.
        /// </summary>
        public void JobFilesToOutput()
        {
            // Sync with Model
            listViewOutput.Items.Clear();

            selectedOutput = null;
            foreach (Top job in JobMan.jobMan.listJobs)
            {
                foreach (Output output in job.OutputSection.Outputs)
                {
                    string name = output.FileDestination.FileName;
                    ListViewItem item = new ListViewItem(name);
                    item.SubItems.Add(job.GetStatusString (job.Status));
                    item.Tag = new JobAndOutPut (job, output);

                    // If several outputs match, each row is selected and the last match is the one
                    // kept in currentListViewOutputItem and selectedOutput.
                    if (output.selectedValue == outputSectionSelectedValue)
                    {
                        item.Selected = true;
                        currentListViewOutputItem = item;
                        selectedOutput = output;
                    }

                    listViewOutput.Items.Add(item);
                }
            }

            this.listViewOutput_SelectedIndexChanged (null, null);
        }

        /// <summary>
        /// Probes a media file by running realtransform.exe from the libraries folder with -i and
        /// the quoted path, and takes the first standard error line that contains both "Stream #0"
        /// and "Video:". A failure to start or read leaves the result empty. The dictionary holds
        /// only the keys found: the average bitrate in kb, the width and the height, all as text.
        /// </summary>
        public Dictionary<string, string> GetVideoInfo(string filePath)
        {
            Dictionary<string, string> videoInfo = new Dictionary<string, string>();
            String strResult = null;

            try
            {
                Process p = new Process();
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.FileName = (Program.BaseDirectory + @"libraries\realtransform.exe");
                p.StartInfo.Arguments = " -i \"" + filePath + "\"";
                p.StartInfo.CreateNoWindow = true;   // don't display the cmd window
                p.StartInfo.RedirectStandardError = true;
                p.Start();

                string oLine = null;
                // outputs(err mostly) are on the stderror
                while ((oLine = p.StandardError.ReadLine()) != null)
                {
                    if (oLine.IndexOf("Stream #0") != -1 && oLine.IndexOf("Video:") != -1)
                    {
                        strResult = oLine;
                        break;
                    }
                }
                // The rest of standard error is read before WaitForExit, so the child cannot block
                // on a full pipe while this thread waits for it to exit.
                p.StandardError.ReadToEnd();
                p.WaitForExit();
            }
            catch (Exception e)
            {
                strResult = null;
            }

            if (strResult != null)
            {
                // The stream line is split on commas and each trimmed part is tested. Example: a
                // line ending "Video: h264, yuv420p, 1920x1080 [SAR 1:1], 4500 kb/s, 25 fps"
                // yields bitrate "4500", width "1920" and height "1080"; parts that match neither
                // pattern are ignored.
                string[] videoInfoArr = strResult.Split(new char[] { ',' });

                // A bitrate part must begin with one to five digits, a space and "kb"; only the
                // number before the first space is kept.
                string bitRegxStr = @"^\d{1,5} kb";
                Regex bitRegx = new Regex(bitRegxStr);

                string videoResRegxStr = @"^\d{1,4}x\d{1,4}";
                Regex videoRegx = new Regex(videoResRegxStr);

                foreach (string tempStr in videoInfoArr)
                {
                    string tempStr1 = tempStr.Trim();
                    if (bitRegx.IsMatch(tempStr1))
                    {
                        string[] tempStrArr = tempStr1.Split(new char[] { ' ' });
                        videoInfo.Add(InputVideoAvgBitRate, tempStrArr[0]);

                    }
                    else if (videoRegx.IsMatch(tempStr1))
                    {
                        // The height is cut at the first space, dropping whatever follows the
                        // size, such as the aspect ratio text in brackets.
                        string[] resArray = tempStr1.Split(new char[] { 'x' });
                        videoInfo.Add(InputVideoWidth, resArray[0]);
                        int index = resArray[1].IndexOf(' ');
                        if (index != -1)
                        {
                            videoInfo.Add(InputVideoHeight, resArray[1].Substring(0, index));
                        }
                        else
                        {
                            videoInfo.Add(InputVideoHeight, resArray[1]);
                        }

                    }
                }
            }
            return videoInfo;
        }

        /// <summary>
        /// Picks an average video bitrate in bits per second for a file. It starts at 2,000,000, or
        /// at the probed kb figure times 1000 when that parses, and then, if width and height both
        /// parse, applies a cap chosen by pixel count. Without a usable size the probed figure is
        /// returned unchanged.
        /// </summary>
        public int getAvgBitrate(string inputFile)
        {
            int defaultBitrate = 2000000;

            Dictionary<string, string> informationInInputFile = this.GetVideoInfo(inputFile);
            string avgBitRateStr;
            bool containsAverageBitrate = informationInInputFile.TryGetValue(InputVideoAvgBitRate, out avgBitRateStr);
            if (containsAverageBitrate)
            {
                int avgBitrateFromInput = 0;
                bool flag = int.TryParse(avgBitRateStr, out avgBitrateFromInput);
                if (flag)
                {
                    defaultBitrate = avgBitrateFromInput * 1000;
                }
            }
           
            string widthFromInput;
            string heightFromInput;

            bool containsWidth = informationInInputFile.TryGetValue(InputVideoWidth, out widthFromInput);
            bool containsHeight = informationInInputFile.TryGetValue(InputVideoHeight, out heightFromInput);
            if (containsWidth && containsHeight)
            {
                int videoWidth = 0, videoHeight = 0;
                bool widthFlag = int.TryParse(widthFromInput, out videoWidth);
                bool heightFlag = int.TryParse(heightFromInput, out videoHeight);
                if (widthFlag && heightFlag)
                {
                    // Tiers are chosen by width times height; at 3,145,728 pixels or more the rate
                    // is capped at 8,000,000.
                    int pixelNum = videoWidth * videoHeight;
                    if (pixelNum >= 3145728)
                    {
                        if (defaultBitrate > 8000000)
                        {
                            defaultBitrate = 8000000;
                        }
                        return defaultBitrate;
                    }
                    else if (pixelNum < 3145728 && pixelNum >= 1310720)
                    {
                        // From 1,310,720 pixels up to the top tier, rates above 5,000,000 become
                        // 4,000,000 and rates from 2,000,000 to 5,000,000 become 2,000,000; lower
                        // rates stay. Example: 1920x1080 is 2,073,600 pixels, so a probed 6000 kb
                        // gives 4,000,000 and 3000 kb gives 2,000,000.
                        if (defaultBitrate > 5000000)
                        {
                            defaultBitrate = 4000000;
                        }
                        else if (defaultBitrate <= 5000000 && defaultBitrate >= 2000000)
                        {
                            defaultBitrate = 2000000;
                        }

                        return defaultBitrate;
                    }
                    else if (pixelNum < 1310720 && pixelNum >= 786432)
                    {
                        // From 786,432 pixels up to the next tier, rates above 3,000,000 become
                        // 2,000,000 and rates from 1,000,000 to 3,000,000 become 1,000,000; lower
                        // rates stay.
                        if (defaultBitrate > 3000000)
                        {
                            defaultBitrate = 2000000;
                        }
                        else if (defaultBitrate <= 3000000 && defaultBitrate >= 1000000)
                        {
                            defaultBitrate = 1000000;
                        }

                        return defaultBitrate;
                    }
                    else if (pixelNum < 786432 && defaultBitrate >= 700000)
                    {
                        // Below 786,432 pixels any rate of 700,000 or more becomes 700,000:
                        // 640x480, or 307,200 pixels, probed at 1500 kb gives 700,000, while 500
                        // kb stays 500,000.
                        defaultBitrate = 700000;
                        return defaultBitrate;
                    }
                }
            }

            return defaultBitrate;
        }

        /// <summary>
        /// if the video bitRate is 0, derive it from the input file
        /// </summary>
        public void AdjustVideoBitRateIfNeed()
        {
            // -1 marks the input as not probed yet, so the file is probed at most once however
            // many outputs need a rate, and not at all when no output has a zero bitrate.
            int avgBitrate = -1;
            foreach (Output output in JobMan.jobMan.selectedJob.OutputSection.Outputs)
            {
                // Only the video stream of each output's first audience is looked at.
                VideoStream video = output.Audiences[0].VideoStream;
                if (video.AvgBitrate == 0)
                {
                    if (avgBitrate == -1)
                    {
                        avgBitrate = getAvgBitrate(JobMan.jobMan.selectedJob.InputSection.GetFileInput().Filename);
                    }

                    video.AvgBitrate = avgBitrate;

                    // Set up default max bitrate
                    if (video.MaxBitrate == 0)
                    {
                        // A zero max bitrate becomes four times the average, capped at 50,000,000:
                        // an average of 2,000,000 gives 8,000,000 and 15,000,000 gives 50,000,000.
                        // A max already set is kept.
                        video.MaxBitrate = avgBitrate*4;
                        if (video.MaxBitrate > 50000000)
                        {
                            video.MaxBitrate = 50000000;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Starts encoding the selected job in a separate producer.exe process. It fills zero
        /// bitrates, writes the job as XML to lastjob.xml in the temp folder, starts the process
        /// with that path and -gui, and then checks that it is running. On success a thread runs
        /// ProcessMsg; on failure an error is posted to the UI thread, the job is marked FAIL and
        /// isInSingleEncodingJob is cleared.
        /// </summary>
        public void StartController()
        {
            this.isInSingleEncodingJob = true;
            // Progress for this job restarts from 0.
            m_percent = 0;
            AdjustVideoBitRateIfNeed();
            PreferencesFile.CommonTypePreferences commonPreferences = PreferencesFile.Preferences.CommonPreferences;
          
            isFullCPU = commonPreferences.UseFullCPU;

            // Path.GetTempPath ends with a directory separator, so the file name is appended
            // directly; FileMode.Create overwrites lastjob.xml on every start.
            string controllerJobFolderName = Path.GetTempPath();
            if (!Directory.Exists(controllerJobFolderName))
            {
                Directory.CreateDirectory(controllerJobFolderName);
            }

            string jobfileName = controllerJobFolderName + "lastjob.xml";
            FileStream fs = new FileStream(jobfileName, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);

            // The job is written out before the process starts, since its path is what the process
            // is given with -j.
            sw.WriteLine(JobMan.jobMan.selectedJob.Serialize(JobFile.Top.SerializeFormat.FILE));
            
            // The writer is closed before the stream so its buffered text is flushed into the
            // file.
            sw.Close();
            fs.Close();

            /* try to invoke process, checking for it for at most 2 seconds */
            bool flag = false;
            try
            {
                pController = new System.Diagnostics.Process();
                pController.StartInfo.UseShellExecute = false;
                pController.StartInfo.FileName = Program.BaseDirectory + "producer.exe";
                pController.StartInfo.Arguments = "-j \"" + jobfileName + "\" -gui";
                pController.StartInfo.CreateNoWindow = true;
                pController.StartInfo.WorkingDirectory = Application.StartupPath;
                pController.Start();
                // Up to two checks, one second apart; after a failed check the same Process object
                // is started again, the second check included.
                for (int i = 0; i < 2; i++)
                {
                    Thread.Sleep(1000);
                    // The check is by process name, so a producer already running from elsewhere
                    // also counts as success. Under Mono the started controller has another
                    // name, so the started process itself counts too.
                    Process[] procs = Process.GetProcessesByName ("producer");
                    if (procs.Length > 0 || !pController.HasExited) {
                        flag = true;
                        break;
                    }

                    // restart process once again
                    pController.Start();
                }

            }
            catch (Exception e)
            {
                // BeginInvoke posts the message to the form's UI thread without waiting, so the
                // text box is changed on the thread that owns it.
                newMainFormInstance.BeginInvoke(new MsgDelegate(this.displayCMDMsg), new object[] { "错误：创建进程异常！\r\n" });
                JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.FAIL;
                this.isInSingleEncodingJob = false;
            }

            if (flag)
            {
                // ProcessMsg runs on its own thread, so the UI thread stays free and this method
                // returns at once.
                Thread LogThread = new Thread(ProcessMsg);
                LogThread.Start();
                return;
            } else {
                // Reached when no check succeeded, and also after the exception path above, since
                // flag is still false there.
                newMainFormInstance.BeginInvoke(new MsgDelegate(this.displayCMDMsg), new object[] { "错误：创建进程失败。这可能是系统UAC所导致，请关闭程序，然后“以管理员身份运行”一次该程序。\r\n" });
                JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.FAIL;
                this.isInSingleEncodingJob = false;
            }           
        }
    }
}
