/*
 * Mutable data holder that carries a username and password as strings.
 */
namespace Landmark.Application.Services.Redaction.ExtractRedaction
{
    public class root
    {
        public string Username { get; set; }
        public string Password { get; set; }

    }
}
