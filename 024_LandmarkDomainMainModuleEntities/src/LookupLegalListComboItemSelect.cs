/*
 * Holds a string callback given at construction and passes each SetField value to it, so whoever
 * creates the object decides what setting a field does.
 */
using System;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities {
    [DataContract]
    public class LookupLegalListComboItemSelect {
        Action<string> _setField;
        public LookupLegalListComboItemSelect(Action<string> setField) {
            _setField = setField;
        }

        public void SetField(string value) {
            _setField(value);
        }
    }
}
