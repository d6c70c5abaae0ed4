namespace Landmark.Infrastructure.Data.MainModule.Properties
{
    /// <summary>
    /// Messages of the data layer (the strongly typed resources the repositories read).
    /// </summary>
    internal static class Resources
    {
        internal static string exception_FilterCannotBeNull
        {
            get { return "The filter expression cannot be null"; }
        }
    }
}
