/*
 * Holds a party name, split into first, middle and last parts for a person or as a single string
 * for an entity. UnparsedName and NonPersonEntityIndicator format it for submission.
 */
using System;

namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro
{
    public class BelmeTroName
    {
        private string _firstName = string.Empty;
        private string _middleName = string.Empty;
        private string _lastName = string.Empty;
        private bool _individual;

        public BelmeTroName(string fullName, bool indvidual)
        {
            // The whole name goes in the last name and the other parts are null, so UnparsedName
            // returns it unchanged when individual is false.
            _lastName = fullName;
            _firstName = null;
            _middleName = null;
            _individual = indvidual;
        }

        public BelmeTroName(string first, string middle, string last, bool individual)
        {
            // Blank or whitespace-only parts are stored as null. A null argument makes Trim throw
            // NullReferenceException.
            if (first.Trim().Length == 0) { _firstName = null; } else { _firstName = first; }
            if (middle.Trim().Length == 0) { _middleName = null; } else { _middleName = middle; }
            if (last.Trim().Length == 0) { _lastName = null; } else { _lastName = last; }
            _individual = individual;

        }

        public string FirstName
        {
            get { return _firstName; }
        }

        public string LastName
        {
            get { return _lastName; }
        }

        public string MiddleName
        {
            get { return _middleName; }
        }

        public string NonPersonEntityIndicator
        {
            get
            {
                string ind = string.Empty;
                // Individuals give "N" and entities give "Y".
                if (_individual) { ind = "N"; } else { ind = "Y"; };
                return ind;
            }
        }

        public string UnparsedName
        {
            get
            {
                string name = string.Empty;
                if (_individual)
                {
                    // ("John", "Q", "Smith") gives "Smith, John Q", and a blank middle gives
                    // "Smith, John". With a null first name the trailing space is trimmed, leaving
                    // "Smith,".
                    if (_middleName == null || _middleName.Trim().Length == 0) { name = string.Format("{0}, {1}", _lastName, _firstName).Trim(); } else { name = string.Format("{0}, {1} {2}", _lastName, _firstName, _middleName).Trim(); }
                }
                else
                {
                    name = _lastName;
                }
                return name;
            }
        }
    }
}
