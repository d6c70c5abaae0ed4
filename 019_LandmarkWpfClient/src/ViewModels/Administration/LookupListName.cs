namespace Landmark.Wpf.Client.ViewModels.Administration
{
    /// <summary>
    /// Names of the lookup lists the legal-lookup screen reads (LookupList.ListName, as the search screens pass
    /// "LotStatus" to GetActiveLookups).
    /// </summary>
    public enum LookupListName
    {
        LotStatus,
        Subdivision
    }
}
