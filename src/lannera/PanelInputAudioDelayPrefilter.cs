/*
 * Binds one job's audio delay compensation prefilter to a direction combo (index 0 writes Delay,
 * index 1 writes Advance) and a seconds value, inside a foldable panel. SetPrefilter loads the
 * prefilter into the widgets, and the widget events call ApplyValue, which writes back to the
 * prefilter. ApplyValue marks the selected job UNDO only when stored values actually change. When
 * the main form's apply-to-all option is on, it copies the result to every other job.
 */
using System;
using System.Windows.Forms;

using JobFile;

namespace lannera
{
    public partial class PanelInputAudioDelayPrefilter : PanelInputBase
    {
        public PanelInputAudioDelayPrefilter()
            : base("音频同步补偿")
        {
            InitializeComponent();

            CheckFormValues();
        }

        /// <summary>
        /// Counter rather than flag; while above zero, ApplyValue returns at once so widget writes
        /// in SetPrefilter do not echo back into the prefilter.
        /// </summary>
        private int DisableEvents = 0;

        public override void CheckFormValues()
        {
            base.CheckFormValues();

            // Controls stay disabled unless the prefilter is checked and editing is allowed.
            bool enabled = checkboxPrefilterEnabled.Checked && EditEnabled;

            labelBy.Enabled = enabled;
            comboboxHowToSync.Enabled = enabled;
            numericDelay.Enabled = enabled;
            labelSeconds.Enabled = enabled;

            //
            // Make sure the prefilter controls and JobFile are fully synchronized
            //
            if (Prefilter != null && Prefilter.Enabled != checkboxPrefilterEnabled.Checked)
            {
                Prefilter.Enabled = checkboxPrefilterEnabled.Checked;
                JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
                // Passing true makes other jobs get UNDO status when apply-to-all copies the new
                // Enabled state.
                ApplyValue(true);
            }
        }

        private JobFile.AudioDelayCompPrefilter Prefilter;
        public override string GetFoldedSummary()
        {

            string howToSync = null;

            if (comboboxHowToSync.SelectedIndex == 0)
            {
                howToSync = "向后";
            }
            else
            {
                howToSync = "向前";
            }

            // Seconds become whole milliseconds, truncated: 1.255 gives 1255.
            return string.Format("{0} by {1} msec", howToSync,
                (int)((double)numericDelay.Value * 1000));
        }

        public void SetPrefilter(JobFile.AudioDelayCompPrefilter prefilter)
        {
            Prefilter = prefilter;

            checkboxPrefilterEnabled.Checked = prefilter.Enabled;

            DisableEvents++;

            // Only the net difference is shown; equal values pick index 1 with zero. Delay 0.5,
            // Advance 0.2 shows index 0 and 0.30. The difference must fit numericDelay's range
            // (default 0 to 100) or setting Value throws.
            if (prefilter.Delay > prefilter.Advance)
            {
                comboboxHowToSync.SelectedIndex = 0;
                numericDelay.Value = (decimal)(prefilter.Delay - prefilter.Advance);
            }
            else
            {
                comboboxHowToSync.SelectedIndex = 1;
                numericDelay.Value = (decimal)(prefilter.Advance - prefilter.Delay);
            }

            DisableEvents--;

            if (prefilter.Enabled)
                Unfold();
        }

        private void ApplyValue(bool changed)
        {
            if (DisableEvents > 0)
                return;

            if (Prefilter == null)
                return;

            // The unused field is zeroed, so the earlier 0.5/0.2 pair is stored back as Delay 0.3,
            // Advance 0.
            if (comboboxHowToSync.SelectedIndex == 0)
            {
                if (Prefilter.Delay != (double)numericDelay.Value || Prefilter.Advance != 0)
                {
                    changed = true;
                    JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
                }
                Prefilter.Delay = (double)numericDelay.Value;
                Prefilter.Advance = 0;
            }
            else
            {
                if (Prefilter.Delay != 0 || Prefilter.Advance != (double)numericDelay.Value)
                {
                    changed = true;
                    JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
                }
                Prefilter.Delay = 0;
                Prefilter.Advance = (double)numericDelay.Value;

            }

            if (NewMainForm.newMainFormInstance != null && NewMainForm.newMainFormInstance.isApplyToAllInput())
            {
                foreach (JobFile.Top job in JobMan.jobMan.listJobs)
                {
                    // Jobs are compared by list position, so only the selected job is skipped.
                    if (JobMan.jobMan.listJobs.IndexOf(job) != JobMan.jobMan.listJobs.IndexOf(JobMan.jobMan.selectedJob))
                    {
                        job.InputSection.AudioDelayCompPrefilter.Enabled = this.Prefilter.Enabled;
                        job.InputSection.AudioDelayCompPrefilter.Delay = this.Prefilter.Delay;
                        job.InputSection.AudioDelayCompPrefilter.Advance = this.Prefilter.Advance;

                        // Other jobs are marked UNDO only when the selected job's values changed
                        // or the caller forced it.
                        if (changed)
                        {
                            job.Status = JobFile.Top.JobStatus.UNDO;
                            NewMainForm.newMainFormInstance.updateStatusText(job); 
                        }
                    }
                }
            }
         
        }

        private void comboboxHowToSync_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyValue(false);
        }

        private void numericDelay_ValueChanged(object sender, EventArgs e)
        {
            ApplyValue(false);
        }

    }
}
