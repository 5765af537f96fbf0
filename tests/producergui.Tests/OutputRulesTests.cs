/*
 * Checks the rules that output jobs rely on, working through the library calls directly.
 * Licence.Apply sets the codec tables that every later check reads. The audience tests use the
 * templates in the preferences' template folder. The metadata test checks ClipInfo's per-type
 * limits and its round trip through a Metadata tree. The preferences test loads the program's own
 * file, saves a changed copy and reads it back. The licence, codec tables and Preferences are
 * static, so the tests that change them restore them in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using JobFile;
using lannera;
using Xunit;

namespace producergui.Tests
{
    /// <summary>
    /// The rules the output jobs rest on: the codec tables and the licence filter, audience
    /// consistency, templates, metadata, preferences and the notice file that ship with the program.
    /// </summary>
    public class OutputRulesTests
    {
        static string TemplateDirectory
        {
            // Templates are read from the directory that the current preferences name.
            get { return PreferencesFile.Preferences.DefaultAudienceTemplateDirectory; }
        }

        static Audience Template(string name)
        {
            string errors;
            // The error text is dropped. A missing template shows up as a null audience in the
            // test that uses it.
            return Audience.DeserializeAudienceTemplate(Path.Combine(TemplateDirectory, name + ".rpad"), out errors);
        }

        [Fact]
        public void TheCodecTablesOfferEveryOutputTypeAndTheLicenceDropsTheCodecsItLeavesOut()
        {
            Gui.Run(delegate
            {
                try
                {
                    Licence.Apply();
                    // Under the full test licence, each of the seven output types may be created.
                    foreach (Output.OutputTypeEnum type in new[] { Output.OutputTypeEnum.RA_RV, Output.OutputTypeEnum.THREEGPP_R5, Output.OutputTypeEnum.THREEGPP_R6,
                        Output.OutputTypeEnum.MP4, Output.OutputTypeEnum.MP3, Output.OutputTypeEnum.ISMA1, Output.OutputTypeEnum.ISMA2 })
                        Assert.True(CodecTable.IsAllowedToCreateOutputType(type), type.ToString());
                    Assert.Equal(new[] { "RealVideo 10", "RMHD", "None" }, CodecTable.GetVideoCodecs(Output.OutputTypeEnum.RA_RV, "auto", false));
                    Assert.Equal(new[] { "AAC", "AMR-NB", "AMR-WB", "None" }, CodecTable.GetAudioCodecs(Output.OutputTypeEnum.THREEGPP_R5, "auto", false));
                    Assert.Equal(new[] { 32000, 64000, 96000 }, CodecTable.GetAudioBitrates(Output.OutputTypeEnum.RA_RV, "auto", "RealAudio", "1", false));
                    // The ids are sorted before comparing, so only the set of profiles is checked,
                    // not their order.
                    Assert.Equal(new[] { "0", "1", "auto" }, CodecTable.GetOutputProfileIds(Output.OutputTypeEnum.ISMA1).OrderBy(id => id));

                    // A licence without the rv10 and amr-nb codecs, as an engine would hand it over.
                    SKU.UpdateSKUBasedOnLicense("test-machine", Licence.Xml().Replace("<N Name=\"EnableRV\" Value=\"true\"/>", "").Replace("<N Name=\"EnableAMR-NB\" Value=\"true\"/>", ""));
                    CodecTable.LoadCodecTable();
                    // Without its video codecs, RA_RV can offer only "None" for video.
                    Assert.Equal(new[] { "None" }, CodecTable.GetVideoCodecs(Output.OutputTypeEnum.RA_RV, "auto", false));
                    Assert.Equal(new[] { "AAC", "AMR-WB", "None" }, CodecTable.GetAudioCodecs(Output.OutputTypeEnum.THREEGPP_R5, "auto", false));

                    // AMR-WB is licensed on its own, so a job that uses it loads.
                    Top job = Top.CreateFromString("<?xml version=\"1.0\" encoding=\"utf-8\"?><Job xmlns=\"http://ns.real.com/tools/job.3.0\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><ParOutputs><Output OutputType=\"r5\" Name=\"o\"><Audiences><Audience Name=\"a\"><Streams>"
                        + "<Stream xsi:type=\"AudioStream\" CodecName=\"amr-wb\" AvgBitrate=\"12650\" Channels=\"1\" Samplerate=\"16000\"/></Streams></Audience></Audiences></Output></ParOutputs></Job>");
                    Assert.NotNull(job);
                    Assert.Equal("AMR-WB", job.OutputSection.Outputs[0].Audiences[0].AudioStream.CodecName);
                }
                finally
                {
                    // The full licence is put back so that later tests see every codec again.
                    Licence.Apply();
                }
            });
        }

        [Fact]
        public void AnAudienceIsConsistentOnlyWithinItsCodecTableRowsAndItsClonesStaySo()
        {
            Gui.Run(delegate
            {
                Licence.Apply();
                Audience audience = Template("HD 720p");
                List<string> errors = new List<string>();
                // errors is shared by reference across the calls, so each check reads its newest
                // message with Last.
                Assert.True(audience.IsConsistent(Output.OutputTypeEnum.RA_RV, "auto", ref errors));
                Assert.True(audience.Clone().IsCompatibleWith(Output.OutputTypeEnum.RA_RV, "auto"));
                // The template's video codec rv10 is not in the MP4 tables, so both conversion and
                // the consistency check fail.
                Assert.False(audience.ConvertToOutputType(Output.OutputTypeEnum.MP4, "auto"));
                Assert.False(audience.IsConsistent(Output.OutputTypeEnum.MP4, "auto", ref errors));
                Assert.Equal("Video Codec 'rv10' is unknown or inconsistent with output type 'MP4'", errors.Last());

                // Both values are pushed out of range. The framerate error is the last one
                // reported at first.
                audience.VideoStream.MaxFramerate = 60;
                audience.AudioStream.Bitrate = 48000;
                Assert.False(audience.IsConsistent(Output.OutputTypeEnum.RA_RV, "auto", ref errors));
                Assert.Equal("Framerate 60 is inconsistent with video codec rv10, level NA", errors.Last());
                // ToConstraints brings the framerate of 60 down to 30. The audio bitrate of 48000
                // is then the last error left.
                audience.VideoStream.ToConstraints(true, true);
                Assert.Equal(30, audience.VideoStream.MaxFramerate);
                Assert.False(audience.IsConsistent(Output.OutputTypeEnum.RA_RV, "auto", ref errors));
                Assert.Equal("Bitrate definition '48000' is incompatible with audio codec 'RealAudio'", errors.Last());
                // Once the audio is constrained too, the audience converts back to RA_RV.
                audience.AudioStream.ToConstraints(true);
                Assert.True(audience.ConvertToOutputType(Output.OutputTypeEnum.RA_RV, "auto"));
            });
        }

        [Fact]
        public void EveryDefaultPresetHasATemplateAndASavedPresetLoadsBackUnderItsFileName()
        {
            // The folder is named by process id, so parallel runs of the test do not share it.
            string folder = Path.Combine(Path.GetTempPath(), "producergui-presets-" + System.Diagnostics.Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(folder);
            Gui.Run(delegate
            {
                Licence.Apply();
                // The list of default presets is a private static field of the main window.
                string[] defaults = (string[])typeof(NewMainForm).GetField("defaultAudienceArray", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                List<string> loaded = TabOutputAudienceTemplates.LoadAudienceTemplates(Output.OutputTypeEnum.RA_RV, "auto").Select(audience => audience.Name).ToList();
                // Every default preset, and every audience the preferences name for RA_RV, must
                // match a template that loads for RA_RV.
                foreach (string name in defaults.Concat(PreferencesFile.Preferences.RARVPreferences.Audiences))
                    Assert.Contains(name, loaded);

                Audience preset = Template("SD 480p");
                preset.VideoStream.OutputWidth = 480;
                preset.VideoStream.OutputHeight = 270;
                preset.AudioStream.Channels = "1";
                // The saved preset takes its name from its file name: "Mine" followed by the
                // user-defined suffix.
                string file = Path.Combine(folder, "Mine" + NewMainForm.User_Defined_Audience + ".rpad");
                string errors;
                Assert.True(preset.SerializeAudienceTemplate(file, out errors));
                Audience back = Audience.DeserializeAudienceTemplate(file, out errors);
                Assert.Equal("Mine" + NewMainForm.User_Defined_Audience, back.Name);
                // Size, codec, channels and bitrate are compared together as one array. The codec
                // and bitrate come from the template, and the rest from the changes above.
                Assert.Equal(new object[] { 480, 270, "RealVideo 10", "1", 64000 },
                    new object[] { back.VideoStream.OutputWidth, back.VideoStream.OutputHeight, back.VideoStream.DisplayedName, back.AudioStream.Channels, back.AudioStream.Bitrate });
                Assert.True(back.ConvertToOutputType(Output.OutputTypeEnum.RA_RV, "auto"));

                // With the namespace changed to job.2.0, the template no longer loads and the
                // result is null.
                File.WriteAllText(file, File.ReadAllText(file).Replace("job.3.0", "job.2.0"));
                Assert.Null(Audience.DeserializeAudienceTemplate(file, out errors));
            });
        }

        [Fact]
        public void MetadataKeepsOnlyWhatTheOutputTypeTakesAndRoundTrips()
        {
            // Each of the three calls is expected to return null for its output type, metadata
            // name and value.
            Assert.Null(ClipInfo.MetadataToConstraints(Output.OutputTypeEnum.RA_RV, ClipInfo.TITLE, "", ClipInfo.MetadataConstraintCheckType.MAY_USE));
            Assert.Null(ClipInfo.MetadataToConstraints(Output.OutputTypeEnum.MP3, ClipInfo.COPYRIGHT, "c", ClipInfo.MetadataConstraintCheckType.MAY_USE));
            Assert.Null(ClipInfo.MetadataToConstraints(Output.OutputTypeEnum.THREEGPP_R5, ClipInfo.KEYWORDS, "k", ClipInfo.MetadataConstraintCheckType.MAY_USE));
            // Converting each label to English and back must return the same label.
            foreach (string shown in new[] { "标题", "作者", "关键词", "版权" })
                Assert.Equal(shown, ClipInfo.EN2CN(ClipInfo.CN2EN(shown)));

            ClipInfo clipInfo = new ClipInfo();
            // A 300-character title comes back 255 characters long.
            clipInfo.SetEntry(ClipInfo.TITLE, new string('t', 300), "eng");
            // The empty author is not among the names read back.
            clipInfo.SetEntry(ClipInfo.AUTHOR, "", "eng");
            clipInfo.SetEntry(ClipInfo.RATING, "All Ages", "eng");
            clipInfo.SetEntry("Custom", "x", "eng");
            JobFile.XmlNode metadata = JobFile.XmlNode.CreateRootElement().CreateNode("Metadata");
            clipInfo.SerializeToTree(Output.OutputTypeEnum.RA_RV, metadata);
            // The rating "All Ages" is written as "1" in the tree, and reading it back turns it
            // into "All Ages" again.
            Assert.Equal("1", metadata.GetMatchingChildren("Entry").Single(entry => entry.GetAttributeString("", "Name", "") == ClipInfo.RATING).GetString("", ""));

            ClipInfo back = new ClipInfo();
            back.DeserializeFromTree(Output.OutputTypeEnum.RA_RV, metadata);
            // The names come back in the order they were set, without the empty author, and the
            // custom name is kept.
            Assert.Equal(new[] { ClipInfo.TITLE, ClipInfo.RATING, "Custom" }, back.GetEntryNames());
            Assert.Equal(255, back.GetEntry(ClipInfo.TITLE).Length);
            Assert.Equal("All Ages", back.GetEntry(ClipInfo.RATING));
            Assert.Equal("eng", back.Language);
        }

        [Fact]
        public void PreferencesSurviveASaveAndALoad()
        {
            // Changes are saved to a temporary file, so the program's own preferences file is only
            // read.
            string file = Path.Combine(Path.GetTempPath(), "producergui-preferences-" + System.Diagnostics.Process.GetCurrentProcess().Id + ".xml");
            // Loading replaces the static Preferences object, so the current one is kept here and
            // put back in finally.
            PreferencesFile before = PreferencesFile.Preferences;
            Gui.Run(delegate
            {
                try
                {
                    string errors;
                    // The program's preferences file lists only the HD 720p audience for RA_RV.
                    Assert.True(PreferencesFile.DeserializeFromFile(Program.PreferencesFilename, out errors));
                    Assert.Equal(new[] { "HD 720p" }, PreferencesFile.Preferences.RARVPreferences.Audiences);

                    PreferencesFile.Preferences.RARVPreferences.Audiences = new List<string> { "SD 480p", "Mobile 360p" };
                    PreferencesFile.Preferences.RARVPreferences.OutputFilename = "%InputFileName%.%OutputTypeExt%";
                    PreferencesFile.CommonTypePreferences common = PreferencesFile.Preferences.CommonPreferences;
                    common.MetadataTitle = "标题 1";
                    common.MetadataCopyright = "(c)";
                    common.OutputFileDir = "/tmp/out";
                    common.UseFullCPU = false;
                    // The save is checked by loading the same file into a new Preferences object
                    // and comparing each changed value.
                    Assert.True(PreferencesFile.SerializeToFile(file, out errors));

                    Assert.True(PreferencesFile.DeserializeFromFile(file, out errors));
                    PreferencesFile loaded = PreferencesFile.Preferences;
                    Assert.Equal(new[] { "SD 480p", "Mobile 360p" }, loaded.RARVPreferences.Audiences);
                    Assert.Equal("%InputFileName%.%OutputTypeExt%", loaded.RARVPreferences.OutputFilename);
                    Assert.Equal(new object[] { "标题 1", "(c)", "/tmp/out", false },
                        new object[] { loaded.CommonPreferences.MetadataTitle, loaded.CommonPreferences.MetadataCopyright, loaded.CommonPreferences.OutputFileDir, loaded.CommonPreferences.UseFullCPU });
                }
                finally
                {
                    PreferencesFile.Preferences = before;
                    File.Delete(file);
                }
            });
        }
    }
}
