using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.Payment;
using Landmark.Domain.MainModule.Entities.Business.Services.CreditCard;
using PayGuardianDevice;
using Xunit;
using RalnoTraCreditCardProvider = Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard.RalnoTraCreditCardProvider;

namespace Landmark.Tests.PayGuardian
{
    /// <summary>
    /// The order screen's card payment as the order service's card stage hands it on: to the card
    /// provider the setting names, which drives PayGuardian against the payment device. PayGuardian
    /// keeps its last response in a static, so these run one at a time with its own tests.
    /// </summary>
    [Collection("PayGuardian")]
    public class CardProviderTests
    {
        // the card payment of order 7, 25.00 with a 0.75 card fee, charged through the provider
        static ReceiptPayment Charge(DeviceHost device)
        {
            // the installer's setting: PayGuardian logs under <Path>\log
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "PayGuardianTest");
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(path, "log"));
            Microsoft.Win32.Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\RalnoTra Network Solutions, LLC\PayGuardian", "Path", path);
            // OrderRepository.GetCreditCardProvider makes "<setting>CreditCardProvider" of this namespace
            var provider = (RalnoTraCreditCardProvider)System.Activator.CreateInstance(typeof(RalnoTraCreditCardProvider).Assembly.FullName,
                "Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard." + "RalnoTra" + "CreditCardProvider").Unwrap();
            provider.SetupSettings(new CreditCardProviderSetting(new[]
            {
                new Setting { Id = 1, SettingKey = "CreditCardProviderEndpoint", SettingValue = device.HostName },
                new Setting { Id = 2, SettingKey = "CreditCardProviderUsername", SettingValue = "clerk" },
                new Setting { Id = 3, SettingKey = "CreditCardProviderPassword", SettingValue = "pw" },
            }));
            var payment = ReceiptPayment.CreateNew();
            payment.Id = 3; // stored already, as the order service's card stage finds it
            payment.PaymentType = new PaymentType { Id = 6, ProgramControl = "CreditOnline" };
            payment.PaymentAmount = 25.00m;
            payment.OutsideCreditCardFee = 0.75m;
            payment.ReceiptNumberForCreditCardProvider = "7";
            payment.CreditInfo = new CreditCardInformation { Channel = CreditCardInformation.cChannelClient };

            provider.ProcessPayment(payment, Receipt.CreateNew(), Order.CreateNew());
            return payment;
        }

        [Fact]
        public void ACardPayment_GoesThroughTheProviderTheSettingNames_ToTheDevice()
        {
            using (var device = new DeviceHost { Approve = true })
            {
                var payment = Charge(device);

                Assert.Equal("SUCCESS", payment.Status);
                Assert.Equal("25.75", device.LastRequest["amount"]);
                Assert.Equal("0.75", device.LastRequest["convenienceFee"]);
                Assert.Equal("CREDIT", device.LastRequest["tenderType"]);
                Assert.False(string.IsNullOrEmpty(payment.AuthorizationCode));
            }
        }

        [Fact]
        public void ADeclinedCard_LeavesThePaymentInError_WithTheDevicesMessage()
        {
            using (var device = new DeviceHost())
            {
                var payment = Charge(device);

                Assert.Equal("ERROR", payment.Status);
                Assert.Equal("ERROR: DECLINED", payment.CreditInfo.ErrorMessage);
                Assert.True(string.IsNullOrEmpty(payment.AuthorizationCode));
            }
        }
    }
}
