using System.Linq;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// What the eRecording worker fills on a document it builds from a submitted package: its
    /// pages, the submitted identifiers, and the single legal field.
    /// </summary>
    public partial class Document
    {
        /// <summary>The submitted names' identifiers (SSN/EIN digits), comma separated.</summary>
        public string SSNEIN { get; set; }

        /// <summary>Labels the single legal field puts before the legal, parcel id and case number.</summary>
        public static string SingleLegalFieldLegalLabel { get; set; }
        public static string SingleLegalFieldParcelIdLabel { get; set; }
        public static string SingleLegalFieldCaseNumberLabel { get; set; }

        /// <summary>
        /// Sets the legal's DocLegal to its legal, parcel id and case number, each after its label;
        /// under RemoveTextToLeft an empty value drops its label.
        /// </summary>
        public static void UpdateDocLegalField(DocumentLegal legal, EmptyLegalRule emptyLegalRule)
        {
            var field = new IndexLegalField { Legal = legal.Legal, ParcelId = legal.ParcelId, CaseNumber = legal.CaseNumber };
            field.CalculateLegalDocDescription(
                string.Format("{0} {{Legal}} {1} {{ParcelId}} {2} {{CaseNumber}}",
                    SingleLegalFieldLegalLabel, SingleLegalFieldParcelIdLabel, SingleLegalFieldCaseNumberLabel),
                emptyLegalRule);
            legal.DocLegal = field.DocLegal.NullSafeTrim();
        }

        /// <summary>
        /// Adds every page of the image (single or multi-page TIFF) after the last page of the
        /// given type, stored as the save props say.
        /// </summary>
        public void AppendPages(byte[] image, DocumentImageSaveProps props, DocumentImageType imageType = DocumentImageType.normal, SaveFormat saveFormat = SaveFormat.BlackAndWhite)
        {
            int sequence = Pages(imageType).Select(p => p.ImageSequence.GetValueOrDefault()).DefaultIfEmpty(0).Max();
            foreach (byte[] pageBytes in Tiff.ToSinglePages(image, (int)saveFormat))
            {
                sequence++;
                var page = CreateDocumentImage(imageType, sequence, saveFormat);
                page.DocumentId = Id;
                page.ImageSequenceDisplay = sequence.ToString();
                page.SetImageBytes(pageBytes, props);
            }
        }
    }
}
