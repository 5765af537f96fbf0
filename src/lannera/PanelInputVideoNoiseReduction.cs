/*
 * Edits a job's video noise-reduction prefilter with an enable checkbox and a low/high level list.
 * SetPrefilter binds the panel to a prefilter object and loads its values into the controls. After
 * that, CheckFormValues and the list's change handler write the control state back through
 * ApplyValue. ApplyValue marks changed jobs UNDO, passes the settings to EncoderControl and, with
 * apply-to-all on, copies them to the other jobs. While Prefilter is null, nothing is written
 * back.
 */
using System;
using System.Windows.Forms;
using JobFile;

namespace lannera
{
    public partial class PanelInputVideoNoiseReduction : PanelInputBase
    {
        public PanelInputVideoNoiseReduction() : base("视频降噪")
        {
            InitializeComponent();

            // Prefilter is still null here, so this only sets which controls are enabled.
            CheckFormValues();
        }

        public override void CheckFormValues()
        {
            base.CheckFormValues();

            bool enable = checkboxPrefilterEnabled.Checked && EditEnabled;

            labelLevel.Enabled = enable;
            comboboxLevel.Enabled = enable;

            if (Prefilter != null) {
                // Compare before overwriting, so a toggle passes changed=true and the other jobs
                // get marked UNDO even if the level is the same.
                bool changed = Prefilter.Enabled != checkboxPrefilterEnabled.Checked;
                Prefilter.Enabled = checkboxPrefilterEnabled.Checked;
                if (changed) {
                    ApplyValue(true);
                    JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
                }
            }
        }

        public override string GetFoldedSummary()
        {
            // Any index other than 0, including -1 with nothing selected, reports "高".
            if (comboboxLevel.SelectedIndex == 0) {
                return "低";
            } else {
                return "高";
            }
        }

        public void SetPrefilter(VideoNoiseReductionPrefilter prefilter)
        {
            // Assigned before the list is set, so the SelectedIndexChanged it raises reaches
            // ApplyValue with a prefilter bound.
            Prefilter = prefilter;

            checkboxPrefilterEnabled.Checked = prefilter.Enabled;
            // The check ignores case, and any level other than "low", empty included, selects
            // high.
            if (prefilter.Level.ToLowerInvariant() == "low") {
                comboboxLevel.SelectedIndex = 0;
            } else {
                comboboxLevel.SelectedIndex = 1;
            }

            if (prefilter.Enabled) {
                Unfold();
            }
        }

        private void ApplyValue(bool changed)
        {
            if (Prefilter == null) {
                return;
            }

            if ("低" == (string)(comboboxLevel.SelectedItem)) {
                if (Prefilter.Level != "low") {
                    Prefilter.Level = "low";
                    JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
                    changed = true;
                }
            } else {
                if (Prefilter.Level != "high") {
                    Prefilter.Level = "high";
                    JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
                    changed = true;
                }
            }

            // Runs on every call, even when nothing changed.
            EncoderControl.ApplyNoiseReductionPrefilterChange(
                Prefilter.Enabled,
                Prefilter.Level.ToLowerInvariant() == "high"
            );

            if (NewMainForm.newMainFormInstance != null && NewMainForm.newMainFormInstance.isApplyToAllInput()) {
                foreach (var job in JobMan.jobMan.listJobs) {
                    // Skips the selected job by comparing list positions.
                    if (JobMan.jobMan.listJobs.IndexOf(job) != JobMan.jobMan.listJobs.IndexOf(JobMan.jobMan.selectedJob)) {
                        job.InputSection.VideoNoiseReductionPrefilter.Enabled = Prefilter.Enabled;
                        job.InputSection.VideoNoiseReductionPrefilter.Level = Prefilter.Level;
                        if (changed) {
                            job.Status = JobFile.Top.JobStatus.UNDO;
                            NewMainForm.newMainFormInstance.updateStatusText(job);
                        }
                    }
                }
            }
        }

        private void comboboxLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A level change sets the flag inside ApplyValue, so false is passed here.
            ApplyValue(false);
        }
    }
}
