/*
 * Keeps the output settings panel in step with the first audience (audio and video streams) of the
 * selected output. Each control handler writes its new value into that audience and marks the
 * selected job UNDO. It then either rebuilds the option lists through
 * UpdateControlOptionsBasedOnConstraints or copies the settings straight away with
 * applyToAllOutput. While the lists are rebuilt from CodecTable, the DisableCheckFormValues
 * counter is raised, so handlers that check it ignore the selection changes the rebuild causes.
 * When apply-to-all is on, the selected audience is cloned into every other output of every job
 * and the output list view is refreshed. The file also handles bitrate text conversion, a combined
 * audio and video bitrate cap, saving presets as template files, and choosing one output folder
 * for all jobs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Management;

namespace lannera
{
    /// <summary>
    /// Summary description for NewMainForm.
    /// </summary>
    public partial class NewMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds the four audio lists in a fixed order: codec, then channels for that codec,
        /// then bitrates for the codec and channel, then sample rates for the codec, channel and
        /// bitrate. Each later CodecTable query reads stream values that were settled while the
        /// earlier combo was filled. In expert mode, a current value missing from a list is
        /// appended so the combo can still show it.
        /// </summary>
        public void updateAudioControlOptionsBasedOnConstraints()
        {
            //update codec list
            JobFile.AudioStream audioStream = selectedOutput.Audiences[0].AudioStream;

            //work out if we need to add the current codec, channels, sample rate, bitrate if they were never in the list
            if (!(JobFile.JobMan.jobMan.selectedJob.ExpertMode))
            {
                // Runs before any list is queried, so every lookup below sees the stream values as
                // ToConstraints left them.
                audioStream.ToConstraints(true); // relax the requirements of codec, channels and bitrate to an intersection of the requirements
            }

            JobFile.VideoStream videoStream = selectedOutput.Audiences[0].VideoStream;
            List<string> codec = null;
            // The RMHD list starts as "RealAudio AAC" followed by None. CodecName is forced so
            // that the channel, bitrate and sample rate lookups below use that codec.
            if (videoStream.DisplayedName == "RMHD") // if video is rmhd then force real audio aac audio too
            {
                codec = new List<string>();
                codec.Insert(0, None);
                codec.Insert(0, "RealAudio AAC");
                audioStream.CodecName = "RealAudio AAC";
            }
            else
            {
                // use output type and output profile id only, and then remove from the other lists based on constraints later
                codec = CodecTable.GetAudioCodecs(selectedOutput.OutputType, selectedOutput.OutputProfileId, JobFile.JobMan.jobMan.selectedJob.ExpertMode);
            }
            // None at the front is the entry that comboBoxAudioEncoder_SelectedIndexChanged turns
            // into Enabled = false. In the RMHD case the list becomes None, RealAudio AAC, None.
            // SetComboBoxItems adds each string only once, so the combo shows two entries.
            codec.Insert(0, None);

            if (JobFile.JobMan.jobMan.selectedJob.ExpertMode && codec.IndexOf(audioStream.CodecName) == -1)
                codec.Add(audioStream.CodecName);
            // With audio off, the encoder combo shows None and the other audio controls are greyed
            // out. Their item lists are not rebuilt in this case and keep whatever they held
            // before.
            if (!audioStream.Enabled)
            {
                SetComboBoxItems(comboBoxAudioEncoder, codec, false, None);
                labelChannels.Enabled = false;
                comboBoxChannels.Enabled = false;
                labelAudioAvgBitrate.Enabled = false;
                comboBoxAudioAvgBitrate.Enabled = false;
                labelAudiokbps.Enabled = false;
                labelSampleRate.Enabled = false;
                comboBoxSampleRate.Enabled = false;
                labelAudioHz.Enabled = false;
            }
            else
            {

                SetComboBoxItems(comboBoxAudioEncoder, codec, false, audioStream.CodecName);
                labelChannels.Enabled = true;
                comboBoxChannels.Enabled = true;
                labelAudioAvgBitrate.Enabled = true;
                comboBoxAudioAvgBitrate.Enabled = true;
                labelAudiokbps.Enabled = true;
                labelSampleRate.Enabled = true;
                comboBoxSampleRate.Enabled = true;
                labelAudioHz.Enabled = true;


                List<string> channels = CodecTable.GetAudioChannels(selectedOutput.OutputType, selectedOutput.OutputProfileId, audioStream.CodecName, JobFile.JobMan.jobMan.selectedJob.ExpertMode);
                if (JobFile.JobMan.jobMan.selectedJob.ExpertMode && channels.IndexOf(audioStream.Channels) == -1) channels.Add(audioStream.Channels);
                SetComboBoxItems(comboBoxChannels, channels, false, audioStream.Channels);
                // Read after SetComboBoxItems on purpose. If the old channel was not offered, the
                // combo falls back to its first item and comboBoxChannels_SelectedIndexChanged
                // stores that item. The bitrate lookup therefore uses the channel actually shown.
                string channel = audioStream.Channels; // set us to channel we are set to right now

                List<string> audioBitrates = new List<string>();
                // CodecTable gives bits per second. BitrateToPretty turns each value into the same
                // kbps text later passed as the selected value, so IndexOf can match them; 128000
                // becomes the text built from "128.000".
                foreach (int bitrate in CodecTable.GetAudioBitrates(selectedOutput.OutputType, selectedOutput.OutputProfileId, audioStream.CodecName, channel, JobFile.JobMan.jobMan.selectedJob.ExpertMode))
                    audioBitrates.Add(BitrateToPretty(bitrate));
                if (JobFile.JobMan.jobMan.selectedJob.ExpertMode && audioBitrates.IndexOf(BitrateToPretty(audioStream.Bitrate)) == -1) audioBitrates.Add(BitrateToPretty(audioStream.Bitrate));
                // The first two bitrate entries are dropped for this codec. The list must hold at
                // least two entries, because RemoveAt(0) on an empty list throws
                // ArgumentOutOfRangeException.
                if (audioStream.CodecName.Equals("RealAudio AAC")) // special case remove VBR bitrates for Real audio AAC
                {
                    audioBitrates.RemoveAt(0);
                    audioBitrates.RemoveAt(0);
                }
                SetComboBoxItems(comboBoxAudioAvgBitrate, audioBitrates, false, BitrateToPretty(audioStream.Bitrate));

                // Like the channel, audioStream.Bitrate is read after the bitrate combo was
                // filled, so a fallback chosen by comboBoxAudioAvgBitrate_SelectedIndexChanged is
                // already stored here.
                List<string> samplerateIds = CodecTable.GetAudioSamplerateIds(selectedOutput.OutputType, selectedOutput.OutputProfileId, audioStream.CodecName, channel, audioStream.Bitrate, JobFile.JobMan.jobMan.selectedJob.ExpertMode);
                // A sample rate of 0 is shown as Auto. comboBoxSampleRate_SelectedIndexChanged
                // maps Auto back to 0, so the stream never holds the Auto text.
                for (int i = 0; i < samplerateIds.Count; i++)
                    if (samplerateIds[i] == "0") samplerateIds[i] = Auto;
                string samplerateId;
                if (audioStream.Samplerate == 0) samplerateId = Auto;
                else samplerateId = audioStream.Samplerate.ToString();
                if (JobFile.JobMan.jobMan.selectedJob.ExpertMode && samplerateIds.IndexOf(samplerateId) == -1) samplerateIds.Add(samplerateId);
                // This is the only list filled with setCurrentIfNotSet true. The previous
                // selection is kept first, and then samplerateId overrides it when present.
                SetComboBoxItems(comboBoxSampleRate, samplerateIds, true, samplerateId); //if null set to 0, which is auto
            }
        }

        /// <summary>
        /// Central refresh that the handlers call after changing a value. The counter makes it
        /// non-reentrant: a call made while DisableCheckFormValues is above zero does nothing.
        /// Guarded handlers fired by the list rebuilds return early. Unguarded ones, such as
        /// channels or bitrate, store their value, but their nested refresh returns at once. The
        /// audio, video and advanced video refreshes run in that order, and applyToAllOutput then
        /// copies the result to other outputs when enabled.
        /// </summary>
        public void UpdateControlOptionsBasedOnConstraints()
        {
            if (DisableCheckFormValues > 0)
            {
                return;
            }
            DisableCheckFormValues++;

            // Setting Text would otherwise fire comboBoxOutputPreset_SelectedIndexChanged and
            // reload a template just because the current name is displayed.
            m_disableComboBoxOutputPresetSelectedChangeMsg = true;

            string audienceName = selectedOutput.Audiences[0].Name;
            // Saved presets carry the User_Defined_Audience suffix in their audience name, while
            // the combo item is added without it (see buttonSaveOutputSettings_Click). Stripping
            // the suffix lets the text match that item.
            if (audienceName.Contains(User_Defined_Audience))
            {
                audienceName = audienceName.Replace(User_Defined_Audience, "");
            }
            comboBoxOutputPreset.Text = audienceName;
            m_disableComboBoxOutputPresetSelectedChangeMsg = false;

            updateAudioControlOptionsBasedOnConstraints();
            updateVideoControlOptionsBasedOnConstraints();
            updateAdvancedVideoControlOptionsBasedOnConstraints();
            applyToAllOutput();
            DisableCheckFormValues--;
        }

        /// <summary>
        /// Converts bits per second to a kbps string with three decimals, then tidies it with
        /// Utils.StripUnnecessaryDecimals. For example, 96000 formats as "96.000" and 22050 as
        /// "22.050" before tidying. Zero becomes NA, which PrettyToBitrate maps back to 0.
        /// </summary>
        private string BitrateToPretty(int bitrate)
        {
            if (bitrate == 0)
                return NA;
            string shortBitrate = String.Format("{0:F3}", ((double)bitrate) / 1000);
            shortBitrate = Utils.StripUnnecessaryDecimals(shortBitrate);
            return shortBitrate;
        }

        /// <summary>
        /// Replaces the combo's items only when the new list differs in count or order, so an
        /// unchanged list keeps its selection and raises no selection events from clearing.
        /// Selection is then settled in steps: restore the old item (optional), apply the requested
        /// value if present, and fall back to index 0. Finally, the combo is disabled when it is
        /// empty or its only item is "na" in any case.
        /// </summary>
        public void SetComboBoxItems(ComboBox comboBox, List<string> items, bool setCurrentIfNotSet, string newValueIfNotNull)
        {
            //save off selected index
            bool changed = false;
            // Captured before any clearing, because Clear discards the selection.
            string itemSelected = (string)(comboBox.SelectedItem);

            //copy all the items into the comboBox list if they aren't already in 
            if (items.Count != comboBox.Items.Count)
                changed = true;
            else
            {
                // Items are compared by string value and position. A list holding duplicates is
                // added without them, so it never matches the combo afterwards and is rebuilt on
                // every call.
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i] != (string)comboBox.Items[i])
                    {
                        changed = true;
                        break;
                    }
                }
            }
            if (changed)
            {
                // The index is cleared before Clear so the selection change happens while the old
                // items still exist.
                comboBox.SelectedIndex = -1;
                comboBox.Items.Clear();
                foreach (String item in items)
                    if (comboBox.Items.IndexOf(item) == -1)
                        comboBox.Items.Add(item);
            }

            //if previous item is not set then we reset our selected index to what it used to be
            if (setCurrentIfNotSet)
            {
                // Only restores when the old text is still among the new items; otherwise the
                // first item is picked.
                if (itemSelected != null && comboBox.Items.IndexOf(itemSelected) != -1)
                    comboBox.SelectedIndex = comboBox.Items.IndexOf(itemSelected);
                if (comboBox.SelectedIndex == -1 && comboBox.Items.Count > 0)// if we still aren't set we set it to the first item
                    comboBox.SelectedIndex = 0;
            }

            //if new value is not null then we try to set the selected value to what was requested
            if (newValueIfNotNull != null)
            {
                // Runs after the restore step, so a requested value found in the list wins over
                // the restored one. When the value is missing, whatever the earlier steps chose
                // stays, or index 0 is used.
                int index = comboBox.Items.IndexOf(newValueIfNotNull);
                if (index != -1)
                    comboBox.SelectedIndex = index;
                if (comboBox.SelectedIndex == -1 && comboBox.Items.Count > 0)// if we still aren't set we set it to the first item
                    comboBox.SelectedIndex = 0;
            }

            //if there are no items in the list then disable the combobox
            if (comboBox.Items.Count <= 0)
                comboBox.Enabled = false;
            else if (comboBox.Items.Count == 1 && comboBox.Items[0].ToString().ToLowerInvariant() == "na")
                comboBox.Enabled = false; // if the only option would be NA then disable it
            else
                comboBox.Enabled = true;
        }

        /// <summary>
        /// Ignored during a refresh and when nothing is selected. None turns video off; any other
        /// entry turns it on and stores the entry as DisplayedName. Picking the value already
        /// stored returns without marking the job. The full refresh at the end also reruns the
        /// audio refresh, where RMHD forces its audio codec.
        /// </summary>
        private void comboBoxVideoEncoder_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (DisableCheckFormValues > 0)
            {
                return;
            }	

            JobFile.VideoStream videoStream = selectedOutput.Audiences[0].VideoStream;
			string codec;
            if ( comboBoxVideoEncoder.SelectedItem == null)
                return;
            codec = (string)comboBoxVideoEncoder.SelectedItem;
            // sets the video codec
            if (codec == None)
            {
                if (!videoStream.Enabled)
                    return;//nothing changed
                videoStream.Enabled = false;
            }
            else
            {
                if (videoStream.Enabled && videoStream.DisplayedName == (string)comboBoxVideoEncoder.SelectedItem)
                    return;//nothing changed
                videoStream.Enabled = true;
                videoStream.DisplayedName = (string)comboBoxVideoEncoder.SelectedItem;

                // RMHD forces NORMAL frame rate mode and clamps the stored key frame interval. It
                // also narrows the up-down's range, which other codecs widen back to 100.
                if (videoStream.DisplayedName == "RMHD")// special case for RMHD
                {
                    videoStream.FrameRateMode = JobFile.VideoStream.FrameRateModeEnum.NORMAL;
					// make sure they don't specify a max keyframe interval which is more than the RMHD maximum
					if ( videoStream.MaxKeyFrameInterval > RMHDMaxkeyFrameInterval )
						videoStream.MaxKeyFrameInterval = RMHDMaxkeyFrameInterval;
					numericUpDownMaxkeyFrameInterval.Maximum = 5;
                }
                else
                {
					numericUpDownMaxkeyFrameInterval.Maximum = (decimal)( 100.0 );
                }
            }

			JobFile.Top job = JobFile.JobMan.jobMan.selectedJob;
			job.Status = JobFile.Top.JobStatus.UNDO; // forces a resubmit and verify
			UpdateControlOptionsBasedOnConstraints();
		}

        /// <summary>
        /// The up-down shows kbps and the stream stores bits per second. The decimal is cast to int
        /// before multiplying, so 500.7 is stored as 500000. Raising the average above the maximum
        /// lifts the maximum too.
        /// </summary>
        private void numericUpDownVideoAvgBitRate_ValueChanged(object sender, System.EventArgs e)
        {
            if (DisableCheckFormValues > 0)
            {
                return;
            }

            JobFile.VideoStream vd = selectedOutput.Audiences[0].VideoStream;
            if (vd.AvgBitrate == (int)numericUpDownVideoAvgBitRate.Value * 1000)
                return; // no change
            JobFile.Top job = JobFile.JobMan.jobMan.selectedJob;
            job.Status = JobFile.Top.JobStatus.UNDO;
            vd.AvgBitrate = (int)numericUpDownVideoAvgBitRate.Value * 1000;
            if (vd.AvgBitrate > vd.MaxBitrate)
            {
                vd.MaxBitrate = vd.AvgBitrate;
                // MaxBitrate is stored before the up-down is set, so
                // numericUpDownMaxBitrate_ValueChanged sees no difference and returns.
                numericUpDownMaxBitrate.Value = vd.MaxBitrate / 1000;
            }
            CheckCombinedAudioVideoBitrateConstraint(numericUpDownVideoAvgBitRate);
            applyToAllOutput();
        }

        /// <summary>
        /// Enforces maxCombinedAudioVideoBitrate, where 0 means no cap, only while both streams are
        /// enabled. If the audio changed, video average and maximum are cut to leave room. If a
        /// video value changed, audio steps down through its allowed bitrates instead. For example,
        /// with a cap of 1000000, audio 128000 and a video average of 950000, the average becomes
        /// 872000 and the up-down shows 872.
        /// </summary>
        private void CheckCombinedAudioVideoBitrateConstraint(Control changedControl)
        {
            if (maxCombinedAudioVideoBitrate == 0)
                return; //doesn't apply to us
            JobFile.VideoStream videoStream = selectedOutput.Audiences[0].VideoStream;
            JobFile.AudioStream audioStream = selectedOutput.Audiences[0].AudioStream;

            if (!videoStream.Enabled || !audioStream.Enabled)
                return;//only applies when both audio and video are enabled


            if (changedControl == comboBoxAudioAvgBitrate)
            {
                // try reducing video avg bitrate but not max bitrate and max bitrate frame size
                if ((videoStream.AvgBitrate + audioStream.Bitrate) > maxCombinedAudioVideoBitrate)
                {
                    videoStream.AvgBitrate = maxCombinedAudioVideoBitrate - audioStream.Bitrate;
                    // Setting Value fires numericUpDownVideoAvgBitRate_ValueChanged. When the
                    // stored value is a whole number of kbps, that handler finds it unchanged and
                    // returns.
                    numericUpDownVideoAvgBitRate.Value = videoStream.AvgBitrate / 1000;
                }
                if ((videoStream.MaxBitrate + audioStream.Bitrate) > maxCombinedAudioVideoBitrate)
                {
                    videoStream.MaxBitrate = maxCombinedAudioVideoBitrate - audioStream.Bitrate;
                    numericUpDownMaxBitrate.Value = videoStream.MaxBitrate / 1000;
                }
            }
            else if (changedControl == numericUpDownVideoAvgBitRate)
            {
                // the user changed the video bitrate, lets try to reduce our audio bitrate
                List<int> bitrates = new List<int>();
                // Steps down one allowed audio bitrate at a time until the sum fits or the lowest
                // is reached. With the list 32000, 64000, 128000, audio 128000, video 900000 and a
                // cap of 1000000, audio drops to 64000 (total 964000) and stops. If the current
                // bitrate is not in the list, offset is -1 and nothing changes.
                bitrates.AddRange(CodecTable.GetAudioBitrates(selectedOutput.OutputType, selectedOutput.OutputProfileId, audioStream.CodecName, audioStream.Channels, JobFile.JobMan.jobMan.selectedJob.ExpertMode));
                bitrates.Sort();//make sure high bitrates are last so we can reduce them
                int offset = bitrates.IndexOf(audioStream.Bitrate);
                while (offset != -1 && offset > 0 && (videoStream.AvgBitrate + audioStream.Bitrate) > maxCombinedAudioVideoBitrate)
                {
                    offset--;//try reducing the bitrate
                    audioStream.Bitrate = bitrates[offset];
                }
                // Setting SelectedItem fires comboBoxAudioAvgBitrate_SelectedIndexChanged. That
                // handler compares against audioStream.Bitrate, which has already been updated
                // here.
                comboBoxAudioAvgBitrate.SelectedItem = BitrateToPretty(audioStream.Bitrate);
            }
            else if (changedControl == numericUpDownMaxBitrate)
            {
                // the user changed the video bitrate, lets try to reduce our audio bitrate
                List<int> bitrates = new List<int>();
                // Same stepping as above, but measured against the video maximum instead of the
                // average.
                bitrates.AddRange(CodecTable.GetAudioBitrates(selectedOutput.OutputType, selectedOutput.OutputProfileId, audioStream.CodecName, audioStream.Channels, JobFile.JobMan.jobMan.selectedJob.ExpertMode));
                bitrates.Sort();//make sure high bitrates are last so we can reduce them
                int offset = bitrates.IndexOf(audioStream.Bitrate);
                while (offset != -1 && offset > 0 && (videoStream.MaxBitrate + audioStream.Bitrate) > maxCombinedAudioVideoBitrate)
                {
                    offset--;//try reducing the bitrate
                    audioStream.Bitrate = bitrates[offset];
                }
                comboBoxAudioAvgBitrate.SelectedItem = BitrateToPretty(audioStream.Bitrate);
            }
        }

        /// <summary>
        /// Guarded by DisableEvents, a different counter from DisableCheckFormValues, so it still
        /// runs during a constraint refresh. Only edits made outside a refresh set the priority
        /// flag.
        /// </summary>
        private void numericUpDownVideoFrameRate_ValueChanged(object sender, System.EventArgs e)
        {
            if (DisableEvents > 0)
            {
                return;
            }

            JobFile.VideoStream vd = selectedOutput.Audiences[0].VideoStream;

            // The decimal is converted to double and compared exactly; any difference counts as a
            // change.
            if (vd.MaxFramerate == (double)numericUpDownVideoFrameRate.Value)
                return;
            JobFile.Top job = JobFile.JobMan.jobMan.selectedJob;
            job.Status = JobFile.Top.JobStatus.UNDO;
            vd.MaxFramerate = (double)numericUpDownVideoFrameRate.Value;
			if (DisableCheckFormValues == 0)
            {
                //set bool to true, so later we end up overriding the frame rate, if the user sets the resolution.
                prioritizeFrameRateConstraintsOverResolution = true;
			}

            UpdateControlOptionsBasedOnConstraints();
        }
        
		/// <summary>
		/// The priority flag is cleared before the no-change check, so even a same-size event
		/// outside a refresh hands priority back to resolution. This handler and the frame rate
		/// handler each flip the flag, and the latest edit decides.
		/// </summary>
		private void frameSizeUserControl_FrameSizeChanged(FrameSizeControl.FrameSizeChangedEventArgs ev)
        {
            JobFile.VideoStream vd = selectedOutput.Audiences[0].VideoStream;
            if (DisableCheckFormValues == 0)
                {
                    //set bool to  false, so later don't end up overriding the resolution either.
                    prioritizeFrameRateConstraintsOverResolution = false;
                }

            if (vd.OutputWidth == ev.NewSize.Width && vd.OutputHeight == ev.NewSize.Height)
                return;

            vd.OutputWidth = ev.NewSize.Width;
            vd.OutputHeight = ev.NewSize.Height;

            JobFile.Top job = JobFile.JobMan.jobMan.selectedJob;
            job.Status = JobFile.Top.JobStatus.UNDO;
	
            UpdateControlOptionsBasedOnConstraints();
        }

        /// <summary>
        /// Changes here and in the handlers below only touch settings no other list depends on, so
        /// they copy to other outputs without a full refresh.
        /// </summary>
        private void checkBoxFrameHQResize_CheckedChanged(object sender, System.EventArgs e)
        {
            JobFile.VideoStream vd = selectedOutput.Audiences[0].VideoStream;
            if (vd.ResizeQuality == checkBoxFrameHQResize.Checked)
                return;
            vd.ResizeQuality = checkBoxFrameHQResize.Checked;
            JobFile.Top job = JobFile.JobMan.jobMan.selectedJob;
            job.Status = JobFile.Top.JobStatus.UNDO;
            applyToAllOutput();
        }

        /// <summary>
        /// The selected index is cast straight to the enum, so the combo's item order must match
        /// the enum's numeric values. The HIGH initial value is replaced on the next line.
        /// </summary>
        private void comboBoxEncodingComplexity_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            JobFile.VideoStream vd = selectedOutput.Audiences[0].VideoStream;
            JobFile.VideoStream.EncodingComplexityEnum comp = JobFile.VideoStream.EncodingComplexityEnum.HIGH;
            comp = (JobFile.VideoStream.EncodingComplexityEnum)comboBoxEncodingComplexity.SelectedIndex;
            if (vd.EncodingComplexity == comp)
                return;
            JobFile.Top job = JobFile.JobMan.jobMan.selectedJob;
            job.Status = JobFile.Top.JobStatus.UNDO;
            vd.EncodingComplexity = comp;
            applyToAllOutput();
        }

        /// <summary>
        /// Like the complexity combo, this relies on the item order matching FrameRateModeEnum's
        /// numeric values.
        /// </summary>
        private void comboBoxFrameRateMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            JobFile.VideoStream vd = selectedOutput.Audiences[0].VideoStream;
            if ((int)vd.FrameRateMode == comboBoxFrameRateMode.SelectedIndex)
                return;
            JobFile.Top job = JobFile.JobMan.jobMan.selectedJob;
            job.Status = JobFile.Top.JobStatus.UNDO;
			vd.FrameRateMode = (JobFile.VideoStream.FrameRateModeEnum)comboBoxFrameRateMode.SelectedIndex;
			applyToAllOutput();
        }

        /// <summary>
        /// A full refresh runs only when the rate control method actually changed.
        /// </summary>
        private void checkBoxVBR_CheckedChanged(object sender, System.EventArgs e)
        {
            if (ApplyRateControlChange())
                UpdateControlOptionsBasedOnConstraints();
        }

        /// <summary>
        /// Maps two checkboxes onto three methods. VBR unchecked gives CBR whatever the target
        /// quality box says; VBR alone gives VBR_BITRATE; VBR with target quality gives
        /// VBR_QUALITY. Returns true and marks the job UNDO only when the stored method changes.
        /// </summary>
        private bool ApplyRateControlChange()
        {
            JobFile.VideoStream vd = selectedOutput.Audiences[0].VideoStream;

            if (!checkBoxVBR.Checked)
            {
                if (vd.RateControlMethod != JobFile.VideoStream.RateControlMethodEnum.CBR)
                {
                    vd.RateControlMethod = JobFile.VideoStream.RateControlMethodEnum.CBR;
                    JobFile.Top job = JobFile.JobMan.jobMan.selectedJob;
                    job.Status = JobFile.Top.JobStatus.UNDO;
                    return true;
                }
            }
            else
            {
                if (!checkBoxTargetQuality.Checked)
                {
                    if (vd.RateControlMethod != JobFile.VideoStream.RateControlMethodEnum.VBR_BITRATE)
                    {
                        vd.RateControlMethod = JobFile.VideoStream.RateControlMethodEnum.VBR_BITRATE;
                        JobFile.Top job = JobFile.JobMan.jobMan.selectedJob;
                        job.Status = JobFile.Top.JobStatus.UNDO;
                        return true;                        
                    }
                }
                else
                {
                    if (vd.RateControlMethod != JobFile.VideoStream.RateControlMethodEnum.VBR_QUALITY)
                    {
                        vd.RateControlMethod = JobFile.VideoStream.RateControlMethodEnum.VBR_QUALITY;
                        JobFile.Top job = JobFile.JobMan.jobMan.selectedJob;
                        job.Status = JobFile.Top.JobStatus.UNDO;
                        return true;
                    }
                }
            }
            
            return false;
        }

        /// <summary>
        /// Mirrors the average bitrate handler. Lowering the maximum below the average pulls the
        /// average down with it: a maximum of 400 kbps against a 500000 average leaves both at
        /// 400000.
        /// </summary>
        private void numericUpDownMaxBitrate_ValueChanged(object sender, System.EventArgs e)
        {
            if (DisableCheckFormValues > 0)
            {
                return;
            }

            JobFile.VideoStream vd = selectedOutput.Audiences[0].VideoStream;
            if (vd.MaxBitrate == (int)numericUpDownMaxBitrate.Value * 1000)
                return; // no change
            JobFile.Top job = JobFile.JobMan.jobMan.selectedJob;
            job.Status = JobFile.Top.JobStatus.UNDO;
            vd.MaxBitrate = (int)numericUpDownMaxBitrate.Value * 1000; // save off the max video bitrate
            if (vd.AvgBitrate > vd.MaxBitrate)
            {
                //adjust the avg bitrate if the max bitrate is lower then it
                vd.AvgBitrate = vd.MaxBitrate;
                // AvgBitrate is stored first, so the average handler fired by this Value change
                // sees no difference and returns.
                numericUpDownVideoAvgBitRate.Value = vd.AvgBitrate / 1000;
            }
            CheckCombinedAudioVideoBitrateConstraint(numericUpDownMaxBitrate);
            applyToAllOutput();
        }

        private void numericUpDownTargetQuality_ValueChanged(object sender, System.EventArgs e)
        {
            JobFile.VideoStream vd = selectedOutput.Audiences[0].VideoStream;
            if (vd.Quality == (int)numericUpDownTargetQuality.Value)
                return;
            JobFile.Top job = JobFile.JobMan.jobMan.selectedJob;
            job.Status = JobFile.Top.JobStatus.UNDO;
            vd.Quality = (int)numericUpDownTargetQuality.Value;
            applyToAllOutput();
        }

        private void numericUpDownMaxVideoBuffer_ValueChanged(object sender, System.EventArgs e)
        {
            JobFile.VideoStream vd = selectedOutput.Audiences[0].VideoStream;
            if (vd.MaxVideoBufferTime == (double)numericUpDownMaxVideoBuffer.Value)
                return;
			JobFile.Top job = JobFile.JobMan.jobMan.selectedJob;
			job.Status = JobFile.Top.JobStatus.UNDO;
			double newValue = (double)numericUpDownMaxVideoBuffer.Value; 
			vd.MaxVideoBufferTime = newValue;
			applyToAllOutput();
		}

        /// <summary>
        /// Unlike the guarded handlers, this runs during refreshes too, so a Value change made by
        /// code is written to the stream.
        /// </summary>
        private void numericUpDownMaxkeyFrameInterval_ValueChanged(object sender, System.EventArgs e)
        {
            JobFile.VideoStream vd = selectedOutput.Audiences[0].VideoStream;
            if (vd.MaxKeyFrameInterval == (double)numericUpDownMaxkeyFrameInterval.Value)
                return;
            JobFile.Top job = JobFile.JobMan.jobMan.selectedJob;
            job.Status = JobFile.Top.JobStatus.UNDO;
            vd.MaxKeyFrameInterval = (double)numericUpDownMaxkeyFrameInterval.Value;
            applyToAllOutput();
        }

        #region Audio
        /// <summary>
        /// Mirrors the video encoder handler: None disables audio, and any other entry enables it
        /// and stores the codec. After a real change, the refresh rebuilds channels, bitrates and
        /// sample rates for the new codec.
        /// </summary>
        private void comboBoxAudioEncoder_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (DisableCheckFormValues > 0)
            {
                return;
            }
			string codec;
			if ( comboBoxAudioEncoder.SelectedItem == null)
                return;
            codec = (string)comboBoxAudioEncoder.SelectedItem;
            //sets the audio codec
            JobFile.AudioStream audioStream = selectedOutput.Audiences[0].AudioStream;
            if(codec == None)
            {
                if (!audioStream.Enabled)
                    return;//nothing changed
                audioStream.Enabled = false;
            }
            else
            {
                if (audioStream.Enabled && audioStream.CodecName == (string)comboBoxAudioEncoder.SelectedItem)
                    return;
                audioStream.Enabled=true;
                audioStream.CodecName = (string)comboBoxAudioEncoder.SelectedItem;
            }
            JobFile.Top job = JobFile.JobMan.jobMan.selectedJob;
            job.Status = JobFile.Top.JobStatus.UNDO;
            UpdateControlOptionsBasedOnConstraints();
        }

        /// <summary>
        /// Has no DisableCheckFormValues guard. During a refresh, a first-item fallback chosen by
        /// SetComboBoxItems is written to the stream, while the nested refresh returns at once
        /// because the counter is raised.
        /// </summary>
        private void comboBoxChannels_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            JobFile.AudioStream audioStream = selectedOutput.Audiences[0].AudioStream;
            string channel = (string)comboBoxChannels.SelectedItem;
            if (channel == null)
                return;
            if(audioStream.Channels == channel)
                return;
            audioStream.Channels = channel;
            JobFile.Top job = JobFile.JobMan.jobMan.selectedJob;
            job.Status = JobFile.Top.JobStatus.UNDO;
            UpdateControlOptionsBasedOnConstraints();
        }

        /// <summary>
        /// The refresh runs before the cap check, so the bitrate lists are settled first. Then the
        /// audio branch of CheckCombinedAudioVideoBitrateConstraint trims the video values to fit.
        /// </summary>
        private void comboBoxAudioAvgBitrate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            JobFile.AudioStream audioStream = selectedOutput.Audiences[0].AudioStream;
            string shortBitrate = (string)comboBoxAudioAvgBitrate.SelectedItem;
            if (shortBitrate == null)
                return;
            if (audioStream.Bitrate == PrettyToBitrate(shortBitrate))
                return;
            audioStream.Bitrate = PrettyToBitrate(shortBitrate);
            JobFile.Top job = JobFile.JobMan.jobMan.selectedJob;
            job.Status = JobFile.Top.JobStatus.UNDO;
            UpdateControlOptionsBasedOnConstraints();
            CheckCombinedAudioVideoBitrateConstraint(comboBoxAudioAvgBitrate);
            applyToAllOutput();
        }

        /// <summary>
        /// Items other than Auto come from CodecTable sample rate ids or Samplerate.ToString(), and
        /// are expected to parse as Int32.
        /// </summary>
        private void comboBoxSampleRate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
			if ( comboBoxSampleRate.SelectedItem == null)
				return;
			string strSampleRate = (string)comboBoxSampleRate.SelectedItem;
            JobFile.AudioStream audioStream = selectedOutput.Audiences[0].AudioStream;
            if (strSampleRate == Auto)
            {
                if (audioStream.Samplerate == 0)
                    return;
                audioStream.Samplerate = 0;
            }
            else
            {
                if (audioStream.Samplerate == Int32.Parse(strSampleRate))
                    return;
                audioStream.Samplerate = Int32.Parse(strSampleRate);
            }
            JobFile.Top job = JobFile.JobMan.jobMan.selectedJob;
            job.Status = JobFile.Top.JobStatus.UNDO;
            UpdateControlOptionsBasedOnConstraints();
        }

        /// <summary>
        /// Inverse of BitrateToPretty: NA becomes 0 and "128" becomes 128000. The product is
        /// truncated by the int cast, and Double.Parse uses the current culture, like the
        /// String.Format that produced the text.
        /// </summary>
        private int PrettyToBitrate(string shortBitrate)
        {
            if (shortBitrate == NA)
                return 0;
            else
                return (int)(Double.Parse(shortBitrate) * 1000);
        }
        #endregion

        #region encoding options
        /// <summary>
        /// Checking the box asks for OK or Cancel. OK turns propagation on and pushes the current
        /// settings at once. Cancel unchecks the box, which re-enters this handler through the else
        /// branch. Unchecking only stops later propagation; outputs already copied keep their
        /// settings.
        /// </summary>
        private void checkBoxOutputApplyToAll_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxOutputApplyToAll.Checked)
            {
                if (System.Windows.Forms.MessageBox.Show("该设定会应用到所有的输出文件，输出文件之前的设定将丢失",
                    "应用到所有输出文件", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                {
                    m_isApplyToAllOutput = true;
                    applyToAllOutput();
                }
                else
                {
                    checkBoxOutputApplyToAll.Checked = false;
                }
            }
            else 
            {
                m_isApplyToAllOutput = false;
            }
        }

        /// <summary>
        /// Does nothing unless apply-to-all is on. It marks every job UNDO, including the selected
        /// one, and copies EnableTwoPass to the other jobs. Every output except the selected one
        /// gets the selected clip info entries and, if anything differs, a clone of the selected
        /// audience.
        /// </summary>
        private void applyToAllOutput()
        {
            // List view rows follow the jobs' outputs laid end to end. This running total is the
            // row of each job's first output: if job 0 has 2 outputs, job 1's second output is row
            // 2 + 1 = 3.
            int excludeTopIndex = 0;
            if (m_isApplyToAllOutput)
            {
                foreach (JobFile.Top job in JobFile.JobMan.jobMan.listJobs)
                    {
                    job.Status = JobFile.Top.JobStatus.UNDO;
                    bool isExcludeTopIndex = false;
					if (JobFile.JobMan.jobMan.listJobs.IndexOf(job) == JobFile.JobMan.jobMan.listJobs.IndexOf(JobFile.JobMan.jobMan.selectedJob))
                        {
                        isExcludeTopIndex = true;
                        }
                        else
                        {
						job.EnableTwoPass = JobFile.JobMan.jobMan.selectedJob.EnableTwoPass;                       
                        }
					foreach (JobFile.Output output in job.OutputSection.Outputs)
                        {
                        if (!isExcludeTopIndex || job.OutputSection.Outputs.IndexOf(output) != job.OutputSection.Outputs.IndexOf(selectedOutput))
                        {                        
                            int index = excludeTopIndex + job.OutputSection.Outputs.IndexOf(output);
                            listViewOutput.Items[index].SubItems[1].Text = job.GetStatusString(job.Status);
                            // Only entries present in the selected output are copied. Entries that
                            // exist only in the target output are left as they are.
                            List<string> lstEntryNames = this.selectedOutput.ClipInfo.GetEntryNames();
                            bool isClipInfoEqual = true;
							foreach (string entryName in lstEntryNames)
                            {
                                if (!output.ClipInfo.Contains(entryName) || output.ClipInfo.GetEntry(entryName) != selectedOutput.ClipInfo.GetEntry(entryName))
                                {
                                    isClipInfoEqual = false;
                                    output.ClipInfo.SetEntry(entryName, selectedOutput.ClipInfo.GetEntry(entryName), "eng");
                                }
                            }

                            // Differing clip info alone is enough to replace the audience. The
                            // target's file extension is then changed to match the selected
                            // output, and the list view's first column is updated to the new name.
                            if (!isClipInfoEqual || !isEqual(selectedOutput.Audiences[0], output.Audiences[0]))
							{
                                output.Audiences.RemoveAt(0);
                                output.Audiences.Add(selectedOutput.Audiences[0].Clone());
                                if (Path.GetExtension(output.FileDestination.FileName) != Path.GetExtension(selectedOutput.FileDestination.FileName))
                                {
                                    string strFilename = Path.ChangeExtension(output.FileDestination.FileName, Path.GetExtension(selectedOutput.FileDestination.FileName));
                                    output.FileDestination.FileName = strFilename;
                                    listViewOutput.Items[index].SubItems[0].Text = strFilename;
                                }
                            }
                        }
                        }
					excludeTopIndex += job.OutputSection.Outputs.Count;
                    }
				}
			}

		/// <summary>
		/// Returns true for the same object, otherwise compares only the audio and video fields
		/// listed below. Fields not checked here, such as Name, are ignored, so audiences that
		/// differ only by name count as equal.
		/// </summary>
		private bool isEqual(JobFile.Audience audienceA, JobFile.Audience audienceB)
        {
            if (audienceA == audienceB)
                return true;

            JobFile.AudioStream audioStreamA = audienceA.AudioStream;
            JobFile.AudioStream audioStreamB = audienceB.AudioStream;
            
            //音频参数
            if (audioStreamA.Bitrate != audioStreamB.Bitrate || audioStreamA.Channels != audioStreamB.Channels)
				{
                return false;
            }
            if (audioStreamA.Enabled != audioStreamB.Enabled || audioStreamA.CodecName != audioStreamB.CodecName || audioStreamA.Samplerate != audioStreamB.Samplerate)
            {
                return false;
            }

            JobFile.VideoStream videoStreamA = audienceA.VideoStream;
            JobFile.VideoStream videoStreamB = audienceB.VideoStream;

            //视频参数
            if (videoStreamA.Enabled != videoStreamB.Enabled || videoStreamA.DisplayedName != videoStreamB.DisplayedName || videoStreamA.AvgBitrate != videoStreamB.AvgBitrate)
            {
                return false;
            }
            if (videoStreamA.MaxFramerate != videoStreamB.MaxFramerate || videoStreamA.ResizeQuality != videoStreamB.ResizeQuality || videoStreamA.EncodingComplexity != videoStreamB.EncodingComplexity)
            {
                return false;
            }
            if (videoStreamA.FrameRateMode != videoStreamB.FrameRateMode || videoStreamA.OutputHeight != videoStreamB.OutputHeight || videoStreamA.OutputWidth != videoStreamB.OutputWidth)
            {
                return false;
            }
            if (videoStreamA.RateControlMethod != videoStreamB.RateControlMethod || videoStreamA.MaxBitrate != videoStreamB.MaxBitrate || videoStreamA.Quality != videoStreamB.Quality)
            {
                return false;
            }
            if (videoStreamA.MaxVideoBufferTime != videoStreamB.MaxVideoBufferTime || videoStreamA.MaxKeyFrameInterval != videoStreamB.MaxKeyFrameInterval)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Ignored while UpdateControlOptionsBasedOnConstraints sets the combo text. A template
        /// matches the chosen item either by its plain name or by that name plus
        /// User_Defined_Audience, which is how saved presets are named.
        /// </summary>
        private void comboBoxOutputPreset_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_disableComboBoxOutputPresetSelectedChangeMsg)
            {
                return;
            }
            if (selectedOutput != null)
            {
                string inputAudienceName = comboBoxOutputPreset.SelectedItem.ToString();
                // For a saved preset the stored name carries the suffix, so this early return does
                // not fire. In that case the isEqual check below is what stops a reload when the
                // settings are already the same.
                if (selectedOutput.Audiences[0].Name == inputAudienceName)
                {
                    return;
                }
                foreach (JobFile.Audience audience in m_templateAudiences)
                {
                    if (audience.Name == inputAudienceName 
                        || audience.Name == inputAudienceName + User_Defined_Audience)
                    {
                        // A template with identical settings is not applied, so the current
                        // audience and its name are kept.
                        if (!isEqual(audience, selectedOutput.Audiences[0]))
                        {
                            JobFile.Top job = JobFile.JobMan.jobMan.selectedJob;
                            job.Status = JobFile.Top.JobStatus.UNDO;
                            selectedOutput.Audiences.RemoveAt(0);
                            selectedOutput.Audiences.Add(audience.Clone());
                            UpdateControlOptionsBasedOnConstraints();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The typed preset name must differ from every default preset name. The saved clone gets
        /// the User_Defined_Audience suffix and is written as a .rpad file in the template
        /// directory, resolved against Program.BaseDirectory. The selected output's own audience
        /// keeps its name.
        /// </summary>
        private void buttonSaveOutputSettings_Click(object sender, System.EventArgs e)
        {
            string audienceName = comboBoxOutputPreset.Text;

            foreach (string defaultAudienceName in m_defaultAudienceList )
            {
                if (defaultAudienceName == audienceName)
                {
                    System.Windows.Forms.MessageBox.Show(audienceName + " 与默认的输出预设值名字冲突，请改用其他名字。", "名字冲突", System.Windows.Forms.MessageBoxButtons.OK);
                    // Sets the selection length to the name's length after the conflict message.
                    comboBoxOutputPreset.SelectionLength = audienceName.Length;
                    return;
                }
            }

            JobFile.Audience cloneAudienceForTemplate = selectedOutput.Audiences[0].Clone();
            cloneAudienceForTemplate.Name = audienceName + User_Defined_Audience;
            string fileFullName = PreferencesFile.Preferences.DefaultAudienceTemplateDirectory + "\\" + cloneAudienceForTemplate.Name + ".rpad";
            fileFullName = Utils.RelativeToAbsolute(Program.BaseDirectory, fileFullName);

            string strError = "";
            bool isSaved = cloneAudienceForTemplate.SerializeAudienceTemplate(fileFullName, out strError);
            if (isSaved)
            {
                // Removes an older template with the same name so the list holds one entry per
                // name. The break is required because changing a List during foreach makes the
                // next MoveNext throw InvalidOperationException.
                foreach(JobFile.Audience audience in m_templateAudiences)
                {
                    if ( audience.Name == cloneAudienceForTemplate.Name )
                    {
                        m_templateAudiences.Remove(audience);
                        break;
                    }
                }
                m_templateAudiences.Add(cloneAudienceForTemplate);
                bool isItemExist = false;
                for (int i = 0; i < comboBoxOutputPreset.Items.Count; i++ )
                {
                    if (audienceName == comboBoxOutputPreset.Items[i].ToString())
                    {
                        isItemExist = true;
                        break;
                    }
                }
                if (!isItemExist)
                {
                    // The combo item is added without the suffix, matching how
                    // UpdateControlOptionsBasedOnConstraints displays names.
                    comboBoxOutputPreset.Items.Add(audienceName);
                }
                System.Windows.Forms.MessageBox.Show(audienceName + "已成功保存该设定", "保存设定", System.Windows.Forms.MessageBoxButtons.OK);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(audienceName + "保存设定时遇到该错误：" + strError, "保存失败", System.Windows.Forms.MessageBoxButtons.OK);
            }
        }

		/// <summary>
		/// The dialog is created once and reused. It starts at destinationDir if set, otherwise at
		/// the directory of the first output of the first job. If that job has no outputs, the
		/// outer break still ends the search and the starting path is left unchanged.
		/// </summary>
		private void pictureBoxChangeOutputFolder_Click(object sender, EventArgs e)
		{
            if (m_folderBrowserDialog == null)
            {
                m_folderBrowserDialog = new FolderBrowserDialog();
                m_folderBrowserDialog.Description = "选择的目录将作为所有输出文件的目录";
                m_folderBrowserDialog.ShowNewFolderButton = true;
            }

            if (this.destinationDir.Length != 0)
            {
                m_folderBrowserDialog.SelectedPath = this.destinationDir;
            }
            else
            {
                foreach (JobFile.Top job in JobFile.JobMan.jobMan.listJobs)
                {
                    foreach (JobFile.Output output in job.OutputSection.Outputs)
                    {
                        string outputFileName = output.FileDestination.FileName;
                        string strDirectoryName = Path.GetDirectoryName(outputFileName);
                        m_folderBrowserDialog.SelectedPath = strDirectoryName;
                        break;
                    }
                    break;
                }
            }

            DialogResult dialogResult = m_folderBrowserDialog.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                string strFolder = m_folderBrowserDialog.SelectedPath;
                this.destinationDir = strFolder;

                // Jobs already SUCCEED keep their paths and status. Every other job has each
                // output moved into the chosen folder under its old file name and is marked UNDO.
                foreach (JobFile.Top job in JobFile.JobMan.jobMan.listJobs)
                {
                    if (job.Status != JobFile.Top.JobStatus.SUCCEED)
                    {
                        foreach (JobFile.Output output in job.OutputSection.Outputs)
                        {
                            string outputFileName = output.FileDestination.FileName;
                            string strFileName = Path.GetFileName(outputFileName);
                            output.FileDestination.FileName = strFolder + Path.DirectorySeparatorChar + strFileName;
                        }
                        job.Status = JobFile.Top.JobStatus.UNDO;
                    }
                }

                // Every row's text is refreshed from the output stored in its Tag, including rows
                // of succeeded jobs, whose names did not change.
                foreach (ListViewItem listItem in listViewOutput.Items)
                {
                    JobAndOutPut item = (JobAndOutPut)listItem.Tag;
                    listItem.Text = item.output.FileDestination.FileName;
                }
            }
		}

        #endregion
    }
}
