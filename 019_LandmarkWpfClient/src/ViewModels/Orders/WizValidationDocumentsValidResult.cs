/*
 * Carries the outcome of a documents validation: a validity flag, an error message, and a list
 * pairing documents with document type fields.
 */
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class WizValidationDocumentsValidResult
    {
        /// <summary>
        /// The list is created once and has no setter, so callers fill it through Add rather than
        /// by replacing it.
        /// </summary>
        public List<WizValidationDocumentAndFieldItem> Documents { get { return _documents; } }

        private List<WizValidationDocumentAndFieldItem> _documents = new List<WizValidationDocumentAndFieldItem>();

        public string ErrorMessage { get; set; }
        public bool Valid { get; set; }

        public class WizValidationDocumentAndFieldItem
        {
            public Document Document { get; set; }
            public DocumentTypeField DocumentTypeField { get; set; }
        }
    }
}
