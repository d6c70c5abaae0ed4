/*
 * Carries one error message. CreateNewFromXML fills it with an exception's message and stack
 * trace.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public class BelmeTroErrors : IBelmeTroError
    {
        private string _errDesc;

        public string ErrorDescription
        {
            get { return _errDesc; }
            set { _errDesc = value; }
        }

    }
}
