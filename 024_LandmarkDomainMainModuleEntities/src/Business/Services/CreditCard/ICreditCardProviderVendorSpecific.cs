/*
 * Two read-write boolean flags: extra vendor settings, and request/response text logging.
 */
namespace Landmark.Domain.MainModule.Entities.Business.Services.CreditCard
{
    public interface ICreditCardProviderVendorSpecific
    {
        bool vendorHasAddtionalSettings { get; set; }
        bool writeRequestAndResponseToTextLog { get; set; }
    }
}
