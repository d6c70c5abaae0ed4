namespace Landmark.Wpf.Client.Views.Administration
{
    /// <summary>
    /// Marks an administration screen whose content is the shared AdministrationBase grid;
    /// navigation and the administration view model look for it before reaching into that base.
    /// </summary>
    public interface IAdministrationView
    {
    }

    /// <summary>
    /// Marks an administration screen opened as the child of a parent record (fee disbursements
    /// of a fee, rights of a role, ...).
    /// </summary>
    public interface IAdministrationChildView
    {
    }
}
