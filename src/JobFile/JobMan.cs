/*
 * Keeps the list of jobs and the selected one, and finds the next job still waiting to run after
 * the selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JobFile
{
 public class JobMan //Job Manager
 {
  public Top selectedJob;
  public Top emptyJob;
  public List<Top> listJobs;
  public static JobMan jobMan;

  static JobMan()
  {
  }

  public JobMan()
  {
   this.listJobs = new List<Top>();
   this.emptyJob = new Top();
   this.selectedJob = this.emptyJob;
  }

  /// <summary>
  /// The scan starts after the selected job; a selection not in the list, such as emptyJob, makes
  /// IndexOf return -1, so the scan starts at 0.
  /// </summary>
  public Top GetNextUnDoJob()
  {
   int index = listJobs.IndexOf(selectedJob);
   for(int i = index + 1; i < listJobs.Count; i++)
   {
    if(listJobs[i].Status == Top.JobStatus.UNDO)
     return listJobs[i];
   }
   return null;
  }
 }
}
