namespace Landmark.Wpf.Client.Models
{
    /// <summary>
    /// One choice of a combo or pick list: the stored value and the text shown for it.
    /// </summary>
    public class ComboItem
    {
        public ComboItem(string value, string display)
        {
            Value = value;
            Display = display;
        }

        public string Value { get; set; }
        public string Display { get; set; }

        public override string ToString() => Display;
    }
}
