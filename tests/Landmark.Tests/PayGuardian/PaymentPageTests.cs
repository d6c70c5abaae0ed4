using PayGuardian;
using PayGuardianDevice;
using Xunit;

namespace Landmark.Tests.PayGuardian
{
    [Collection("FeesAndPayments")]
    public class PaymentPageTests
    {
        private static PaymentPage Page(DeviceHost device)
        {
            // The installer's setting: the library logs under <Path>\log, which must exist.
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "PayGuardianTest");
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(path, "log"));
            Microsoft.Win32.Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\RalnoTra Network Solutions, LLC\PayGuardian", "Path", path);
            var page = new PaymentPage();
            page.PaymentRequest = new PaymentRequest
            {
                PaylinkHostName = device.HostName,
                TenderType = TenderType.CREDIT,
                TransType = TransType.SALE,
                Amount = "12.50",
                InvNum = "INV-7",
                Username = "clerk"
            };
            return page;
        }

        [Fact]
        public void ShowPage_PostsTheRequest_AndReadsTheDeviceDecline()
        {
            using (var device = new DeviceHost())
            {
                var page = Page(device);

                ShowPageResult result = page.ShowPage();

                Assert.Equal("12.50", device.LastRequest["amount"]);
                Assert.Equal("CREDIT", device.LastRequest["tenderType"]);
                Assert.Contains("\"invNum\":\"INV-7\"", device.LastRequest["jsonData"]);
                Assert.Equal(ShowPageResultCode.ERROR, result.code);
                Assert.Equal("DECLINED", page.PaymentResponse.ResultTxt);
                Assert.Equal("0.00", page.PaymentResponse.ApprovedAmount);
            }
        }

        [Fact]
        public void ShowPage_ReadsAnApproval()
        {
            using (var device = new DeviceHost { Approve = true })
            {
                var page = Page(device);

                ShowPageResult result = page.ShowPage();

                Assert.Equal(ShowPageResultCode.OK, result.code);
                Assert.Equal("APPROVED", result.msg);
                Assert.Equal("12.50", page.PaymentResponse.ApprovedAmount);
                Assert.Equal("INV-7", page.PaymentResponse.InvNum);
                Assert.False(string.IsNullOrEmpty(page.PaymentResponse.AuthCode));
            }
        }

        [Fact]
        public void ShowPage_ReportsAnErrorWhenTheDeviceCannotBeReached()
        {
            PaymentPage page;
            using (var device = new DeviceHost { Approve = true })
                page = Page(device);

            ShowPageResult result = page.ShowPage();

            Assert.Equal("2", page.PaymentResponse.ResultCode);
            Assert.Equal(ShowPageResultCode.ERROR, result.code);
        }

        [Fact]
        public void ShowPage_KeepsEachPagesOwnResponse()
        {
            using (var device = new DeviceHost { Approve = true })
            {
                var approved = Page(device);
                approved.ShowPage();
                device.Approve = false;
                Page(device).ShowPage();

                Assert.Equal("APPROVED", approved.PaymentResponse.ResultTxt);
            }
        }

        [Fact]
        public void ShowPage_RejectsAnInvalidTenderType_WithoutCallingTheDevice()
        {
            using (var device = new DeviceHost { Approve = true })
            {
                var page = Page(device);
                page.PaymentRequest.TenderType = TenderType.INVALID;

                ShowPageResult result = page.ShowPage();

                Assert.Equal(ShowPageResultCode.ERROR, result.code);
                Assert.Equal("E1806", page.PaymentResponse.ResultCode);
                Assert.Null(device.LastRequest);
            }
        }
    }
}
