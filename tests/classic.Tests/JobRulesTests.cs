/*
 * Tests Top's rules directly, without clicking through the window: the dirty flag, which job file
 * versions DeserializeFromString accepts, and how AddToRecentFiles orders and trims the Recent
 * files list. DeserializeFromString returns an empty string on success and an error text
 * otherwise. Each test still runs on the window's side through Classic.Run, and the Recent files
 * test restores the list in a finally block.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using JobFile;
using Xunit;

namespace classic.Tests
{
    /// <summary>
    /// The rules under the File menu's jobs: a job's dirty state, the versions of a job file,
    /// and the order of Recent files.
    /// </summary>
    public class JobRulesTests
    {
        [Fact]
        public void AJobIsDirtyOnlyWhenWhatItWouldSaveDiffersFromItsLastLoadOrSave()
        {
            Classic.Run(delegate
            {
                Top job = new Top();
                Assert.False(job.IsDirty());
                job.EnableTwoPass = true;
                // Any change to what would be saved makes the job dirty; ResetDirtyStatus takes
                // the current state as the new baseline.
                Assert.True(job.IsDirty());
                job.ResetDirtyStatus();
                Assert.False(job.IsDirty());

                // What is sent to the engine carries the job's name; the saved form must not.
                job.Serialize(Top.SerializeFormat.SDK_PREVIEW);
                Assert.False(job.IsDirty());

                Top other = new Top();
                other.InputSection.GetFileInput().Filename = "other.mp4";
                // Loading from a string succeeds with an empty result and leaves the job clean,
                // holding the loaded contents.
                Assert.Equal("", job.DeserializeFromString(other.Serialize(Top.SerializeFormat.FILE)));
                Assert.False(job.IsDirty());
                Assert.Equal("other.mp4", job.InputSection.GetFileInput().Filename);
            });
        }

        static string Versioned(string version)
        {
            Top job = new Top();
            job.InputSection.GetFileInput().Filename = "clip.mp4";
            // Swaps the namespace version in a saved file for the one under test.
            return job.Serialize(Top.SerializeFormat.FILE).Replace("job.3.0", version);
        }

        [Fact]
        public void OnlyVersionThreeJobFilesAreReadAndVersionOneIsRefused()
        {
            Classic.Run(delegate
            {
                Top job = new Top();
                // job.3 without a minor number reads as 3.0.
                Assert.Equal("", job.DeserializeFromString(Versioned("job.3")));
                Assert.Equal(3, job.MajorVersion);
                Assert.Equal(0, job.MinorVersion);
                Assert.Equal("clip.mp4", job.InputSection.GetFileInput().Filename);

                // A version 3 file that doesn't say otherwise is a two-pass job.
                job = new Top();
                Assert.Equal("", job.DeserializeFromString(Versioned("job.3.0").Replace(" EnableTwoPass=\"false\"", "")));
                Assert.True(job.EnableTwoPass);

                Assert.Contains("不支持的项目文件版本1.0", new Top().DeserializeFromString(Versioned("job.1.0")));
                // A foreign namespace and a foreign root element are each refused with their own
                // message.
                Assert.Contains("Unknown Job File Version", new Top().DeserializeFromString(Versioned("job.3.0").Replace("http://ns.real.com/tools/job.", "urn:other:")));
                Assert.Contains("This file is not a Job File", new Top().DeserializeFromString("<Other/>"));

                // Other versions are refused too, and leave the job as it was.
                job = new Top();
                Assert.Contains("不支持的项目文件版本4.0", job.DeserializeFromString(Versioned("job.4.0")));
                // The version number is read before the refusal, so MajorVersion shows 4 while the
                // file's input is not taken.
                Assert.Equal(4, job.MajorVersion);
                Assert.Equal("", job.InputSection.GetFileInput().Filename);
            });
        }

        [Fact]
        public void RecentFilesKeepsTheTenNewestFilesNewestFirstWithoutRepeats()
        {
            Classic.Run(delegate
            {
                List<string> kept = Classic.RecentFiles;
                // AddToRecentFiles is non-public, so it is invoked by reflection.
                MethodInfo add = typeof(Top).GetMethod("AddToRecentFiles", BindingFlags.NonPublic | BindingFlags.Static);
                try
                {
                    Classic.RecentFiles = new List<string>();
                    foreach (string name in new[] { "a", "b", "a" })
                        add.Invoke(null, new object[] { name });
                    // Adding a name that is already listed moves it to the front instead of
                    // repeating it: a, b, a gives a then b.
                    Assert.Equal(new[] { "a", "b" }, Classic.RecentFiles);

                    for (int i = 0; i < 10; i++)
                        add.Invoke(null, new object[] { "f" + i });
                    // Ten more names push out a and b; only the ten newest are kept, with f9
                    // first.
                    Assert.Equal(Enumerable.Range(0, 10).Reverse().Select(i => "f" + i), Classic.RecentFiles);
                }
                finally
                {
                    Classic.RecentFiles = kept;
                }
            });
        }
    }
}
