/*
 * Lets the user edit the saved default settings: the audience, the output file name, and the
 * shared metadata, output folder and full-CPU option. The constructor fills the audience list from
 * the templates, then Deserialize copies the stored preferences into the controls. On OK, the
 * folder is checked, Serialize writes the controls back into the preference objects, the
 * preferences file is saved, and the window closes. The static Instance field keeps only one
 * window open: ShowForm reuses it, and the Closing handler clears it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
// for message box

using JobFile;

namespace lannera
{
	/// <summary>
	/// only one should be running at a time
	/// </summary>
    public partial class DefaultSettingsForm : System.Windows.Forms.Form
    {
		/// <summary>
		/// The open window, or null when none is open; set by ShowForm and cleared on Closing.
		/// </summary>
		static DefaultSettingsForm Instance = null;
		
		public DefaultSettingsForm()
		{
			InitializeComponent();
			
			// Clears Instance however the form is closed, so the next ShowForm creates a new
			// window.
			Closing+= new System.ComponentModel.CancelEventHandler(DefaultSettingsForm_Closing);
			
			// populate the dropdown lists of audiences, not rate controls
			
			List<Audience> audienceTemplates = TabOutputAudienceTemplates.LoadAudienceTemplates(Output.OutputTypeEnum.RA_RV, "auto");
			
			foreach (Audience audience in audienceTemplates )
			{
				string name = audience.Name;
				
				// A name containing the user-defined marker is shown with every occurrence of the
				// marker removed.
				if ( name.Contains(NewMainForm.User_Defined_Audience))
				{
					name = name.Replace(NewMainForm.User_Defined_Audience,"");
				}
				
				comboBoxDefaultAudience.Items.Add( name );
			}
			
			// Runs after the list is filled, so a stored audience already in the list is not added
			// a second time.
			Deserialize( PreferencesFile.Preferences.RARVPreferences );
		}
		
		public static void ShowForm()
		{
			if ( null != Instance)
			{
				Instance.Activate();
				return;
			}
			
			Instance = new DefaultSettingsForm();
			Instance.Show();
		}
		
		void DefaultSettingsForm_Closing(object sender, CancelEventArgs e)
		{
			Instance =null;
		}
		
		void buttonDefaultOK_Click(object sender, EventArgs e)
		{
			string outputDir= textBoxDefaultOutputDir.Text;
			
			// An empty folder is accepted and keeps the default; only a non-empty path that does
			// not exist blocks saving and leaves the form open.
			if ( ( outputDir != null) && ( "" != outputDir ) &&
			     (! System.IO.Directory.Exists(outputDir) ) )
			{
				MessageBox.Show("指定的输出文件夹不存在，请重新指定,或清空用默认值",
				                "输出文件夹不存在",
				                MessageBoxButtons.OK);
				return;
			}
			
			// The in-memory preferences are updated first, because the next call writes them to
			// the file.
			Serialize( PreferencesFile.Preferences.RARVPreferences );
			
			PreferencesFile.SerializeToFileInteractive();
			
			Close();
		}
		
		void buttonDefaultCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		
		public void Deserialize(PreferencesFile.PerTypePreferences typePreferences )
		{
			string audienceText = PreferencesFile.ListToCommaSeparated( typePreferences.Audiences );
			
			// Several stored audiences join into one comma-separated string that matches no
			// template item, so it is added as an item of its own and can be shown.
			if ( !string.IsNullOrEmpty(audienceText) && !comboBoxDefaultAudience.Items.Contains(audienceText) )
			{
				comboBoxDefaultAudience.Items.Add( audienceText );
			}
			
			comboBoxDefaultAudience.Text = audienceText;
			
			comboBoxDefaultOutPutFileName.Text = typePreferences.OutputFilename;
			
			// defaults
			
			PreferencesFile.CommonTypePreferences commonPrefs =
				PreferencesFile.Preferences.CommonPreferences;
			
			textBoxDefaultTitle.Text = commonPrefs.MetadataTitle;
			
			textBoxDefaultKeywords.Text = commonPrefs.MetadataKeywords;
			
			textBoxAuthor.Text = commonPrefs.MetadataAuthor;
			
			textBoxDefaultCopyright.Text = commonPrefs.MetadataCopyright;
			
			textBoxDefaultOutputDir.Text = commonPrefs.OutputFileDir;
			
			checkBoxFullCPU.Checked = commonPrefs.UseFullCPU;
			
			
		}
		
		public void Serialize(PreferencesFile.PerTypePreferences typePreferences )
		{
			// Splits the combo text back into a list, reversing the join done in Deserialize.
			typePreferences.Audiences = PreferencesFile.CommaSeparatedToListAsIs( comboBoxDefaultAudience.Text );
			
			typePreferences.OutputFilename = comboBoxDefaultOutPutFileName.Text;
			
			// defaults
			
			PreferencesFile.CommonTypePreferences commonPrefs =
				PreferencesFile.Preferences.CommonPreferences;
			
			// These values go to CommonPreferences, not to the per-type object passed in.
			commonPrefs.MetadataTitle = textBoxDefaultTitle.Text;
			
			commonPrefs.MetadataKeywords = textBoxDefaultKeywords.Text;
			
			commonPrefs.MetadataAuthor = textBoxAuthor.Text;
			
			commonPrefs.MetadataCopyright = textBoxDefaultCopyright.Text;
			
			commonPrefs.OutputFileDir = textBoxDefaultOutputDir.Text;
			
			commonPrefs.UseFullCPU = checkBoxFullCPU.Checked;
			
			
		}
		
		void buttonDefaultFileName_Click(object sender, EventArgs e)
		{
			DefaultOutputSettingsAllControl.HandleSubstitution( this.contextMenuStripDefaultOutputFileName, this.comboBoxDefaultOutPutFileName);
		}
		
		void buttonDirChooser_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog folderDialog =
				new FolderBrowserDialog();
			
			folderDialog.Description = "选择的目录将作为所有输出文件的默认目录";
			
			folderDialog.ShowNewFolderButton = true;
			
			DialogResult result=folderDialog.ShowDialog();
			
			// If the dialog is cancelled, the current folder text is left unchanged.
			if ( result == DialogResult.OK )
			{
				textBoxDefaultOutputDir.Text = folderDialog.SelectedPath;
			}
		}
		
		
	}
}
