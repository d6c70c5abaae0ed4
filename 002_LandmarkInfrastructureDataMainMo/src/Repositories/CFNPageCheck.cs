/*
 * Carries a clerk file number together with its book and page numbers as three settable strings.
 */
namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class CFNPageCheck
    {
                #region Models

        public string ClerkFileNumber { get; set; }
        public string BookNumber { get; set; }
        public string PageNumber { get; set; }


        #endregion
    }
}
