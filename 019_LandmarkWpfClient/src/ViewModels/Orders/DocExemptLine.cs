using System.Collections.Generic;
using System.Linq;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    /// <summary>
    /// One line of the exemption code pick list (ViewModelLookupExempt): the code that goes into the
    /// document's ExemptCode and its description, read from the lookup list named for that field.
    /// </summary>
    public class DocExemptLine
    {
        public string ExemptValue { get; set; }
        public string Description { get; set; }

        public static List<DocExemptLine> GetDocExemptLines()
        {
            return Main.LookupRetriever.GetComboObjectItems("ExemptCode")
                .Select(x => new DocExemptLine { ExemptValue = x.Value, Description = x.Description }).ToList();
        }
    }
}
