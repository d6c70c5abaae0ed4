/*
 * Carries an access token string and an integer expiry, alongside error information.
 */
namespace Landmark.Application.Services.Redaction.ExtractRedaction
{
    public class ExtractLoginResponse
    {
        public string access_token { get; set; }
        public int expires_in { get; set; }
        public ExtractErrorInfo error { get; set; }
    }
}
