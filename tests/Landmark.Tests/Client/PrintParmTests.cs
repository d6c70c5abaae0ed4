using System.Collections.Generic;
using System.IO;
using Landmark.Wpf.Client;
using Xunit;

namespace Landmark.Tests.Client
{
    public class PrintParmTests
    {
        [Fact]
        public void PrintJobSavedToXmlIsReadBackWithItsAnnotationSettingsAndPages()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                string page1 = Path.Combine(dir, "p1.tif"), page2 = Path.Combine(dir, "p2.tif");
                File.WriteAllBytes(page1, new byte[] { 1, 2 });
                File.WriteAllBytes(page2, new byte[] { 3 });
                var job = new PrintParm { PrinterName = "Front Counter", StartPage = 2, EndPage = 5, PageFiles = page1 + ";" + page2 };
                job.SetAnnotationSettings(new SortedList<string, string> { { "Stamp", "Certified" }, { "Font", "Arial" } });

                string file = Path.Combine(dir, "job.xml");
                job.SaveToXML(file);
                PrintParm read = PrintParm.GetPrintParm(file);

                Assert.Equal("Front Counter", read.PrinterName);
                Assert.Equal(2, read.StartPage);
                Assert.Equal(5, read.EndPage);
                Assert.Equal(new[] { "Font", "Stamp" }, read.GetAnnotationSetings().Keys);
                Assert.Equal("Certified", read.GetAnnotationSetings()["Stamp"]);
                Assert.Equal(new[] { new byte[] { 1, 2 }, new byte[] { 3 } }, read.Pages);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
