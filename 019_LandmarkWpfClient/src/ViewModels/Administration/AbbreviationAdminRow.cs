/*
 * Shows an Abbreviation in the administration grid through its Code and Description, both read
 * from the wrapped item.
 */
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class AbbreviationAdminRow : AdminGridRow<Abbreviation>
    {
        public string Code { get { return Item.Code; } }
        public string Description { get { return Item.Description; } }
    }
}
