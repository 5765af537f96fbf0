/*
 * Checks the rules of a job's input section on new Top objects, each test inside one Gui.Run call
 * on the UI thread. The first test checks trim times against the source's duration. The second
 * checks that each input type keeps its own object when the type switches, and when the section
 * counts as ready. The third checks that prefilter values survive a save and load.
 */
using JobFile;
using lannera;
using Xunit;

namespace producergui.Tests
{
    public class InputRulesTests
    {
        [Fact]
        public void AFileInputsTrimIsCheckedAgainstTheSourcesDuration()
        {
            Gui.Run(delegate
            {
                // A new Top's input section starts as a file input, as the next test asserts.
                InputSection section = new Top().InputSection;
                FileInput input = section.GetFileInput();
                input.StartTime = 1; input.StartTimeEnabled = true;
                input.EndTime = 2; input.EndTimeEnabled = true;
                // For these results to hold, start 1 and end 2 must lie within a duration of 3000
                // while 4 and 5 lie past it, so 3000 is compared as three of the times' units.
                section.ToInputResolutionConstraints(new EncoderControl.InputProperties { Duration = 3000 });
                Assert.True(input.StartTimeEnabled && input.EndTimeEnabled);

                input.StartTime = 4;
                input.EndTime = 5;
                section.ToInputResolutionConstraints(new EncoderControl.InputProperties { Duration = 3000 });
                // Times past the end are switched off, not clamped.
                Assert.False(input.StartTimeEnabled);
                Assert.False(input.EndTimeEnabled);
            });
        }

        [Fact]
        public void InputTypesKeepTheirEditsAndAreReadyOnlyWithASource()
        {
            Gui.Run(delegate
            {
                InputSection section = new Top().InputSection;
                FileInput file = section.GetFileInput();
                Assert.Equal(InputSection.InputTypeEnum.FileInput, section.CurrentInputType);
                // A file input is ready only once it has a filename.
                Assert.False(section.ReadyToEncode());
                file.Filename = "clip.mp4";
                Assert.True(section.ReadyToEncode());

                section.CurrentInputType = InputSection.InputTypeEnum.CaptureInput;
                // Each getter returns an object only for the current type, so GetFileInput gives
                // null here.
                Assert.Null(section.GetFileInput());
                Assert.False(section.ReadyToEncode());
                // Device index 0 counts as a chosen source.
                section.GetCaptureInput().VideoDeviceIndex = 0;
                Assert.True(section.ReadyToEncode());

                section.CurrentInputType = InputSection.InputTypeEnum.NetworkMPTSInput;
                // Choosing a network type records it as the last known one; with no source set it
                // is not ready.
                Assert.Equal(InputSection.InputTypeEnum.NetworkMPTSInput, section.LastKnownNetworkInputType);
                Assert.False(section.ReadyToEncode());

                section.CurrentInputType = InputSection.InputTypeEnum.FileInput;
                // Switching back returns the same FileInput object, and the capture input keeps
                // its index, so edits survive type changes.
                Assert.Same(file, section.GetFileInput());
                section.CurrentInputType = InputSection.InputTypeEnum.CaptureInput;
                Assert.Equal(0, section.GetCaptureInput().VideoDeviceIndex);
            });
        }

        [Fact]
        public void PrefiltersAreSavedAndLoadedWithTheirValues()
        {
            Gui.Run(delegate
            {
                Licence.Apply();
                Top job = new Top();
                InputSection s = job.InputSection;
                s.GetFileInput().Filename = "/media/clip.mp4";
                // With every prefilter as created, the saved text has no Prefilters element at
                // all.
                Assert.DoesNotContain("<Prefilters", job.Serialize(Top.SerializeFormat.FILE));

                s.InputCroppingPrefilter.Enabled = true;
                s.InputCroppingPrefilter.Left = 8; s.InputCroppingPrefilter.Top = 4;
                s.InputCroppingPrefilter.Width = 300; s.InputCroppingPrefilter.Height = 200;
                s.DeinterlacePrefilter.Enabled = true;
                s.DeinterlacePrefilter.Manual = true; s.DeinterlacePrefilter.InverseTelecine = true;
                s.VideoNoiseReductionPrefilter.Enabled = true; s.VideoNoiseReductionPrefilter.Level = "high";
                s.VideoResizePrefilter.Enabled = true; s.VideoResizePrefilter.Width = 640; s.VideoResizePrefilter.Height = 360;
                s.BlackLevelPrefilter.Enabled = true;
                s.AudioGainPrefilter.Enabled = true; s.AudioGainPrefilter.Muted = true; s.AudioGainPrefilter.Gain = 4;
                s.AudioDelayCompPrefilter.Enabled = true; s.AudioDelayCompPrefilter.Advance = 0.25;
                s.VideoLogoOverlayPrefilter.Enabled = true; s.VideoLogoOverlayPrefilter.Filename = "/media/logo.png";
                s.VideoLogoOverlayPrefilter.XCoordinateType = VideoLogoOverlayPrefilter.CoordinateTypeEnum.CENTERED;
                s.VideoLogoOverlayPrefilter.Y = "12"; s.VideoLogoOverlayPrefilter.YCoordinateType = VideoLogoOverlayPrefilter.CoordinateTypeEnum.PIXELS;
                string saved = job.Serialize(Top.SerializeFormat.FILE);

                Top loaded = Top.CreateFromString(saved);
                Assert.NotNull(loaded);
                // Saving the loaded job reproduces the saved text exactly, so nothing is lost or
                // reordered on the way.
                Assert.Equal(saved, loaded.Serialize(Top.SerializeFormat.FILE));
                InputSection l = loaded.InputSection;
                Assert.Equal(300, l.InputCroppingPrefilter.Width);
                // Manual with only InverseTelecine set loads with Deinterlace still false, so
                // unset flags do not come back set.
                Assert.True(l.DeinterlacePrefilter.InverseTelecine && !l.DeinterlacePrefilter.Deinterlace);
                Assert.Equal("high", l.VideoNoiseReductionPrefilter.Level);
                Assert.Equal(360, l.VideoResizePrefilter.Height);
                Assert.True(l.BlackLevelPrefilter.Enabled);
                Assert.True(l.AudioGainPrefilter.Muted);
                Assert.Equal(0.25, l.AudioDelayCompPrefilter.Advance);
                Assert.Equal(VideoLogoOverlayPrefilter.CoordinateTypeEnum.CENTERED, l.VideoLogoOverlayPrefilter.XCoordinateType);
                Assert.Equal("12", l.VideoLogoOverlayPrefilter.Y);
                Assert.Equal("/media/logo.png", l.VideoLogoOverlayPrefilter.Filename);
            });
        }
    }
}
