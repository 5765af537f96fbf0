/*
 * Holds one job's settings and converts them to and from job XML, and runs the interactive new,
 * open, save and exit flows. SetAsChanged raises a static counter, and a shared 100 ms timer fires
 * JobfileChanged when the counter has moved since the last tick. A job counts as dirty when its
 * current serialized file form differs from the snapshot taken by ResetDirtyStatus. Loading goes
 * through file checks in DeserializeFromFile and then parsing in DeserializeFromString. Errors
 * collect in Errors through the static JobFileInstanceBeingLoaded, which must be set before
 * RecordError runs. The interactive methods act on JobMan.jobMan.selectedJob, not on this.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using lannera;

namespace JobFile
{
 public class Top
 {
  public bool ExpertMode = false;
  public bool LoadedOrSavedToFile = false;

  /// <summary>
  /// These defaults are written into the namespace attributes on save and replaced by the version
  /// parsed on load.
  /// </summary>
  public int MajorVersion = 3;
  public int MinorVersion = 0;

  public bool EnableTwoPass = false;

  public bool InputResolutionKnown = false;

  public OutputSection OutputSection;
  public InputSection InputSection;

  public ClipInfo ClipInfo = new ClipInfo();

  public Top Contents;

  /// <summary>
  /// Both counters are static, so a change on any job instance is seen by the single shared timer.
  /// </summary>
  private static int _ChangeCount = 0;
  private static int _LastChangeCount = 0;
  public delegate void JobfileChangedEvent() ;
  static private event JobfileChangedEvent _JobfileChanged;
  static public event JobfileChangedEvent JobfileChanged
  {
   add
   {
    _JobfileChanged += value;
   }
   remove
   {
    _JobfileChanged -= value;
   }
  }

  public static System.Windows.Forms.Timer ChangeTimer;

  public Top()
  {
   OutputSection = new OutputSection();
   InputSection = new InputSection(this);

   // The timer is static and created by the first Top only. The change counts are static too, so
   // changes to any instance are polled.
   if (ChangeTimer == null)
   {
    ChangeTimer = new Timer();
    ChangeTimer.Interval = 100;
    ChangeTimer.Tick += new EventHandler(ChangeTimer_Tick);
    ChangeTimer.Start();
   }
   errorList = new List<string>();
   // The snapshot must come after the two sections are built, because Serialize reads them; a
   // freshly built job therefore starts out not dirty.
   ResetDirtyStatus();
  }

  /// <summary>
  /// Returns a new default job; none of this instance's settings are copied.
  /// </summary>
  public object Clone()
  {
   return new Top();
  }

  /// <summary>
  /// Only the counters are compared, so several changes within one interval give one event; for
  /// example, if the count goes from 5 to 8 between ticks, one event is raised and the last count
  /// becomes 8.
  /// </summary>
  void ChangeTimer_Tick(object sender, EventArgs e)
  {
   Log.LogTimerCall("ChangeTimer_Tick");
   bool s = _LastChangeCount != _ChangeCount;
   // The last count is updated before the handlers run, so a handler that calls SetAsChanged
   // triggers one more event on the next tick.
   _LastChangeCount = _ChangeCount;

   if (s)
   {
    if (_JobfileChanged != null)
    {
     _JobfileChanged();
    }
   }
  }


  public void SetAsChanged()
  {
   _ChangeCount++;
  }

  public bool InputPropertiesKnown = false;

  private bool IsConsistent(ref List<string> errors)
  {
   return OutputSection.IsConsistent(ref errors);
  }

  public enum JobStatus { UNDO, SUCCEED, FAIL };

  public JobStatus Status = JobStatus.UNDO;

  /// <summary>
  /// The default branch covers values cast from integers outside the three defined states.
  /// </summary>
  public string GetStatusString(JobStatus status)
  {
   switch(status)
   {
    case JobStatus.UNDO :
     return "未开始";
    case JobStatus.SUCCEED :
     return "完成";
    case JobStatus.FAIL :
     return "失败";
    default :
     return "未知";
   }
  }
  public List<string> errorList;
  private string Errors = "";

  public string CurrentFile = "untitled.rpjf";
  public string OriginalJobFileContents = "";

  /// <summary>
  /// The same tree is reused by every Serialize call, which edits it in place, so attributes
  /// written for one format have to be removed explicitly for another.
  /// </summary>
  XmlNode rootNode = XmlNode.CreateRootElement();


  public void ResetDirtyStatus()
  {
   // Snapshot taken from our own re-serialization, so formatting differences in a loaded file
   // never count as changes.
   OriginalJobFileContents = Serialize(SerializeFormat.FILE);
  }

  public bool IsDirty()
  {
   // it's tempting to check ChangeCount here, but the UI often changes it to
   // get the title text correct, which would cause no end of confusion

   string s = Serialize(SerializeFormat.FILE);
   // Each check serializes the whole job and rewrites the shared tree in file form.
   bool r = s != OriginalJobFileContents;
   return r;
  }

  /// <summary>
  /// Only the first call applies the constraints; the flag is set first, so later calls return at
  /// once.
  /// </summary>
  public void ToInputResolutionConstraints(EncoderControl.InputProperties props)
  {
   if (InputResolutionKnown)
    return;
   InputResolutionKnown = true;
   InputSection.ToInputResolutionConstraints(props);
  }
  public enum SerializeFormat { FILE, SDK_PREVIEW, SDK_VALIDATE };

  public string Serialize(SerializeFormat format)
  {
   XmlNode s;
   s = rootNode.FindOrCreate("Job");
   // For example, versions 3 and 0 give "3.0", which goes into both the namespace and the schema
   // location.
   string vv = string.Format("{0}.{1}",  MajorVersion,  MinorVersion);

   s.SetAttributeString("", "xmlns", "http://ns.real.com/tools/job." + vv);
   s.SetAttributeString("", "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
   s.SetAttributeString("", "xsi:schemaLocation", "http://ns.real.com/tools/job." + vv + " job." + vv + ".xsd");
   s.SetAttributeBool("", "EnableTwoPass", EnableTwoPass);

   // Only the preview form carries JobName and JobFile; the other formats remove them, or values
   // left in the reused tree by an earlier preview would leak into the saved file.
   if (format == SerializeFormat.SDK_PREVIEW)
   {
    string name = CurrentFile;
    name = Utils.SafeGetFileNameWithoutExtension(name) ;

    s.SetAttributeString("", "JobName", name);
    s.SetAttributeString("", "JobFile", CurrentFile);
   }
   else
   {
    s.RemoveAttribute("", "JobName");
    s.RemoveAttribute("", "JobFile");
   }

   // Under the new behaviour the Metadata node is rebuilt from ClipInfo on every call, and removed
   // when ClipInfo is empty, so entries deleted since the last call do not linger.
   if (Program.NewGlobalMetadataBehaviour)
   {
    XmlNode g = s.FindOrCreate("Metadata");
    if (ClipInfo._Contents.Count == 0)
    {
     g.Remove();
    }
    else
    {
     g.RemoveChildren();
     ClipInfo.SerializeToTree(Output.OutputTypeEnum.UNKNOWN, g);
    }
   }

   InputSection.SerializeToTree(s, format);
   OutputSection.SerializeToTree(s, format);


   string xml = null;
   if (format == SerializeFormat.SDK_PREVIEW)
   {
    xml = rootNode.GenerateXML(true);
   }
   else
   {
    xml = rootNode.GenerateXML(false);
   }
   return xml;
  }

  public string DeserializeFromString(string xml)
  {
   string xmlErrors = "";
   // Set first, so the static RecordError writes into this instance during the rest of the load.
   JobFileInstanceBeingLoaded = this;
   rootNode = new XmlNode();
   // On a parse failure the parser's text is added and the method returns before CurrentFile or
   // the load flag change.
   if (rootNode.ParseFromString(xml, out xmlErrors) == false)
   {
    Errors += xmlErrors;
    return Errors;
   }

   // This placeholder name is replaced by the real path when DeserializeFromFile is the caller.
   CurrentFile = "*internal*";
   LoadedOrSavedToFile = true;

   XmlNode job = rootNode.Find("Job");
   if (job == null)
   {
    RecordError("This file is not a Job File");
    return Errors;
   }

   // The version comes from the namespace suffix; for example, "…job.3.0" leaves "3.0", which
   // splits into major 3 and minor 0, and a bare "3" reads as 3.0; a non-numeric part makes
   // int.Parse throw out of this method.
   string revid = job.GetAttributeString("", "xmlns", "");
   string k = "http://ns.real.com/tools/job.";
   if (revid.StartsWith(k) == false)
   {
    RecordError("Unknown Job File Version");
    return Errors;
   }
   revid = revid.Substring(k.Length);

   int[] version = new int[3];
   string[] parts = revid.Split(new char[]{'.'});

   for (int i = 0; i < 2; i++)
   {
    if (i >= parts.Length)
     version[i] = 0;
    else
     version[i] = int.Parse(parts[i]);
   }

   MajorVersion = version[0];
   MinorVersion = version[1];


   // Version 1 gets its own message, which names the lowest version accepted.
   if (MajorVersion == 1)
   {
    RecordError(string.Format("不支持的项目文件版本{0}.{1}, 最小指出版本为3.0", MajorVersion, MinorVersion));
    return Errors;
   }


   // Any major version other than 1 or 3 records an error and returns here, leaving the default
   // sections in place.
   if (MajorVersion != 3)
   {
    RecordError(string.Format("不支持的项目文件版本{0}.{1}", MajorVersion, MinorVersion));
    return Errors;
   }

   // special: v3.0 added 2-pass enable to job file
   EnableTwoPass = job.GetAttributeBool("", "EnableTwoPass", true);

   XmlNode metadata = job.Find("Metadata");
   if (metadata != null)
   {
    // ClipInfo reads every entry before the tree is pruned, so only the tree node loses entries
    // under the old behaviour.
    ClipInfo.DeserializeFromTree(Output.OutputTypeEnum.UNKNOWN, metadata);

    if (!Program.NewGlobalMetadataBehaviour)
    {
     // remove all metadata except for the ones we generated
     foreach (XmlNode n in metadata.GetMatchingChildren("Entry"))
     {
      string name = n.GetAttributeString("", "Name", "");
      // The name is matched without regard to case, so an entry spelled in any case is kept.
      if (name.ToLowerInvariant() != "Generated By".ToLowerInvariant())
      {
       n.Remove();
      }

     }
     if (metadata.GetChildren().Count == 0)
      metadata.Remove();
    }
   }

   // The sections search from the root, not from the Job node; on failure a space is added, so
   // Errors is not empty even if the section recorded nothing, and CreateFromString then reports
   // failure.
   if (!InputSection.DeserializeFromTree(rootNode))

   {
    Errors += " ";
    return Errors;
   }

   if (!OutputSection.DeserializeFromTree(rootNode))
   {
    Errors += " ";
    return Errors;
   }

   {
    List<string> namesToRemove = new List<string>();
    // ImportGlobalMetadata fills namesToRemove; under the new behaviour every copy of each name is
    // removed, and the inner loop handles duplicates.
    OutputSection.ImportGlobalMetadata(ClipInfo, ref namesToRemove);
    if (Program.NewGlobalMetadataBehaviour)
    {
     foreach (string name in namesToRemove)
     {
      while ( ClipInfo.Contains(name))
       ClipInfo.RemoveEntry(name);
     }
    }
   }

   ResetDirtyStatus();

   // Errors is never cleared here, so text from an earlier load on this instance stays; an empty
   // string means success.
   return Errors;
  }

  public bool DeserializeFromFile(string filename)
  {

   string xml = "";
   System.IO.StreamReader fileStream = null;
   string xmlErrors = "";
   bool upgradeRequired = false;

   // When fix-on-load is on, ValidateFile is skipped, so upgradeRequired stays false and no
   // upgrade is tried; with DisableValidation, a failed check only shows a message.
   if (Program.FixSettingAdvisorIssuesOnLoad == false)
   {
    if (Validation.ValidateFile(filename, out upgradeRequired, out xmlErrors) == false)
    {
     if (Program.DisableValidation)
     {
      MessageBox.Show(xmlErrors, "验证失败,但是已经手动禁止验证,继续处理");
     }
     else
     {
      Errors += xmlErrors;
      return false;
     }
    }
   }

   try
   {
    fileStream = new System.IO.StreamReader(filename);
    xml = fileStream.ReadToEnd();
    fileStream.Dispose();
   }
   catch (Exception e)
   {
    if (fileStream != null)
     fileStream.Dispose();
    Errors += e.Message ;
    return false;
   }


   if (upgradeRequired)
   {
    if (EncoderControl.UpgradeJobFile(ref xml, out xmlErrors) == false)
    {
     Errors += xmlErrors;
     return false;
    }
    // The upgraded text is checked again from the buffer, since the file on disk still holds the
    // old version.
    if (Validation.ValidateBuffer(xml, filename, false, out xmlErrors) == false)
    {
     Errors += xmlErrors;
     return false;
    }
   }
   if (Program.FixSettingAdvisorIssuesOnLoad == true)
   {
    if (Validation.FixValidationIssues(filename, ref xml, ref xmlErrors) == false)
    {
     Errors += xmlErrors;
     return false;
    }
   }


   // Its returned errors are not checked here; they stay in Errors, which CreateFromFile reads, so
   // this method returns true even when parsing recorded errors.
   DeserializeFromString(xml);

   CurrentFile = filename;

   return true;
  }

  public static Top JobFileInstanceBeingLoaded = null;
  /// <summary>
  /// Each call adds one formatted line ending in CRLF; JobFileInstanceBeingLoaded must not be null.
  /// </summary>
  public static void RecordError(string fmt, params object[] args)
  {
   string line = string.Format(fmt, args);
   JobFileInstanceBeingLoaded.Errors += line + "\r\n";
  }
  public static void RecordLicenseError(string detail)
  {
   RecordError("Job file contains unlicensed features and cannot be opened: {0}", detail);
   // Earlier copies of the contact line are stripped before it is added again, so with two licence
   // errors both detail lines come first and the contact line appears once, at the end.
   JobFileInstanceBeingLoaded.Errors = JobFileInstanceBeingLoaded.Errors.Replace("Please contact ZenroBex sales for information on how to obtain a licensed for these options.\r\n", "");
   RecordError("Please contact ZenroBex sales for information on how to obtain a licensed for these options.");
  }

  /// <summary>
  /// Returns null when any error was recorded, so a partly loaded job is never handed out.
  /// </summary>
  public static Top CreateFromString(string xml)
  {
   Top newOne = new Top();
   if (newOne.DeserializeFromString(xml) != "")
   {
    return null;
   }
   return newOne;
  }

  /// <summary>
  /// Works as a most-recent-first list: an existing entry moves to the front, and the list is cut
  /// to 10; for example, opening an 11th new file drops the oldest.
  /// </summary>
  private static void AddToRecentFiles(string filename)
  {
   List<string> s = lannera.Persistent.LoadList("RecentFiles");
   if (s.Contains(filename))
   {
    s.Remove(filename);
   }
   s.Insert(0, filename);
   while (s.Count > 10)
   {
    s.RemoveAt(s.Count - 1);
   }
   lannera.Persistent.SaveList("RecentFiles", s);
  }

  public static bool CreateFromFile(string filename, bool addToRecentFiles)
  {
   Top newOne = new Top();

   // normally, we want to see the desired errors, but when
   // loading a jobfile by other means (alpha-way),
   // we don't want to give the user a swarm of warnings
   bool saveSA302 = Validation._SuppressSA302;
   bool saveSA303 = Validation._SuppressSA303;
   bool saveSA502 = Validation._SupressSA502;
   // The flags are restored after loading whether or not it succeeded.
   Validation._SuppressSA302 = false;
   Validation._SuppressSA303 = false;
   Validation._SupressSA502 = false;

   newOne.DeserializeFromFile(filename);

   Validation._SuppressSA302 = saveSA302;
   Validation._SuppressSA303 = saveSA303;
   Validation._SupressSA502 = saveSA502;

   // On any error the selected job stays as it was, and the text is passed to GenericErrorForm.
   if (!(newOne.Errors == ""))
   {
    string errorMsg = "";
    errorMsg += newOne.Errors;
    new GenericErrorForm("无法加载文件", errorMsg, true);
    return false;
   }

   if (addToRecentFiles)
   {
    AddToRecentFiles(filename);
   }

   JobMan.jobMan.selectedJob = newOne;
   return true;
  }

  public enum ResultEnum { FAIL = -1, CANCEL = 0, OK = 1 };
  /// <summary>
  /// The dialog opens only for save-as or a job never loaded or saved; the path goes into recent
  /// files before the write, even if the write then fails.
  /// </summary>
  public ResultEnum SaveToFileInteractive(bool saveAs)
  {
   string fileName = JobMan.jobMan.selectedJob.CurrentFile;
   SaveFileDialog saveFileDialog;
   if (saveAs || JobMan.jobMan.selectedJob.LoadedOrSavedToFile == false)
   {
    saveFileDialog = new System.Windows.Forms.SaveFileDialog();
    saveFileDialog.FileName = fileName;
    saveFileDialog.Filter = "Job Files (*.rpjf; *.xml)|*.rpjf;*.xml|All Files (*.*)|*.*";
    saveFileDialog.FilterIndex = 0;
    saveFileDialog.RestoreDirectory = true;
    if (saveFileDialog.ShowDialog() != DialogResult.OK)
     return ResultEnum.CANCEL;
    fileName = saveFileDialog.FileName;
   }



   string xml = JobMan.jobMan.selectedJob.Serialize(SerializeFormat.FILE);
   if (xml == null)
    return ResultEnum.FAIL;

   AddToRecentFiles(fileName);
   try
   {
    System.IO.StreamWriter file = new System.IO.StreamWriter(fileName);
    file.Write(xml);
    file.Close();
    file = null;
   }
   catch (Exception e)
   {
    MessageBox.Show(e.Message, "无法保存项目文件",
     MessageBoxButtons.OK);
    return ResultEnum.FAIL;
   }

   // CurrentFile changes only when the dialog chose the path; a plain save keeps the current name.
   if (saveAs || JobMan.jobMan.selectedJob.LoadedOrSavedToFile == false)
   {
    JobMan.jobMan.selectedJob.CurrentFile = fileName;
    JobMan.jobMan.selectedJob.LoadedOrSavedToFile = true;
   }

   // The snapshot is taken again after a successful write, so the saved job reads clean.
   JobMan.jobMan.selectedJob.ResetDirtyStatus();

   Validation._SuppressSA302 = false;
   Validation._SuppressSA303 = false;
   Validation._SupressSA502 = false;
   return ResultEnum.OK;
  }

  public ResultEnum OfferSaveChangesInteractive()
  {
   if (JobMan.jobMan.selectedJob.IsDirty() == false)
    return ResultEnum.OK;

   string message = "是否保存项目 " + JobMan.jobMan.selectedJob.CurrentFile + " ?";
   string caption = "当前项目尚未保存";
   DialogResult result = MessageBox.Show(message, caption,
    MessageBoxButtons.YesNoCancel);

   if (result == DialogResult.Cancel)
    return ResultEnum.CANCEL;
   if (result == DialogResult.Yes)
   {
    // The result of the save passes through, so a cancelled or failed save stops the caller's next
    // step.
    return SaveToFileInteractive(false);
   }

   // Answering No discards the changes and lets the caller go on.
   return ResultEnum.OK;
  }

  public bool LoadFromFileInteractive(string forceFileName, bool ignoreDirtyCheck)
  {
   if (!ignoreDirtyCheck)
   {
    ResultEnum r = OfferSaveChangesInteractive();
    if (r != ResultEnum.OK)
     return false;
   }

   string fileName;
   OpenFileDialog openFileDialog;
   if (forceFileName != null)
   {
    fileName = forceFileName;
   }
   else
   {
    openFileDialog = new OpenFileDialog();
    openFileDialog.Filter = "Job Files (*.rpjf; *.xml)|*.rpjf;*.xml|All Files (*.*)|*.*";
    openFileDialog.FilterIndex = 0;
    openFileDialog.RestoreDirectory = true;
    if (openFileDialog.ShowDialog() != DialogResult.OK)
     return false;
    fileName = openFileDialog.FileName;
   }
   // Settings advisor state is cleared before loading, even if the load then fails.
   SettingsAdvisor.ClearStateForNewJobfile();

   bool r2 = CreateFromFile(fileName, true);
   if (r2 == true)
   {
    Validation._SuppressSA302 = false;
    Validation._SuppressSA303 = false;
    Validation._SupressSA502 = false;
   }

   return r2;
  }

  public ResultEnum NewInteractive()
  {
   ResultEnum r = OfferSaveChangesInteractive();
   // Both a cancelled save and a failed save map to CANCEL here.
   if (r != ResultEnum.OK)
    return ResultEnum.CANCEL;

   SettingsAdvisor.ClearStateForNewJobfile();

   // The new job becomes the selected job. It starts clean with all three suppressions on.
   JobMan.jobMan.selectedJob = new Top();
   JobMan.jobMan.selectedJob.ResetDirtyStatus();

   Validation._SuppressSA302 = true;
   Validation._SuppressSA303 = true;
   Validation._SupressSA502 = true;
   return ResultEnum.OK;
  }

  public ResultEnum ExitInteractive()
  {
   ResultEnum r = OfferSaveChangesInteractive();
   if (r != ResultEnum.OK)
    return ResultEnum.CANCEL;

   // Exit needs a second confirmation while an encoder is running, even after the save prompt.
   if (EncoderControl.IsEncoderRunning())
   {
    if (MessageBox.Show("编码仍在继续,您是否确定退出?", "确认退出",
     MessageBoxButtons.YesNo) == DialogResult.Yes)
     return ResultEnum.OK;
    else
     return ResultEnum.CANCEL;
   }

   return ResultEnum.OK;
  }

 }
}
