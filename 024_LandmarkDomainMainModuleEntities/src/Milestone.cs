/*
 * Pairs a name with a string value, both set by the constructor and left publicly settable.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public class Milestone
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public Milestone(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }
}
