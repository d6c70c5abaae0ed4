#region Usings

using Landmark.Domain.MainModule.Entities;

#endregion Usings

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    /// <summary>
    /// A row to be displayed in the administration view for roles.
    /// </summary>
    public class RoleAdminRow : AdminGridRow<Role>
    {
        #region RoleName

        /// <summary>
        /// The RoleName on the Role
        /// </summary>
        public string RoleName
        {
            // Read-only pass-through to the wrapped role, so the grid shows the entity value
            // directly.
            get { return Item.RoleName; }
        }

        #endregion RoleName

        #region RoleDescription

        /// <summary>
        /// The RoleDescription on the Role
        /// </summary>
        public string RoleDescription
        {
            // Edits to the description go through the role itself; the row only reflects it.
            get { return Item.RoleDescription; }
        }

        #endregion RoleDescription
    }
}
