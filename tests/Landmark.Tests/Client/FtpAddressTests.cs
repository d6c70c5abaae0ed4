using Landmark.Wpf.Client.ViewModels;
using Xunit;

namespace Landmark.Tests.Client
{
    public class FtpAddressTests
    {
        [Fact]
        public void FtpAddressSplitsIntoServerAndPathWithoutScheme()
        {
            Assert.Equal(new[] { "ftp.county.example", "/exports/daily" }, FTP.SplitFtpServerAndPath("FTP://ftp.county.example/exports/daily"));
        }

        [Fact]
        public void ServerOnlyAddressGivesEmptyPath()
        {
            Assert.Equal("ftp.county.example", FTP.GetFtpServer("ftp.county.example"));
            Assert.Equal("", FTP.GetFtpPath("ftp.county.example"));
        }
    }
}
