/*
 * Wraps a DocumentType for the legal group grid, forwarding Code, Active and DocLegalFormula to
 * the entity and carrying a lookup of document types by Id.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class LegalGroupAdminRow : AdminGridRow<DocumentType>
    {
        [Display(AutoGenerateField = false)]
        public Dictionary<long,DocumentType> DocumentTypes { get; set; }
        public string Code
        {
            get
            {
                return this.Item.Code;
            }
        }

        public bool? Active
        {
            get
            {
                return this.Item.Active;
            }
        }

        public string DocLegalFormula
        {
            get
            {
                return this.Item.DocLegalFormula;
            }
        }
    }
}
