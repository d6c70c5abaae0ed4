/*
 * A plain Id and Description pair used as a combo box entry.
 */
namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ScheduleComboItem
    {
        public int Id { get; set; }
        public string Description { get; set; }
    }
}
