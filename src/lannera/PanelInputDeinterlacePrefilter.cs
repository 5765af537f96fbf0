/*
 * Panel that edits a job's deinterlace prefilter: an enable checkbox, automatic or manual mode,
 * and in manual mode separate deinterlace and inverse-telecine flags. SetPrefilter loads a
 * prefilter object into the widgets, and CheckFormValues decides which widgets are usable and
 * syncs the enable flag. ApplyValue copies the widget state into the object, marks affected jobs
 * UNDO, optionally copies the settings to every other job and then notifies EncoderControl. Widget
 * events route into these two methods.
 */
using System;
using System.Windows.Forms;

namespace lannera
{
    public partial class PanelInputDeinterlacePrefilter : PanelInputBase
    {
        JobFile.DeinterlacePrefilter Prefilter = null;
        /// <summary>
        /// A counter rather than a flag, so suppressions can nest; while it is above zero,
        /// ApplyValue ignores widget events.
        /// </summary>
        int DisableEvents;

        public PanelInputDeinterlacePrefilter()
          : base("视频去隔行/反交错")
        {
            InitializeComponent();

            CheckFormValues(); // disable some widgets
        }

        public override void CheckFormValues()
        {
            base.CheckFormValues();

            bool enabled = checkboxPrefilterEnabled.Checked && EditEnabled;

            radioAutomatic.Enabled = enabled;
            radioManual.Enabled = enabled;

            checkboxDeinterlace.Enabled = enabled;
            checkboxInverseTelecine.Enabled = enabled;

            // Guarantees that one mode is selected, defaulting to automatic.
            if (radioAutomatic.Checked == false && radioManual.Checked == false)
            {
                radioAutomatic.Checked = true;
            }

            // The two option checkboxes are usable only in manual mode with the panel enabled;
            // this overrides the values set just above.
            if (radioManual.Checked && enabled)
            {
                checkboxDeinterlace.Enabled = true;
                checkboxInverseTelecine.Enabled = true;
            }
            else
            {
                checkboxDeinterlace.Enabled = false;
                checkboxInverseTelecine.Enabled = false;
            }

            if (Prefilter != null)
            {
                // Checked before overwriting so that only a real change of the enable flag
                // triggers ApplyValue(true) and marks the selected job UNDO.
                bool need_update = (checkboxPrefilterEnabled.Checked != Prefilter.Enabled);
                Prefilter.Enabled = checkboxPrefilterEnabled.Checked;

                if (need_update)
                {
                    ApplyValue(true);
                    JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
                }
            }

        }

        public override string GetFoldedSummary()
        {
            // Automatic wins over any leftover checkbox states; manual with neither box ticked
            // falls through to the plain manual label.
            if (radioAutomatic.Checked)
                return "自动";

            if (checkboxDeinterlace.Checked && checkboxInverseTelecine.Checked)
                return "全部";

            if (checkboxDeinterlace.Checked)
                return "反交错";

            if (checkboxInverseTelecine.Checked)
                return "去隔行";

            return "手动";
        }

        public void SetPrefilter(JobFile.DeinterlacePrefilter prefilter)
        {
            Prefilter = prefilter;
            checkboxPrefilterEnabled.Checked = prefilter.Enabled;

            // Suppresses ApplyValue while the radios and checkboxes are set one by one, so their
            // CheckedChanged events cannot write a half-loaded state back into the prefilter.
            DisableEvents++;

            if (prefilter.Manual)
            {
                radioAutomatic.Checked = false;
                radioManual.Checked = true;
            }
            else
            {
                radioAutomatic.Checked = true;
                radioManual.Checked = false;
            }

            checkboxDeinterlace.Checked = prefilter.Deinterlace;
            checkboxInverseTelecine.Checked = prefilter.InverseTelecine;

            DisableEvents--;

            // Runs after the counter is released so that widget enablement matches the loaded
            // values; the enable checkbox already equals prefilter.Enabled, so nothing is
            // re-applied.
            CheckFormValues();
            if (prefilter.Enabled)
                Unfold(); // unfold if enabled
        }

        /// <summary>
        /// `changed` starts as the caller's flag and becomes true whenever a stored field is
        /// altered; it decides whether other jobs are marked UNDO.
        /// </summary>
        private void ApplyValue(bool changed)
        {
            if (DisableEvents > 0)
                return;
            if (Prefilter == null)
                return;

            if (radioManual.Checked)
            {
                if (Prefilter.Manual == false)
                {
                    Prefilter.Manual = true;
                    JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
                    changed = true;
                }
                if (Prefilter.Deinterlace != checkboxDeinterlace.Checked)
                {
                    Prefilter.Deinterlace = checkboxDeinterlace.Checked;
                    JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
                    changed = true;
                }
                if (Prefilter.InverseTelecine != checkboxInverseTelecine.Checked)
                {
                    Prefilter.InverseTelecine = checkboxInverseTelecine.Checked;
                    JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
                    changed = true;
                }
            }
            else if (Prefilter.Manual)
            {
                // Switching back to automatic clears both manual flags, so stored options never
                // linger in automatic mode.
                Prefilter.Manual = false;
                Prefilter.Deinterlace = false;
                Prefilter.InverseTelecine = false;
                JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
                changed = true;
            }

            if (NewMainForm.newMainFormInstance != null && NewMainForm.newMainFormInstance.isApplyToAllInput())
            {
                foreach (JobFile.Top temp_job in JobFile.JobMan.jobMan.listJobs)
                {
                    if (JobFile.JobMan.jobMan.listJobs.IndexOf(temp_job) != JobFile.JobMan.jobMan.listJobs.IndexOf(JobFile.JobMan.jobMan.selectedJob))
                    {
                        temp_job.InputSection.DeinterlacePrefilter.Enabled = Prefilter.Enabled;
                       
                        temp_job.InputSection.DeinterlacePrefilter.Manual = Prefilter.Manual;
                        temp_job.InputSection.DeinterlacePrefilter.Deinterlace = Prefilter.Deinterlace;
                        temp_job.InputSection.DeinterlacePrefilter.InverseTelecine = Prefilter.InverseTelecine;

                        // Settings are copied to other jobs on every call, but their status resets
                        // only when something changed. For example, ticking deinterlace in manual
                        // mode flips Prefilter.Deinterlace from false to true, which sets changed
                        // and makes each other job UNDO.
                        if (changed)
                        {
                            temp_job.Status = JobFile.Top.JobStatus.UNDO;
                            NewMainForm.newMainFormInstance.updateStatusText(temp_job);
                        }
                            
                    }
                }
            }

            EncoderControl.ApplyDeinterlacePrefilterChange(Prefilter.Enabled, Prefilter.Manual,
                Prefilter.Deinterlace, Prefilter.InverseTelecine);
        }

        private void ButtonAutomatic_CheckedChanged(object sender, EventArgs e)
        {
            // CheckFormValues runs first so that widget enablement follows the new mode before
            // ApplyValue reads radioManual.
            CheckFormValues();
            ApplyValue(false);
        }

        private void ButtonManual_CheckedChanged(object sender, EventArgs e)
        {
            CheckFormValues();
            ApplyValue(false);
        }

        private void CheckboxDeinterlace_CheckedChanged(object sender, EventArgs e)
        {
            ApplyValue(false);
        }

        private void CheckboxInverseTelecine_CheckedChanged(object sender, EventArgs e)
        {
            ApplyValue(false);
        }
    }
}
