using System.Collections.Generic;
using System.IO;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Export;
using Xunit;

namespace Landmark.Tests.Client
{
    public class CustomExportTests
    {
        [Fact]
        public void EachResultOfACustomExportIsWrittenToTheChosenFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                CustomExportResultWriter.Write(new List<CustomExportResult>
                {
                    new CustomExportResult { FileName = "deeds.csv", Result = "cfn,book\n1,2" },
                    new CustomExportResult { FileName = "liens.csv", Result = "" },
                }, false, folder, null, null, null);

                Assert.Equal("cfn,book\n1,2", File.ReadAllText(Path.Combine(folder, "deeds.csv")));
                Assert.Equal("", File.ReadAllText(Path.Combine(folder, "liens.csv")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
