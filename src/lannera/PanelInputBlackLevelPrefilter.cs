/*
 * Panel for an on/off black-level prefilter that has no further settings. SetPrefilter binds a
 * job's prefilter object, and CheckFormValues copies the checkbox into it. ApplyValue then sends
 * the change to the encoder and, optionally, to every other job.
 */
using System;
using System.Windows.Forms;
using System.Threading; // debug

namespace lannera
{
    public partial class PanelInputBlackLevelPrefilter : PanelInputBase
    {
        /// <summary>
        /// Null until SetPrefilter runs; while it is null, CheckFormValues only updates widgets and
        /// ApplyValue returns at once.
        /// </summary>
        JobFile.BlackLevelPrefilter Prefilter = null;

        public PanelInputBlackLevelPrefilter()
          : base("调整视频灰度")
        {
            InitializeComponent();

            CheckFormValues(); // disable some widgets
        }

        public void SetPrefilter(JobFile.BlackLevelPrefilter prefilter)
        {
            Prefilter = prefilter;
            checkboxPrefilterEnabled.Checked = prefilter.Enabled;
        }


        public override void CheckFormValues()
        {
            base.CheckFormValues();

            bool enabled = checkboxPrefilterEnabled.Checked && EditEnabled;
            labelNoSettings.Enabled = enabled;

            if (Prefilter != null)
            {
                // Compared before the assignment so that ApplyValue runs only when the checkbox
                // differs from the stored value.
                bool need_update = (checkboxPrefilterEnabled.Checked != Prefilter.Enabled);
                Prefilter.Enabled = checkboxPrefilterEnabled.Checked;

                if (need_update)
                    ApplyValue();
            }
        }

        public override string GetFoldedSummary()
        {
            if (checkboxPrefilterEnabled.Checked)
                return "开启";
            else
                return "Disabled";
        }

        private void ApplyValue()
        {
            if (Prefilter == null)
                return;

            EncoderControl.ApplyBlackLevelPrefilterChange(Prefilter.Enabled);

            if (NewMainForm.newMainFormInstance != null && NewMainForm.newMainFormInstance.isApplyToAllInput())
            {
                foreach (JobFile.Top temp_job in JobFile.JobMan.jobMan.listJobs)
                {
                    // Jobs are compared by list position, so only the selected job is skipped;
                    // with jobs [A, B, C] and B selected, A and C receive the flag.
                    if (JobFile.JobMan.jobMan.listJobs.IndexOf(temp_job) != JobFile.JobMan.jobMan.listJobs.IndexOf(JobFile.JobMan.jobMan.selectedJob))
                    {
                        temp_job.InputSection.BlackLevelPrefilter.Enabled = Prefilter.Enabled;
                    }
                }
            }
        }
    }
}
