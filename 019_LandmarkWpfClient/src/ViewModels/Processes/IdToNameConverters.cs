// Queue and batch grids show who created or worked an item and for which agent: these turn the stored user and
// agent ids into names, from the client's cached users and agents (Main.GetUserByID, Main.GetAgentByID).
using System;
using System.Globalization;
using System.Windows.Data;

namespace Landmark.Wpf.Client.ViewModels.Processes
{
    public class IdToUserNameConverter : IValueConverter
    {
        /// <summary>Null, zero or negative ids, and ids of no known user, give null.</summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            long id = value == null ? 0 : System.Convert.ToInt64(value);
            return id > 0 ? Main.GetUserByID(id)?.UserName : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class IdToAgentNameConverter : IValueConverter
    {
        /// <summary>Null, zero or negative ids, and ids of no known agent, give null.</summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            long id = value == null ? 0 : System.Convert.ToInt64(value);
            return id > 0 ? Main.GetAgentByID(id)?.AgentName : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
