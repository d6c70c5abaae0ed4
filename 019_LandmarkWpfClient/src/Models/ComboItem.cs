namespace Landmark.Wpf.Client.Models
{
    /// <summary>
    /// A choice in a combo box: the value kept and the text shown.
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
    }
}
