/*
 * Holds the user, role and right IDs handed to the security maintenance dialog.
 */
namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class SecurityMaintenanceParmas
    {
        public long UserID { get; set; }
        public long RoleID { get; set; }
        public long RightID { get; set; }
    }
}
