using System.IO;
using JobFile;
using lannera;
using Xunit;

namespace producergui.Tests
{
    public class DataTests
    {
        [Fact]
        public void ShippedDefaultsGiveANewOutputItsDefaultAudience()
        {
            Gui.Run(delegate
            {
                Licence.Apply();
                Top job = new Top();
                Output output = job.OutputSection.AddNewOutputWithDefaults(job, Output.OutputTypeEnum.RA_RV, "auto");
                Assert.Single(output.Audiences);
                Assert.Equal("HD 720p", output.Audiences[0].Name);
                Assert.Equal("rv10", output.Audiences[0].VideoStream.mCodecId);
            });
        }
    }
}
