/*
 * Defines two small data holders: a field name paired with a string value, and an index group
 * whose description is its number, or << ALL >> when the number equals the reserved value 8675309.
 */
namespace Landmark.Domain.MainModule.Entities.Business
{

    public class LegalField
    {

        public string FieldName { get; set; }
        public string Value { get; set; }

        public LegalField(string fieldName, string value)
        {
            FieldName = fieldName;
            Value = value;
        }

    }


    public class IndexGroup
    {
        public int GroupNumber { get; set; }
        /// <summary>
        /// Computed from GroupNumber on every read, so it has no setter and follows any change to
        /// the number.
        /// </summary>
        public string Description
        {
            get
            {
                if (AllGroup)
                {
                    return "<< ALL >>";
                }
                else
                {
                    return GroupNumber.ToString();
                }
            }
        }
        public bool AllGroup => GroupNumber == 8675309;
    }


}
