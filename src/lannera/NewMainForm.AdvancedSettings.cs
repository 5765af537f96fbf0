/*
 * Runs the advanced input and output settings of the main form: it fills the input prefilter
 * panels, keeps the output list, the input list and the selected job in step, adds and removes
 * inputs and outputs, keeps metadata rows in step with the selected output's ClipInfo, and enables
 * video controls from codec level limits. Shared state is JobFile.JobMan.jobMan (its job list and
 * selectedJob), selectedOutput, and list view rows whose Tag links each row to its job, or to its
 * job and output through JobAndOutPut. When an output row is selected, the handler sets
 * selectedOutput and the selected job before it calls UpdataAdvancedOutputSettings. That method
 * then rebuilds the metadata rows and refreshes the constrained controls. The add and remove
 * handlers do nothing while the encoder reports a running job.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO.Compression;
using Microsoft.Win32;
using System.Management;




namespace lannera
{
    public partial class NewMainForm : Form
    {
        /// <summary>
        /// Refreshes the input detail panels for the selected job. With no input file name it only
        /// disables them. While encoding it disables them and dims the preview label, but it still
        /// loads each panel with the job's file input and prefilters, so the panels show the
        /// current values.
        /// </summary>
        void UpdataAdvancedInputSettings()
        {
            // An empty file name stands for "no input". The panel setters below are skipped in
            // that case.
            if (JobFile.JobMan.jobMan.selectedJob.InputSection.GetFileInput().Filename.Length == 0)
            {
                this.enableInputSettingsDetails(false);
                return;
            }
            if (isEncoding)
            {
                this.enableInputSettingsDetails(false);
                labelDisablePreview.ForeColor = SystemColors.ControlDark;
            }
            else
            {
                this.enableInputSettingsDetails(true);
                labelDisablePreview.ForeColor = SystemColors.HighlightText;
            }
            // Each panel gets the job's own file input or prefilter object, one panel per
            // prefilter kind.
            panelInputSubtitle1.SetFileInput(JobFile.JobMan.jobMan.selectedJob.InputSection.GetFileInput());
            panelInputCroppingPrefilter.SetPrefilter(JobFile.JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter);
            panelInputDeinterlacePrefilter.SetPrefilter(JobFile.JobMan.jobMan.selectedJob.InputSection.DeinterlacePrefilter);
            panelInputVideoNoiseReduction.SetPrefilter(JobFile.JobMan.jobMan.selectedJob.InputSection.VideoNoiseReductionPrefilter);
            panelInputVideoResizePrefilter.SetPrefilter(JobFile.JobMan.jobMan.selectedJob.InputSection.VideoResizePrefilter);
            panelInputBlackLevelPrefilter.SetPrefilter(JobFile.JobMan.jobMan.selectedJob.InputSection.BlackLevelPrefilter);
            panelInputAudioGainPrefilter.SetPrefilter(JobFile.JobMan.jobMan.selectedJob.InputSection.AudioGainPrefilter);
            panelInputAudioDelayPrefilter.SetPrefilter(JobFile.JobMan.jobMan.selectedJob.InputSection.AudioDelayCompPrefilter);
            panelInputVideoLogoOverlayPrefilter.SetPrefilter(JobFile.JobMan.jobMan.selectedJob.InputSection.VideoLogoOverlayPrefilter);
        }
        
        /// <summary>
        /// Keeps selectedOutput, the selected job and the input list selection in step with the
        /// output list, then refreshes the output details.
        /// </summary>
        private void listViewOutput_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Adds up the outputs of every job. If the list view holds fewer rows than that, it is
            // still being filled, so the handler returns before it reads a Tag that may not exist
            // yet.
            int count = 0;
            foreach (JobFile.Top job in JobFile.JobMan.jobMan.listJobs)
            {
                count += job.OutputSection.Outputs.Count;
            }
            if (listViewOutput.Items.Count < count)
            {
                return;    
            }
            
            // This flag stays set while selection state is rewritten, and it is cleared only after
            // the detail refresh at the end.
            m_disableUpdateOutput = true;
            
            
            // The counter rises on every selection change, and the chosen output is stamped with
            // the new value. The output with the highest stamp is the one selected most recently.
            outputSectionSelectedValue++;
            
            int index = 0;
            JobFile.Top curJob = null;
            if (listViewOutput.SelectedIndices.Count > 0)
            {
                index = listViewOutput.SelectedIndices[0];
                currentListViewOutputItem = listViewOutput.SelectedItems[0];
                // Each output row's Tag is a JobAndOutPut, which gives both the output and the job
                // that owns it.
                JobAndOutPut joao = (JobAndOutPut)listViewOutput.SelectedItems[0].Tag;
                selectedOutput = joao.output;
                lastValidOutput = selectedOutput;
                joao.output.selectedValue = outputSectionSelectedValue;
                curJob = joao.job;
                listViewOutput.EnsureVisible(index);
            }else{
				selectedOutput = null;
            }
                

            // Jobs are compared by their position in listJobs. When the output belongs to a
            // different job than the selected one, that job becomes selected and the input list
            // selects only its row, unless input updates are suppressed.
            if (!m_disableUpdateInput && (curJob != null) && (JobFile.JobMan.jobMan.listJobs.IndexOf(JobFile.JobMan.jobMan.selectedJob) != JobFile.JobMan.jobMan.listJobs.IndexOf(curJob)))
            {
                JobFile.JobMan.jobMan.selectedJob = curJob;
                foreach (ListViewItem item in this.listViewInput.Items)
                {
                    JobFile.Top itemJob = (JobFile.Top)item.Tag;
                    if (JobFile.JobMan.jobMan.listJobs.IndexOf(itemJob) == JobFile.JobMan.jobMan.listJobs.IndexOf(JobFile.JobMan.jobMan.selectedJob))
                    {
                        item.Selected = true;
                        currentListViewInputItem = item;
                    }
                    else
                    {
                        item.Selected = false;
                    }
                }
            }
            this.UpdataAdvancedOutputSettings();
            m_disableUpdateOutput = false;

        }
        
        /// <summary>
        /// Refreshes the output details and rebuilds the metadata rows from the selected output's
        /// ClipInfo. It disables the details when there is no output or no input file.
        /// </summary>
        void UpdataAdvancedOutputSettings()
        {
            if (selectedOutput == null || JobFile.JobMan.jobMan.selectedJob.InputSection.GetFileInput().Filename.Length == 0)
            {
                this.enableOutputSettingsDetails(false);
                return;
            }

            if (isEncoding)
            {
                this.enableOutputSettingsDetails(false);
            }
            else
            {
                this.enableOutputSettingsDetails(true);
            }
            
            // When apply-to-all is on, the metadata rows and constraint controls keep their
            // current state, so the shared settings are not reloaded from one output.
            if (m_isApplyToAllOutput)
                return;
            
            // The label names are copied out first because removeMetadataItem changes
            // MetadataList. Removing items while MetadataList is being enumerated would throw.
            List<String> removeList = new List<String>();

            if (MetadataList != null)
            {
                foreach (MetadataItem item in MetadataList)
                {
                    removeList.Add(item.labelMatadataName.Text);
                }

                foreach (String name in removeList)
                {
                    removeMetadataItem(name);
                }
            }

            // Rows are rebuilt from each ClipInfo entry name and its value, and addMetadataItem
            // skips any name already shown.
            List<String> entryNames = selectedOutput.ClipInfo.GetEntryNames();
            foreach (String name in entryNames)
            {
                addMetadataItem(name, selectedOutput.ClipInfo.GetEntry(name));
            }

            UpdateControlOptionsBasedOnConstraints();
        }
        
        /// 点击删除输入按钮
        private void pictureBoxRemoveInputfile_Click(object sender, EventArgs e)
        {
            // Removes the selected input and its job, together with that job's outputs and
            // settings. It refuses while a job is running or when no row is selected.
            EncoderControl.JobState state = EncoderControl.GetEncoderState();
            if (state == EncoderControl.JobState.JOB_STATE_RUNNING)
                return;

            if (this.listViewInput.SelectedIndices.Count == 0)
            {
                MessageBox.Show("未选定删除文件，不能删除","未选定删除文件", MessageBoxButtons.OK);
                return;
            }
            if (MessageBox.Show("确定删除选中的输入文件，该输入文件相关的输出和设定也会被删除", "删除文件", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                int index = listViewInput.SelectedIndices[0];
                // The list view row and the listJobs entry are removed at the same index, so the
                // order of listViewInput must match the order of listJobs.
                listViewInput.Items.RemoveAt(index);

                // selectedJob is pointed at the empty job before the removal, so it never refers
                // to the job just removed.
                JobFile.JobMan.jobMan.selectedJob = JobFile.JobMan.jobMan.emptyJob;

                JobFile.JobMan.jobMan.listJobs.RemoveAt(index);

                if (listViewInput.Items.Count > 0)
                {
                    // This picks the row before the removed one, with a floor of 0. Removing at 3
                    // selects 2, and removing at 1 or 0 selects 0. The matching job becomes
                    // selectedJob.
                    index = index - 1 > 0 ? index - 1 : 0;
                    listViewInput.Items[index].Selected = true;
                    currentListViewInputItem = listViewInput.Items[index];
                    JobFile.JobMan.jobMan.selectedJob = JobFile.JobMan.jobMan.listJobs[index];
                }
                else
                {
                    // When no inputs are left, the toolbar goes back to its idle state: Start is
                    // shown but disabled, Stop is hidden, and Input is enabled.
                    toolStripButtonStart.Image = global::lannera.Properties.Resources.Start_disabled;
                    toolStripButtonInput.Image = global::lannera.Properties.Resources.Add_button_normal;
                    toolStripButtonStop.Image = global::lannera.Properties.Resources.Stop_enable;
                    toolStripButtonStart.Visible = true;
                    toolStripButtonStop.Visible = false;
                    toolStripButtonStart.ForeColor = disableColor;
                    toolStripButtonInput.ForeColor = enableColor;
                }

                UpdateInputFileCount();
                // Rebuilds the output list from the remaining jobs and returns the producer to its
                // stopped state.
                JobFilesToOutput();
                EncoderControl.ResetProducerToStopped();
            }
            
        }
       
        

        /// <summary>
        /// 点击增加输出按钮
        /// </summary>
        private void pictureBoxAddOutput_Click(object sender, EventArgs e)
        {
            // Adds a default output to the selected job. It needs a non-empty input file name and
            // allows at most 10 outputs per job.
            EncoderControl.JobState state = EncoderControl.GetEncoderState();
            if (state == EncoderControl.JobState.JOB_STATE_RUNNING)
                return;

            bool bFileValid = true;
            if (JobFile.JobMan.jobMan.selectedJob.InputSection.GetFileInput().Filename.Length == 0)
            {
                bFileValid = false;
            }
            else
            {
                JobFile.FileInput fi = JobFile.JobMan.jobMan.selectedJob.InputSection.GetFileInput();
                if (fi == null || fi.Filename.Length == 0)
                {
                    bFileValid = false;
                }
            }

            if ( !bFileValid )
            {
                MessageBox.Show("没有输入文件，不能添加输出文件","不能添加文件", MessageBoxButtons.OK);
                return ;
            }

            if (JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs.Count >= 10)
            {
                MessageBox.Show("选定输入文件的输出文件个数已达到最大值10，不能再添加输出文件", "不能添加文件", MessageBoxButtons.OK);
                return;
            }

            // The new output is created with the RA_RV output type and "auto" as its last
            // argument.
            JobFile.Output output = JobFile.JobMan.jobMan.selectedJob.OutputSection.AddNewOutputWithDefaults(JobFile.JobMan.jobMan.selectedJob, JobFile.Output.OutputTypeEnum.RA_RV, "auto");
            
            // Check to see if apply to all output is checked
            if (m_isApplyToAllOutput)
            {
                // With apply-to-all on, the current shared settings are copied onto the new output
                // before it is shown.
                applyCurrentOutputSettings(output);
            }
            
            JobFile.Top job = JobFile.JobMan.jobMan.selectedJob;

            // Adding an output marks the whole job as not done yet, and the new row shows that
            // status.
            job.Status = JobFile.Top.JobStatus.UNDO;
            string itemName = output.FileDestination.FileName;

            ListViewItem item = new ListViewItem(itemName);
            item.SubItems.Add(job.GetStatusString(job.Status));
            item.Tag = new JobAndOutPut( JobFile.JobMan.jobMan.selectedJob, output );
            item.Selected = true;
            currentListViewOutputItem = item;
            
            // The row goes in just before the first row whose job comes later in listJobs, so rows
            // stay grouped by job in job order. For jobs A, B and C with rows A1, B1 and C1, a new
            // B output goes in at position 2, giving A1, B1, B2, C1. If no later job has rows, it
            // is appended.
            int indexToInsert = listViewOutput.Items.Count;
            for (int i = 0; i < listViewOutput.Items.Count; i++)
            {
                JobAndOutPut joao = (JobAndOutPut)listViewOutput.Items[i].Tag;
                if (JobFile.JobMan.jobMan.listJobs.IndexOf(joao.job) > JobFile.JobMan.jobMan.listJobs.IndexOf(JobFile.JobMan.jobMan.selectedJob))
                {
                    indexToInsert = i;
                    break;
                }
            }
            listViewOutput.Items.Insert(indexToInsert, item);
            toolStripButtonStart.ForeColor = enableColor;
            toolStripButtonStart.Image = global::lannera.Properties.Resources.Start_enable;
            UpdateOutputFileCount();
        }

        /// <summary>
        /// 点击删除输出按钮
        /// </summary>
        private void pictureBoxRemoveOutput_Click(object sender, EventArgs e)
        {

            // Removes the selected output row and its output. It refuses while a job is running or
            // when nothing is selected.
            EncoderControl.JobState state = EncoderControl.GetEncoderState();
            if (state == EncoderControl.JobState.JOB_STATE_RUNNING)
                return;

            if (this.listViewOutput.SelectedIndices.Count == 0)
            {
                MessageBox.Show("未选定删除文件，不能删除","未选定删除文件", MessageBoxButtons.OK);
                return;
            }
            if (MessageBox.Show("确定删除选中的输出文件，该文件相关的设定也会被删除", "删除文件", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                int index = listViewOutput.SelectedIndices[0];
                JobAndOutPut outPut = (JobAndOutPut)listViewOutput.Items[index].Tag;
                JobFile.Output output = outPut.output;
                // The output is removed from the currently selected job's OutputSection.
                JobFile.JobMan.jobMan.selectedJob.OutputSection.RemoveOutput(output);
                // Once the job has no outputs left, its error list is cleared and the error
                // display is refreshed to match.
                if (JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs.Count == 0)
                {
                    JobFile.JobMan.jobMan.selectedJob.errorList.Clear();
                    DisplayError();
                }
                listViewOutput.Items.RemoveAt(index);

                if (listViewOutput.Items.Count > 0)
                {
                    // This selects the row before the removed one, with a floor of 0, in the same
                    // way as input removal.
                    index = index - 1 > 0 ? index - 1 : 0;
                    listViewOutput.Items[index].Selected = true;
                    currentListViewOutputItem = listViewOutput.Items[index];
                }
                else
                {
                    // When the output list is empty, the toolbar goes back to its idle state with
                    // Start disabled.
                    toolStripButtonStart.Image = global::lannera.Properties.Resources.Start_disabled;
                    toolStripButtonInput.Image = global::lannera.Properties.Resources.Add_button_normal;
                    toolStripButtonStop.Image = global::lannera.Properties.Resources.Stop_enable;
                    toolStripButtonStart.Visible = true;
                    toolStripButtonStop.Visible = false;
                    toolStripButtonStart.ForeColor = disableColor;
                    toolStripButtonInput.ForeColor = enableColor;
                }
                UpdateOutputFileCount();
            }
        }

        /// <summary>
        /// Opens or closes the advanced output panel and resizes the side images to match.
        /// </summary>
        private void pictureBoxAdvancedOutputSwitcher_Click(object sender, EventArgs e)
        {
            m_isAdvacnedOutputClosed = !m_isAdvacnedOutputClosed;
            if (m_isAdvacnedOutputClosed)
            {
                this.pictureBoxAdvancedOutputSwitcher.Image = global::lannera.Properties.Resources.DownChevron;
                panelAdvancedOutputDetails.Hide();
                pictureBoxOutputLeft.Height = panelTopHeightClose; ;
                pictureBoxOutputRight.Height = panelTopHeightClose; ;
                pictureBoxOutputAdvanceDown.Visible = false;
            }
            else
            {
                this.pictureBoxAdvancedOutputSwitcher.Image = global::lannera.Properties.Resources.UpChevron;
                panelAdvancedOutputDetails.Show();
                pictureBoxOutputLeft.Height = panelTopHeightOpenNow;
                pictureBoxOutputRight.Height = panelTopHeightOpenNow;
                pictureBoxOutputAdvanceDown.Visible = true;
                // On opening, the details are editable only when an output is selected and no
                // encoding is running. The encoding check uses both the form flag and the encoder
                // state.
                if (selectedOutput == null || isEncoding || EncoderControl.JobState.JOB_STATE_RUNNING == EncoderControl.GetEncoderState())
                {
                    enableOutputSettingsDetails(false);
                }
                else
                {
                    enableOutputSettingsDetails(true);
                }
               
            }

        }
        /*------------------------------------------------------------------
         * MetadataList
         ------------------------------------------------------------------*/

        private void buttonAddMetadata_Click(object sender, EventArgs e)
        {
            // Opens the metadata name drop-down. Choosing an item there adds that field.
            comboBoxMetadata.DroppedDown = true;
        }

        private void comboBoxMetadata_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Adds the chosen field with its default value from preferences. It then scrolls the
            // panel to the bottom, where the new row is placed.
            String metadataName = comboBoxMetadata.SelectedItem.ToString();
            addMetadata(metadataName, getDefaultMetadataValue(metadataName));
            panelMetadata.Select();
            panelMetadata.VerticalScroll.Value = panelMetadata.VerticalScroll.Maximum;
        }

        private String getDefaultMetadataValue(String metadataName)
        {
            PreferencesFile.CommonTypePreferences ctp = PreferencesFile.Preferences.CommonPreferences;

            if (metadataName == metadataAuthor)
            {
                return ctp.MetadataAuthor;
            }
            else if (metadataName == metadataTitle)
            {
                return ctp.MetadataTitle;
            }
            else if (metadataName == metadataKeywords)
            {
                return ctp.MetadataKeywords;                
            }
            else if (metadataName == metadataCopyright)
            {
                return ctp.MetadataCopyright;
            }
            else
            {
                return "不支持的元数据类型";
            }
        }

        /// <summary>
        /// Lays the metadata rows out in one column. The column starts to the right of the add
        /// button and each row sits below the previous one. With the button at (10,5), a width of
        /// 20 and rows 24 high, the rows land at (30,5), (30,29) and (30,53).
        /// </summary>
        private void getMetadataItemLocation()
        {
            int padding = 0;
            int i;

            Point itemLocation = this.buttonAddMetadata.Location;
            itemLocation.X = itemLocation.X + buttonAddMetadata.Width;

            for (i = 0; i < MetadataList.Count; i++)
            {
                MetadataItem item = MetadataList.ElementAt(i);
                item.Location = itemLocation;

                itemLocation.Y = itemLocation.Y + item.Height + padding;
            }
        }

        /// <summary>
        /// Adds a row and also stores the value in the selected output's ClipInfo. Row names are
        /// display names, so the key is converted with CN2EN, and the language is "eng".
        /// applyToAllOutput then spreads the change when that mode is on. selectedOutput must not
        /// be null here.
        /// </summary>
        public void addMetadata(string metadataName, string metadataValue)
        {
            addMetadataItem(metadataName, metadataValue);
            selectedOutput.ClipInfo.SetEntry(JobFile.ClipInfo.CN2EN(metadataName), metadataValue, "eng");
            applyToAllOutput();
        }

        /// <summary>
        /// Adds only the visual row. The list is created on first use, and a name that already has
        /// a row is ignored.
        /// </summary>
        public void addMetadataItem(string metadataName, string metadataValue)
        {
            if (MetadataList == null)
                MetadataList = new List<MetadataItem>();

            Boolean isExist = false;
            foreach (MetadataItem item in MetadataList)
            {
                if (item.labelMatadataName.Text == metadataName)
                {
                    isExist = true;
                    break;
                }
            }
            //if metaData already added,return
            if (isExist)
                return;

            MetadataItem metadataItem = new MetadataItem();
            // The label shows the EN2CN form of the name, and the remove and rebuild code compares
            // against that label text.
            metadataItem.labelMatadataName.Text = JobFile.ClipInfo.EN2CN(metadataName);
            metadataItem.textBoxMetadataContent.Text = metadataValue;
            MetadataList.Add(metadataItem);


            // The panel grows by the row height plus 4 pixels, which removeMetadataItem takes
            // back.
            panelMetadata.Height = panelMetadata.Height + metadataItem.Height + 4;
            panelMetadata.Controls.Add(metadataItem);
            getMetadataItemLocation();

        }

        /// <summary>
        /// Removes only the visual row whose label matches, shrinks the panel by the same height
        /// plus 4, and lays the remaining rows out again. MetadataList must already exist.
        /// </summary>
        public void removeMetadataItem(string metadataName)
        {
            foreach (MetadataItem item in MetadataList)
            {
                if (item.labelMatadataName.Text == metadataName)
                {
                    panelMetadata.Controls.Remove(item);
                    // The break right after Remove stops the foreach before it would move on over
                    // the changed list, which would throw.
                    MetadataList.Remove(item);
                    panelMetadata.Height = panelMetadata.Height - item.Height - 4;
                    break;
                }
            }

            getMetadataItemLocation();

        }

        /// <summary>
        /// Removes the row and the matching ClipInfo entry, converting the display name with CN2EN,
        /// then spreads the change to all outputs when that mode is on.
        /// </summary>
        public void removeMetadata(string metadataName)
        {
            removeMetadataItem(metadataName);
            selectedOutput.ClipInfo.RemoveEntry(JobFile.ClipInfo.CN2EN(metadataName));
            applyToAllOutput();
            panelMetadata.Select();
        }

        /// <summary>
        /// Stores an edited value for the selected output. Unlike add and remove, it does nothing
        /// when no output is selected.
        /// </summary>
        public void modifyMetadata(string metadataName, string metadataValue)
        {
            if (selectedOutput!=null)
            {
                selectedOutput.ClipInfo.SetEntry(JobFile.ClipInfo.CN2EN(metadataName), metadataValue, "eng");
                applyToAllOutput();
            }
        }


        /// <summary>
        /// Sets up the basic video controls for the first audience's video stream, using the codec
        /// table for the output type, profile and level.
        /// </summary>
        public void updateVideoControlOptionsBasedOnConstraints()
        {
            //if selectedOutput is cleared
            if (selectedOutput == null)
                return;
            JobFile.VideoStream videoStream = selectedOutput.Audiences[0].VideoStream;

            // Outside expert mode the stream is first fitted to its constraints, so the values
            // read below are already inside the limits.
            // prioritizeFrameRateConstraintsOverResolution decides which of the two gives way.
            if (!JobFile.JobMan.jobMan.selectedJob.ExpertMode)
            {
                videoStream.ToConstraints(true, prioritizeFrameRateConstraintsOverResolution);
            }

            CodecTable.OutputType encoderSettings = CodecTable.FindOutput(selectedOutput.OutputType);
            List<String> codecNames = CodecTable.GetVideoCodecs(selectedOutput.OutputType, selectedOutput.OutputProfileId, JobFile.JobMan.jobMan.selectedJob.ExpertMode);
            // None is always the first codec choice. In expert mode the stream's current codec is
            // appended when the table does not list it, so the combo can still show it.
            codecNames.Insert(0, None);
            if ((JobFile.JobMan.jobMan.selectedJob.ExpertMode) && (codecNames.IndexOf(videoStream.DisplayedName) == -1))
            {
                codecNames.Add(videoStream.DisplayedName);
            }

            // A disabled stream shows None and greys out every video control. It also sets
            // maxCombinedAudioVideoBitrate to 0.
            if (!videoStream.Enabled)
            {
                SetComboBoxItems(comboBoxVideoEncoder, codecNames, false, None);
                labelVideoAvgBitRate.Enabled = false;
                comboBoxVideoAvgBitrate.Enabled = false;
                numericUpDownVideoAvgBitRate.Enabled = false;
                labelVideoBitRateUnit.Enabled = false;
                labelVideoFrameRate.Enabled = false;
                numericUpDownVideoFrameRate.Enabled = false;
                labelFrameRateUnit.Enabled = false;

                groupBoxFrameSize.Enabled = false;
                frameSizeUserControl.Enabled = false;


                checkBoxFrameHQResize.Enabled = false;

                labelEncodingComplexity.Enabled = false;
                comboBoxEncodingComplexity.Enabled = false;

                labelFrameRateMode.Enabled = false;
                comboBoxFrameRateMode.Enabled = false;

                groupBoxAdvancedVideoSettings.Enabled = false;

                maxCombinedAudioVideoBitrate = 0;
            }
            else
            {
                SetComboBoxItems(comboBoxVideoEncoder, codecNames, false, videoStream.DisplayedName);
                labelVideoAvgBitRate.Enabled = true;
                comboBoxVideoAvgBitrate.Enabled = true;
                numericUpDownVideoAvgBitRate.Enabled = true;
                labelVideoBitRateUnit.Enabled = true;
                labelVideoFrameRate.Enabled = true;
                numericUpDownVideoFrameRate.Enabled = true;
                labelFrameRateUnit.Enabled = true;

                groupBoxFrameSize.Enabled = true;
                frameSizeUserControl.Enabled = true;


                checkBoxFrameHQResize.Enabled = true;

                labelEncodingComplexity.Enabled = true;
                comboBoxEncodingComplexity.Enabled = true;

                // Enable Frame Rate Mode for RM but disable for RMHD.
                if (videoStream.DisplayedName == "RMHD")
                {
                    labelFrameRateMode.Enabled = false;
                    comboBoxFrameRateMode.Enabled = false;

                    if (listViewOutput.SelectedItems.Count > 0)
                    {
                        ListViewItem item = listViewOutput.SelectedItems[0];
                        JobAndOutPut joao = (JobAndOutPut)item.Tag;
                        string outFile = joao.output.FileDestination.FileName;
                        string ext = Path.GetExtension(outFile);

                        // create a new file name with extension ".rmhd"
                        if (!ext.Equals(".rmhd"))
                        {
                            outFile = Path.ChangeExtension(outFile, ".rmhd");
                            // The output's file name and the row text are both updated so the list
                            // shows the renamed file.
                            joao.output.FileDestination.FileName = outFile;
                            item.Text = outFile;
                        }
                    }
                }
                else
                {
                    labelFrameRateMode.Enabled = true;
                    comboBoxFrameRateMode.Enabled = true;

                    if (listViewOutput.SelectedItems.Count > 0)
                    {
                        ListViewItem item = listViewOutput.SelectedItems[0];
                        JobAndOutPut joao = (JobAndOutPut)item.Tag;
                        string outFile = joao.output.FileDestination.FileName;
                        string ext = Path.GetExtension(outFile);

                        // Change the .rmhd => .rm
                        if (ext.Equals(".rmhd"))
                        {
                            outFile = Path.ChangeExtension(outFile, ".rm");
                            joao.output.FileDestination.FileName = outFile;
                            item.Text = outFile;
                        }
                    }
                }


                if (isEncoding)
                {
                    groupBoxAdvancedVideoSettings.Enabled = false;
                }
                else
                {
            	    groupBoxAdvancedVideoSettings.Enabled = true;
				}

                if (JobFile.JobMan.jobMan.selectedJob.ExpertMode)
                {
                    // Expert mode allows any frame size up to 10000 by 10000 and offers no fixed
                    // size list.
                    frameSizeUserControl.SetFrameSizeAndLimits(new Size(videoStream.OutputWidth, videoStream.OutputHeight), true, 10000, 10000, new List<Size>());
                }
                else
                {
                    //get video Level limits for current combination, update frameSize control, update numericUpDownVideoAvgBitRate and numericUpDownVideoFrameRate
                    List<CodecTable.VideoLevelOption> limits = CodecTable.GetVideoLevelOptions(selectedOutput.OutputType, selectedOutput.OutputProfileId, videoStream.DisplayedName, videoStream.LevelId, JobFile.JobMan.jobMan.selectedJob.ExpertMode);
                    // The limits of every matching level option are merged. Frame rate, bitrate,
                    // width and height keep their highest values. The frame rate minimum becomes 1
                    // once any option has a positive rate, and both bounds stay 0 when no option
                    // has one.
                    double min_integer_framerate = 0;
                    double max_integer_framerate = 0;
                    int max_bitrate_kbps = 1;
                    List<System.Drawing.Size> list = new List<Size>();

                    bool maxResolution = false;
                    int maxWidth = 0;
                    int maxHeight = 0;

                    int adMaxMBPerFrame = 0;
                    int adMaxMBPerSec = 0;
                    
                    foreach (CodecTable.VideoLevelOption limit in limits)
                    {
                        if (limit.MacroBlocksPerFrame != 0)
                        {
                            if ((adMaxMBPerFrame == 0) || (adMaxMBPerFrame < limit.MacroBlocksPerFrame))
                            {
                                adMaxMBPerFrame = limit.MacroBlocksPerFrame;
                            }
                        }

                        if (limit.MacroBlocksPerSecond != 0)
                        {
                            if ((adMaxMBPerSec == 0) || (adMaxMBPerSec < limit.MacroBlocksPerSecond))
                            {
                                adMaxMBPerSec = limit.MacroBlocksPerSecond;
                            }
                        }



                        // This value is overwritten on each pass, so the last option in the list
                        // decides it.
                        maxCombinedAudioVideoBitrate = limit.MaxCombinedAudioVideoBitrate;

                        // FIXED_RESOLUTION options add their exact size to the choice list.
                        // MAX_RESOLUTION options only set the flag. Both kinds raise the width and
                        // height caps.
                        switch (limit.FrameSizeConstraint)
                        {
                            case CodecTable.VideoLevelOption.FrameSizeConstraintEnum.FIXED_RESOLUTION:
                                list.Add(new Size(limit.Width, limit.Height));

                                if (maxWidth < limit.Width)
                                {
                                    maxWidth = limit.Width;
                                }

                                if (maxHeight < limit.Height)
                                {
                                    maxHeight = limit.Height;
                                }
                                break;
                            case CodecTable.VideoLevelOption.FrameSizeConstraintEnum.MAX_RESOLUTION:
                                maxResolution = true;

                                if (maxWidth < limit.Width)
                                {
                                    maxWidth = limit.Width;
                                }

                                if (maxHeight < limit.Height)
                                {
                                    maxHeight = limit.Height;
                                }
                                break;
                            default:
                                break;
                        }


                        if (max_integer_framerate < limit.Framerate)
                        {
                            max_integer_framerate = limit.Framerate;
                            min_integer_framerate = 1;
                        }

                        // Level bitrates are in bits per second and are converted to whole kbps by
                        // integer division, so 768,500 becomes 768. The cap starts at 1 kbps.
                        if (max_bitrate_kbps < limit.Bitrate / 1000)
                        {
                            max_bitrate_kbps = limit.Bitrate / 1000;
                        }

                    }
                    if (list.Count > 0)
                    {
                        // A 0×0 entry is added after the fixed sizes, but only when there is at
                        // least one fixed size.
                        list.Add(new Size(0, 0));
                    }

                    frameSizeUserControl.SetFrameSizeAndLimits(new Size(videoStream.OutputWidth, videoStream.OutputHeight), maxResolution, maxWidth, maxHeight, list);

                    numericUpDownVideoAvgBitRate.Minimum = 0;
                    // Maximum is set before Value, so the range is widened before the stream's
                    // kbps value is assigned. NumericUpDown throws when Value falls outside
                    // Minimum and Maximum. An AvgBitrate of 450000 shows as 450.
                    numericUpDownVideoAvgBitRate.Maximum = (decimal)max_bitrate_kbps;
                    numericUpDownVideoAvgBitRate.Value = (decimal)(videoStream.AvgBitrate/1000);
                    // A bitrate of zero selects the first choice in the bitrate combo and locks
                    // the number box. A nonzero bitrate selects the second choice and unlocks it.
                    // The max bitrate controls follow the same rule.
                    if (videoStream.AvgBitrate == 0)
                    {
                        comboBoxVideoAvgBitrate.SelectedIndex = 0;
                        numericUpDownVideoAvgBitRate.Enabled = false;
                    }
                    else
                    {
                        comboBoxVideoAvgBitrate.SelectedIndex = 1;
                        numericUpDownVideoAvgBitRate.Enabled = true;
                    }

                    numericUpDownMaxBitrate.Minimum = 0;
                    numericUpDownMaxBitrate.Maximum = (decimal)max_bitrate_kbps;
                    numericUpDownMaxBitrate.Value = (decimal)(videoStream.MaxBitrate / 1000);
                    if (videoStream.MaxBitrate == 0)
                    {
                        comboBoxVideoMaxBitrate.SelectedIndex = 0;
                        numericUpDownMaxBitrate.Enabled = false;
                    }
                    else
                    {
                        comboBoxVideoMaxBitrate.SelectedIndex = 1;
                        numericUpDownMaxBitrate.Enabled = true;
                    }


                    // If disable event is not incremented then this event would change MaxFramerate value
                    // which we don't want.
                    DisableEvents++;
                    numericUpDownVideoFrameRate.Minimum = (decimal)min_integer_framerate;
                    numericUpDownVideoFrameRate.Maximum = (decimal)max_integer_framerate;
                    numericUpDownVideoFrameRate.Value = (decimal)videoStream.MaxFramerate;
                    DisableEvents--;
                }
                /**************************
                 * Advanced video controls
                 **************************/

                checkBoxFrameHQResize.Checked = videoStream.ResizeQuality;

                numericUpDownMaxVideoBuffer.Value = (decimal)videoStream.MaxVideoBufferTime;
                numericUpDownMaxkeyFrameInterval.Value = (decimal)videoStream.MaxKeyFrameInterval;
                
                // The enum values are used directly as combo indices, so the order of the combo
                // items must match the order of the enum values.
                comboBoxEncodingComplexity.SelectedIndex = (int)(videoStream.EncodingComplexity);
                comboBoxFrameRateMode.SelectedIndex = (int)(videoStream.FrameRateMode);
            }

            
        }

        /// <summary>
        /// Sets up the advanced video controls (two-pass, VBR, max bitrate, target quality, buffer
        /// and key frame interval) from the selected stream's rate control method.
        /// </summary>
        public void updateAdvancedVideoControlOptionsBasedOnConstraints()
        {
            if (selectedOutput == null)
                return;

            checkBoxTwopass.Checked = JobFile.JobMan.jobMan.selectedJob.EnableTwoPass;


            JobFile.VideoStream videoStream = selectedOutput.Audiences[0].VideoStream;

            // The max bitrate is shown in kbps, as in the basic controls, and the target quality
            // is shown as stored.
            numericUpDownMaxBitrate.Value = (decimal)(videoStream.MaxBitrate / 1000);
            numericUpDownTargetQuality.Value = (decimal)videoStream.Quality;

            if (!videoStream.Enabled)
            {
                checkBoxVBR.Enabled = false;
                labelMaxBitrate.Enabled = false;
                comboBoxVideoMaxBitrate.Enabled = false;
                numericUpDownMaxBitrate.Enabled = false;
                checkBoxTargetQuality.Enabled = false;
                numericUpDownTargetQuality.Enabled = false;
                labelTargetQualityUnit.Enabled = false;

                numericUpDownMaxVideoBuffer.Enabled = false;
                numericUpDownMaxkeyFrameInterval.Enabled = false;
            }
            else
            {
                // Change VBR for RMHD.
                if (videoStream.DisplayedName == "RMHD")
                {
                    checkBoxVBR.Checked = true;
                    checkBoxVBR.Enabled = false;
                    labelMaxVideoBuffer.Enabled = false;
                    numericUpDownMaxVideoBuffer.Enabled = false;
                    label4.Enabled = false;
                }
                else
                {
                    checkBoxVBR.Enabled = true;
                    labelMaxVideoBuffer.Enabled = true;
                    numericUpDownMaxVideoBuffer.Enabled = true;
                    label4.Enabled = true;
                }
                numericUpDownMaxkeyFrameInterval.Enabled = true;

                switch (videoStream.RateControlMethod)
                {
                    default:
                        break;
                    // CBR unchecks VBR and disables both the max bitrate controls and the target
                    // quality controls.
                    case JobFile.VideoStream.RateControlMethodEnum.CBR:
                        checkBoxVBR.Checked = false;
                        labelMaxBitrate.Enabled = false;
                        comboBoxVideoMaxBitrate.Enabled = false;
                        numericUpDownMaxBitrate.Enabled = false;
                        checkBoxTargetQuality.Enabled = false;
                        numericUpDownTargetQuality.Enabled = false;
                        labelAdvancedVideoKbps.Enabled = false;
                        labelTargetQualityUnit.Enabled = false;
                        break;
                    case JobFile.VideoStream.RateControlMethodEnum.VBR_BITRATE:
                    case JobFile.VideoStream.RateControlMethodEnum.VBR_UNCONSTRAINED_QUALITY:
                        checkBoxVBR.Checked = true;
                        labelMaxBitrate.Enabled = true;
                        comboBoxVideoMaxBitrate.Enabled = true;
                        // The max bitrate number box is enabled only when the second combo choice
                        // is selected, which is the choice used for a nonzero max bitrate.
                        if (comboBoxVideoMaxBitrate.SelectedIndex == 1)
                        {
                            numericUpDownMaxBitrate.Enabled = true;
                        }

                        checkBoxTargetQuality.Checked = false;
                        numericUpDownTargetQuality.Enabled = false;
                        labelAdvancedVideoKbps.Enabled = true;
                        labelTargetQualityUnit.Enabled = false;
                        break;
                    case JobFile.VideoStream.RateControlMethodEnum.VBR_QUALITY:
                    // These methods check and enable the target quality controls as well as the
                    // max bitrate combo. The enabled state of the max bitrate number box is left
                    // unchanged here.
                    case JobFile.VideoStream.RateControlMethodEnum.VBR_UNCONSTRAINED_BITRATE:
                        checkBoxVBR.Checked = true;
                        labelMaxBitrate.Enabled = true;
                        comboBoxVideoMaxBitrate.Enabled = true;
                        checkBoxTargetQuality.Enabled = true;
                        numericUpDownTargetQuality.Enabled = true;
                        labelAdvancedVideoKbps.Enabled = true;
                        labelTargetQualityUnit.Enabled = true;
                        checkBoxTargetQuality.Checked = true;
                        break;
                }
            }

        }
        
    }
}
