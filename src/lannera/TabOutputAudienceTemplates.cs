/*
 * Runs a dialog that lists saved audience templates (".rpad" files) and returns the ones the user
 * picks, along with static helpers that enumerate, load, check, save and delete those files. The
 * constructor loads every template that converts to the requested output type and profile into
 * TemplateAudiences, fills the type dropdown, and calls UpdateList to build the visible names.
 * UpdateList narrows that cached list by the dropdown's FilterOutputType and the lowercase Filter
 * text, then sorts it by bitrate. After the dialog closes with OK, callers read the choice through
 * GetAudienceTemplates. Deleting a file reloads TemplateAudiences from disk before the list is
 * rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace lannera
{
    public class TabOutputAudienceTemplates : LocationPersistentForm
    {
        public enum DialogTypeEnum { ADD_JOB, EDIT_PREFERENCES, };

        /// <summary>
        /// Output type and profile the dialog was opened for; every listed template must be
        /// compatible with both.
        /// </summary>
        private JobFile.Output.OutputTypeEnum OutputType;
        private string OutputProfileId;
        /// <summary>
        /// Templates loaded from disk for OutputType and OutputProfileId; set in the constructor
        /// and again after a delete, read by UpdateList and GetAudienceTemplates.
        /// </summary>
        private List<JobFile.Audience> TemplateAudiences;
        /// <summary>
        /// How many more audiences may be picked: the SKU limit minus the audiences already
        /// present. It can be zero or negative, and then no selection enables OK.
        /// </summary>
        private int MaxSelectedItems;
        private DialogTypeEnum DialogType;
        /// <summary>
        /// UNKNOWN means no type narrowing; any other value is applied by UpdateList on top of the
        /// compatibility check.
        /// </summary>
        private JobFile.Output.OutputTypeEnum FilterOutputType = JobFile.Output.OutputTypeEnum.UNKNOWN;
        /// <summary>
        /// Lowercase substring that names must contain; empty matches every name.
        /// </summary>
        private string Filter = "";
        private Timer CheckFormTimer;

        /// <summary>
        /// Orders audiences by ascending GetTotalBitrate.
        /// </summary>
        class AudienceComparer : IComparer<JobFile.Audience>
        {
            public int Compare(JobFile.Audience a, JobFile.Audience b)
            {
                return a.GetTotalBitrate().CompareTo(b.GetTotalBitrate());
            }
        }

        /// <summary>
        /// Sorts names with a leading bitrate such as "96.0 k" numerically, so "64 k" comes before
        /// "128 k" where a plain string sort would put "128 k" first.
        /// </summary>
        class SemiIntelligentBitrateComparer : IComparer<string>
        {
            // convert "96.0 k" --> 96000, or false if not possible
            private bool toDouble(out double d, ref string s)
            {
                // Digits and dots are collected until the first character that is not a digit, dot
                // or space; that character is taken as the unit. Spaces are skipped, so "1 2k"
                // reads as "12" and gives 12000.
                string numberString = "";
                Char units = ' ';

                while (s != "")
                {
                    Char c = s[0];
                    // The character is removed from s, so when this returns the caller's string
                    // holds only the text after the unit letter.
                    s = s.Substring(1);

                    if (c == '.' || (c >= '0' && c <= '9'))
                    {
                        numberString += c;
                    }
                    else if (c != ' ')
                    {
                        units = c;
                        break;
                    }
                }

                // Fails when no digits were found or the dots do not form one number, e.g. "1.2.3
                // k".
                if (!double.TryParse(numberString, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out d))
                    return false;

                if (units == 'k' || units == 'K')
                {
                    d = d * 1000;
                }
                else if (units == 'm' || units == 'M')
                {
                    d = d * 1000000;
                }
                else
                {
                    // A number with no unit, or with any unit other than k or M, is not treated as
                    // a bitrate, e.g. "96" or "96 x".
                    return false;
                }

                return true;
            }

            public int Compare(string a, string b)
            {
                string aa = a;
                string bb = b;

                bool aNumber = false;
                bool bNumber = false;
                double aDouble = 0;
                double bDouble = 0;

                aNumber = toDouble(out aDouble, ref aa);
                bNumber = toDouble(out bDouble, ref bb);

                // Names that start with a bitrate sort before all other names.
                if (aNumber && !bNumber)
                    return -1;
                else if (!aNumber && bNumber)
                    return 1;
                else if (aNumber && bNumber)
                {
                    // Equal bitrates fall back to comparing the text after the unit: "96 k Stereo"
                    // and "96.0 k Mono" both give 96000, so " Stereo" is compared with " Mono".
                    if (aDouble == bDouble)
                        return aa.CompareTo(bb);
                    else if (aDouble < bDouble)
                        return -1;
                    else
                        return 1;
                }
                else
                {
                    // Neither name parsed, so the whole strings are compared.
                    return a.CompareTo(b);
                }
            }
        };

        /// <summary>
        /// Display strings for the type dropdown; comboOutputType_SelectedIndexChanged turns them
        /// back into FilterOutputType values. MP3 and RA_RV have no case there, so picking them
        /// leaves FilterOutputType as it was.
        /// </summary>
        const string EMPTY = "Default";
        const string THREEGP_R5 = "3GPP R5";
        const string THREEGP_R6 = "3GPP R6";
        const string ALL = "所有";
        const string RA_RV = "Real视频/Real音频";
        const string MP4 = "MP4";
        const string MP3 = "MP3";
        const string ISMA1 = "ISMA 1.0";
        const string ISMA2 = "ISMA 2.0";

        public TabOutputAudienceTemplates(JobFile.Output.OutputTypeEnum outputType, string outputProfileId, DialogTypeEnum dialogType, List<string> selectedNames, bool _dummy, int existingAudiences)
        {
            this.OutputType = outputType;
            this.OutputProfileId = outputProfileId;
            // Example: a limit of 4 with 1 existing audience gives 3, which turns on multi-select
            // below.
            this.MaxSelectedItems = SKU.GetNumberOfAllowedAudiences(outputType) - existingAudiences;
            this.DialogType = dialogType;

            // Creating the controls hooks comboOutputType_SelectedIndexChanged, so setting
            // SelectedItem in the switch below already calls UpdateList; TemplateAudiences must be
            // loaded before that switch runs.
            InitializeComponent();
            this.Icon = SKU.BrandedIcon;

            // Load all available templates compatible with this output type
            this.TemplateAudiences = LoadAudienceTemplates(this.OutputType, this.OutputProfileId);

            // Restrict/sort audience types available in dropdown
            switch (this.OutputType)
            {
                case JobFile.Output.OutputTypeEnum.MP3:
                    comboOutputType.Items.Add(TabOutputAudienceTemplates.MP3);
                    comboOutputType.SelectedItem = TabOutputAudienceTemplates.MP3;
                    break;
                case JobFile.Output.OutputTypeEnum.RA_RV:
                    comboOutputType.Items.Add(TabOutputAudienceTemplates.RA_RV);
                    comboOutputType.SelectedItem = TabOutputAudienceTemplates.RA_RV;
                    break;
                case JobFile.Output.OutputTypeEnum.THREEGPP_R5:
                    comboOutputType.Items.Add(TabOutputAudienceTemplates.THREEGP_R5);
                    comboOutputType.SelectedItem = TabOutputAudienceTemplates.THREEGP_R5;
                    break;
                case JobFile.Output.OutputTypeEnum.MP4:
                    comboOutputType.Items.Add(TabOutputAudienceTemplates.MP4);
                    comboOutputType.SelectedItem = TabOutputAudienceTemplates.MP4;
                    break;
                case JobFile.Output.OutputTypeEnum.THREEGPP_R6:
                    // The R6 and ISMA2 types offer an "all" entry and the older variants as extra
                    // filters. R6 opens with the R6 filter; ISMA2 opens with "all", which maps to
                    // UNKNOWN.
                    comboOutputType.Items.Add(TabOutputAudienceTemplates.ALL);
                    comboOutputType.Items.Add(TabOutputAudienceTemplates.THREEGP_R5);
                    comboOutputType.Items.Add(TabOutputAudienceTemplates.THREEGP_R6);
                    comboOutputType.SelectedItem = TabOutputAudienceTemplates.THREEGP_R6;
                    break;
                case JobFile.Output.OutputTypeEnum.ISMA1:
                    comboOutputType.Items.Add(TabOutputAudienceTemplates.ISMA1);
                    comboOutputType.SelectedItem = TabOutputAudienceTemplates.ISMA1;
                    break;
                case JobFile.Output.OutputTypeEnum.ISMA2:
                    comboOutputType.Items.Add(TabOutputAudienceTemplates.ALL);
                    comboOutputType.Items.Add(TabOutputAudienceTemplates.ISMA1);
                    comboOutputType.Items.Add(TabOutputAudienceTemplates.ISMA2);
                    comboOutputType.SelectedItem = TabOutputAudienceTemplates.ALL;
                    break;
            }

            // Populate the list
            UpdateList();
            // Starts with OK and Delete disabled, since UpdateList has just cleared the selection.
            CheckFormValues();

            // Allow multiple selection
            if (this.MaxSelectedItems > 1)
                this.listAudiences.SelectionMode = SelectionMode.MultiExtended;

            // Select the names if specified
            if (selectedNames != null)
            {
                foreach (String s in selectedNames)
                {
                    // Names that the current filters hide or that no longer exist are skipped.
                    int index = listAudiences.Items.IndexOf(s);
                    if (index != -1)
                        listAudiences.SelectedIndices.Add(index);
                }
            }

            // This is a prefs dialog, change the text
            if (dialogType == DialogTypeEnum.EDIT_PREFERENCES)
                this.buttonOK.Text = "&OK";
        }

        /// <summary>
        /// Gets a list of audiences found in the AudienceTemplates directory.
        /// </summary>
        public static List<String> GetAudienceTemplateFilenames()
        {
            // The preference may be a relative path; it is resolved against the program's base
            // directory.
            string directory = PreferencesFile.Preferences.DefaultAudienceTemplateDirectory;
            List<String> files = new List<string>();

            directory = Utils.RelativeToAbsolute(Program.BaseDirectory, directory);

            try
            {
                // Get all templates from the default directory
                files.AddRange(Directory.GetFiles(directory, "*.rpad"));
            }
            catch (System.Exception)
            {
                string stickyMessage = "Error opening Encoding Settings Templates Directory. Please check your preferences to ensure the directory exists and you have read/write permissions.";
                string moreInfo = "Can not open Encoding Settings Templates directory \"" + directory + "\".  Please check your preferences and ensure that the directory exists and you have permissions to that location.";
                // If the directory cannot be read, a sticky alert is added and an empty list is
                // returned, so callers loop over nothing.
                SettingsAdvisor.AddStickyNotice(SettingsAdvisorItem.SeverityEnum.ALERT, 101, stickyMessage, moreInfo);
            }
            return files;
        }

        /// <summary>
        /// Unlike LoadAudienceTemplates, this keeps every valid file's result, with no output-type
        /// conversion and no check of which streams are enabled.
        /// </summary>
        public static List<JobFile.Audience> LoadAllAudienceTemplates()
        {
            List<JobFile.Audience> allAudiences = new List<JobFile.Audience>();
            string directory = PreferencesFile.Preferences.DefaultAudienceTemplateDirectory;
            try
            {
                // Get all templates from the default directory
                foreach (string filename in GetAudienceTemplateFilenames())
                {
                    // Files that fail validation are skipped silently; only deserialization errors
                    // are shown.
                    if (EncoderControl.ValidateAudienceTemplateFile(filename) == false)
                        continue;
                    string errors;
                    JobFile.Audience audience = JobFile.Audience.DeserializeAudienceTemplate(filename, out errors);

                    if (audience == null || (!audience.VideoStream.Enabled && !audience.AudioStream.Enabled))
                    {
                        // A message box appears only when the deserializer reported text; an
                        // audience with both streams disabled and no errors is added without a
                        // message.
                        if (errors.Equals("") == false)
                            MessageBox.Show("文件: "  + filename + "\r\n" + errors, "不能加载编码设置模板", MessageBoxButtons.OK);
                    }
                    allAudiences.Add(audience);   // Note:  Null entries are added
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop, but audiences added before it are still returned.
                MessageBox.Show("路径: " + directory + "\r\n" + ex.Message, "不能打开编码设置模板", MessageBoxButtons.OK);
            }
            return allAudiences;
        }

        public static void PreloadAudienceTemplates()
        {
            // Get all templates from the default directory
            foreach (string filename in GetAudienceTemplateFilenames())
            {
                // The validation result is not used; each file is only put through the check.
                EncoderControl.ValidateAudienceTemplateFile(filename);
            }
        }

        /// <summary>
        /// Load audience templates compatible with the specified output type and profile.
        /// </summary>
        public static List<JobFile.Audience> LoadAudienceTemplates(JobFile.Output.OutputTypeEnum outputType, string outputProfileId)
        {
            List<JobFile.Audience> audiences = new List<JobFile.Audience>();
            string directory = PreferencesFile.Preferences.DefaultAudienceTemplateDirectory;
            try
            {
                // Get all templates from the default directory
                foreach (string filename in GetAudienceTemplateFilenames())
                {
                    if (EncoderControl.ValidateAudienceTemplateFile(filename) == false)
                        continue;
                    string errors;
                    JobFile.Audience audience = JobFile.Audience.DeserializeAudienceTemplate(filename, out errors);

                    // A null result or a template with neither video nor audio enabled is dropped;
                    // the message box appears only if errors has text.
                    if (audience == null || (!audience.VideoStream.Enabled && !audience.AudioStream.Enabled))
                    {
                        if (errors != "")
                            MessageBox.Show("文件: " + filename + "\r\n" + errors, "不能加载编码设置模板", MessageBoxButtons.OK);
                    }
                    else if (audience.ConvertToOutputType(outputType, outputProfileId) == true)
                    {
                        // constrains template to a profile
                        audiences.Add(audience);
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception, audiences loaded before it are still returned.
                MessageBox.Show("路径: " + directory + "\r\n" + ex.Message, "不能打开编码设置模板", MessageBoxButtons.OK);
            }
            return audiences;
        }

        public static bool SaveAsTemplate(JobFile.Audience audience, out string errors)
        {
            // Build the file name
            string name = PreferencesFile.Preferences.DefaultAudienceTemplateDirectory + @"\" + audience.Name + ".rpad";
            name = Utils.RelativeToAbsolute(Program.BaseDirectory, name);

            // Assigned before the prompt so that the early return below still sets the out
            // parameter.
            errors = "";

            // If the file already exists, ask for confirmation to overwrite it
            if (File.Exists(name) && MessageBox.Show("模板 '" + audience.Name + "' 已经存在，您希望替换它吗?", "保存模板", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                return true;

            // Save the template
            return (audience.SerializeAudienceTemplate(name, out errors));
        }

        private void CheckFormValues()
        {
            // OK needs at least one selected item and no more than MaxSelectedItems. Delete only
            // needs a selection.
            bool itemSelected = listAudiences.SelectedIndex != -1;
            bool numberOfItemsAllowed = listAudiences.SelectedIndices.Count <= this.MaxSelectedItems;
            buttonOK.Enabled = itemSelected && numberOfItemsAllowed;
            buttonDelete.Enabled = itemSelected;
        }

        /// <summary>
        /// Gets the selected audience template(s).
        /// </summary>
        public List<JobFile.Audience> GetAudienceTemplates()
        {
            List<JobFile.Audience> templates = new List<JobFile.Audience>();

            foreach (String name in listAudiences.SelectedItems)
            {
                // The "Default" entry does not come from disk; a new audience for this type and
                // profile is made and named to match.
                if (name == TabOutputAudienceTemplates.EMPTY)
                {
                    JobFile.Audience empty = new JobFile.Audience(this.OutputType, this.OutputProfileId);
                    empty.Name = TabOutputAudienceTemplates.EMPTY;
                    templates.Add(empty);
                }
                // Every loaded template with the selected name is added, so repeated names give
                // several results; a file literally named "Default" is added along with the new
                // one.
                foreach (JobFile.Audience a in this.TemplateAudiences)
                {
                    // ignore if name doesn't match or not compatible with this format
                    if (a.Name == name && a.IsCompatibleWith(this.OutputType, this.OutputProfileId))
                    {
                        templates.Add(a);
                    }
                }
            }

            // Make sure we return *something*
            if (templates.Count == 0)
            {
                templates.Add(new JobFile.Audience(this.OutputType, this.OutputProfileId));
            }

            return templates;
        }

        private void UpdateList()
        {
            // The selection is cleared before the items, so no stale index survives the rebuild.
            this.listAudiences.SelectedIndex = -1;
            this.listAudiences.Items.Clear();

            List<string> styles = new List<string>();

            // Get a sorted list of audience names
            foreach (JobFile.Audience it in this.TemplateAudiences)
            {
                // filter to requested audiences
                if (it.IsCompatibleWith(this.OutputType, this.OutputProfileId))
                {
                    // Extra narrowing by the dropdown choice applies only on top of basic
                    // compatibility.
                    if (this.FilterOutputType != JobFile.Output.OutputTypeEnum.UNKNOWN)
                    {
                        // R6 shows only templates that are not also R5-compatible; ISMA2 does the
                        // same with ISMA1. So these entries list the templates that need the newer
                        // format.
                        if (this.FilterOutputType == JobFile.Output.OutputTypeEnum.THREEGPP_R6)
                        {
                            // special filtering for R5+R6
                            if (it.IsCompatibleWith(JobFile.Output.OutputTypeEnum.THREEGPP_R5, this.OutputProfileId))
                                continue;
                        }
                        else if (this.FilterOutputType == JobFile.Output.OutputTypeEnum.ISMA2)
                        {
                            // special filtering for ISMA1+ISMA2
                            if (it.IsCompatibleWith(JobFile.Output.OutputTypeEnum.ISMA1, this.OutputProfileId))
                                continue;
                        }
                        else if (it.IsCompatibleWith(this.FilterOutputType, this.OutputProfileId) == false)
                        {
                            continue;
                        }
                    }
                }
                else
                {
                    continue;
                }
                styles.Add(it.Name);
            }

            // Sorted before the name filter is applied, so the visible list keeps bitrate order.
            styles.Sort(new SemiIntelligentBitrateComparer());

            // Add any entries that match
            foreach (String name in styles.FindAll(delegate(String a) { return (a.ToLowerInvariant().IndexOf(this.Filter) != -1); }))
                this.listAudiences.Items.Add(name);

            // The placeholder "Default" entry is added only when the list is empty with no name
            // filter while adding a job, giving the user something to pick.
            if (this.Filter == "" && this.listAudiences.Items.Count == 0 && this.DialogType == DialogTypeEnum.ADD_JOB)
                this.listAudiences.Items.Add(TabOutputAudienceTemplates.EMPTY);
        }

        /// <summary>
        /// Frees the designer component container when it exists, then lets the base form release
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabOutputAudienceTemplates));
			this.showLabel = new System.Windows.Forms.Label();
			this.templateLabel = new System.Windows.Forms.Label();
			this.comboOutputType = new System.Windows.Forms.ComboBox();
			this.matchesLabel = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.listAudiences = new System.Windows.Forms.ListBox();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.comboNameFilter = new lannera.PersistentComboBox();
			this.SuspendLayout();
			// 
			// showLabel
			// 
			this.showLabel.AutoSize = true;
			this.showLabel.Location = new System.Drawing.Point(12, 9);
			this.showLabel.Name = "showLabel";
			this.showLabel.Size = new System.Drawing.Size(44, 16);
			this.showLabel.TabIndex = 0;
			this.showLabel.Text = "仅显示:";
			// 
			// templateLabel
			// 
			this.templateLabel.AutoSize = true;
			this.templateLabel.Location = new System.Drawing.Point(32, 31);
			this.templateLabel.Name = "templateLabel";
			this.templateLabel.Size = new System.Drawing.Size(88, 16);
			this.templateLabel.TabIndex = 1;
			this.templateLabel.Text = "输出类型的模板:";
			// 
			// comboOutputType
			// 
			this.comboOutputType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboOutputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboOutputType.FormattingEnabled = true;
			this.comboOutputType.Location = new System.Drawing.Point(171, 28);
			this.comboOutputType.Name = "comboOutputType";
			this.comboOutputType.Size = new System.Drawing.Size(134, 24);
			this.comboOutputType.TabIndex = 1;
			this.comboOutputType.SelectedIndexChanged += new System.EventHandler(this.comboOutputType_SelectedIndexChanged);
			// 
			// matchesLabel
			// 
			this.matchesLabel.AutoSize = true;
			this.matchesLabel.Location = new System.Drawing.Point(32, 58);
			this.matchesLabel.Name = "matchesLabel";
			this.matchesLabel.Size = new System.Drawing.Size(77, 16);
			this.matchesLabel.TabIndex = 3;
			this.matchesLabel.Text = "名称匹配:";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(230, 311);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 11;
			this.buttonCancel.Text = "取消(&C)";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(149, 311);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 10;
			this.buttonOK.Text = "确认(&O)";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// listAudiences
			// 
			this.listAudiences.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listAudiences.FormattingEnabled = true;
			this.listAudiences.ItemHeight = 16;
			this.listAudiences.Location = new System.Drawing.Point(12, 82);
			this.listAudiences.Name = "listAudiences";
			this.listAudiences.Size = new System.Drawing.Size(293, 212);
			this.listAudiences.TabIndex = 3;
			this.listAudiences.SelectedIndexChanged += new System.EventHandler(this.listAudiences_SelectedIndexChanged);
			this.listAudiences.DoubleClick += new System.EventHandler(this.listAudiences_DoubleClick);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDelete.AutoSize = true;
			this.buttonDelete.Image = global::lannera.Properties.Resources.rp_delete_norm_162;
			this.buttonDelete.Location = new System.Drawing.Point(311, 82);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(22, 22);
			this.buttonDelete.TabIndex = 4;
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// comboNameFilter
			// 
			this.comboNameFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboNameFilter.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboNameFilter.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboNameFilter.FormattingEnabled = true;
			this.comboNameFilter.Location = new System.Drawing.Point(152, 55);
			this.comboNameFilter.MaxDropDownItems = 10;
			this.comboNameFilter.Name = "comboNameFilter";
			this.comboNameFilter.SaveKey = "AudienceTemplatesNameFilter";
			this.comboNameFilter.Size = new System.Drawing.Size(153, 24);
			this.comboNameFilter.TabIndex = 2;
			this.comboNameFilter.SelectedIndexChanged += new System.EventHandler(this.persistentNameFilter_SelectedIndexChanged);
			this.comboNameFilter.TextChanged += new System.EventHandler(this.persistentNameFilter_TextChanged);
			// 
			// TabOutputAudienceTemplates
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(345, 343);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.listAudiences);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.comboNameFilter);
			this.Controls.Add(this.matchesLabel);
			this.Controls.Add(this.comboOutputType);
			this.Controls.Add(this.templateLabel);
			this.Controls.Add(this.showLabel);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TabOutputAudienceTemplates";
			this.SaveKey = "编码设置模板";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "编码设置模板";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        /// <summary>
        /// Designer component container; freed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label showLabel;

        private System.Windows.Forms.Label templateLabel;

        private System.Windows.Forms.ComboBox comboOutputType;

        private System.Windows.Forms.Label matchesLabel;

        /// <summary>
        /// Its SaveKey is set in InitializeComponent, which gives the filter combo a persisted key.
        /// </summary>
        private lannera.PersistentComboBox comboNameFilter;

        private System.Windows.Forms.Button buttonCancel;

        private System.Windows.Forms.Button buttonOK;

        private System.Windows.Forms.ListBox listAudiences;

        private System.Windows.Forms.Button buttonDelete;

        #endregion

        private void persistentNameFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void persistentNameFilter_TextChanged(object sender, EventArgs e)
        {
            // Lowercased here so UpdateList can compare with lowercase names; every keystroke
            // rebuilds the list.
            this.Filter = this.comboNameFilter.Text.ToLowerInvariant();
            UpdateList();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // OK does nothing without a selection, so DialogResult stays unset.
            if (this.listAudiences.SelectedIndex == -1)
                return;

            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void comboOutputType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is -1 while items are being cleared or before anything is selected;
            // nothing is changed then.
            if (this.comboOutputType.SelectedIndex == -1)
                return;

            switch ((string)this.comboOutputType.SelectedItem)
            {
                case TabOutputAudienceTemplates.ALL:
                    this.FilterOutputType = JobFile.Output.OutputTypeEnum.UNKNOWN;
                    break;
                case TabOutputAudienceTemplates.THREEGP_R5:
                    this.FilterOutputType = JobFile.Output.OutputTypeEnum.THREEGPP_R5;
                    break;
                case TabOutputAudienceTemplates.MP4:
                    this.FilterOutputType = JobFile.Output.OutputTypeEnum.MP4;
                    break;
                case TabOutputAudienceTemplates.THREEGP_R6:
                    this.FilterOutputType = JobFile.Output.OutputTypeEnum.THREEGPP_R6;
                    break;
                case TabOutputAudienceTemplates.ISMA1:
                    this.FilterOutputType = JobFile.Output.OutputTypeEnum.ISMA1;
                    break;
                case TabOutputAudienceTemplates.ISMA2:
                    this.FilterOutputType = JobFile.Output.OutputTypeEnum.ISMA2;
                    break;
            }
            // Rebuilding clears the current selection, which in turn disables OK and Delete
            // through CheckFormValues.
            UpdateList();
        }

        private void listAudiences_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on empty space with no selection does nothing; otherwise it accepts
            // like OK.
            if (this.listAudiences.SelectedIndex == -1)
                return;

            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void listAudiences_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every selection change, including the preselections made in the constructor,
            // so the button states always match the selection.
            CheckFormValues();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Only the first selected template is considered. Without a match it is a new
            // audience, and then no prompt appears if it has no LoadedTemplateFilename.
            JobFile.Audience template = GetAudienceTemplates()[0];
            if (template.LoadedTemplateFilename != null && MessageBox.Show("您确定删除选定的模板吗?", "删除模板", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                try
                {
                    File.Delete(template.LoadedTemplateFilename);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("无法删除文件 '" + template.LoadedTemplateFilename + "': " + ex.Message, "无法删除模板", MessageBoxButtons.OK);
                }

                // This redundant code is needed to ensure previously-broken templates are re-loaded from disk
                this.TemplateAudiences = LoadAudienceTemplates(this.OutputType, this.OutputProfileId);
                // Rebuilds from the reloaded list; the selection is cleared, which disables OK and
                // Delete.
                UpdateList();
            }
        }
    }
}
