using FENRIZA.Domain.Core.Entities;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(BelmeTro))]
    [KnownType(typeof(Order))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public partial class BelmeTroParticipant: Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IBelmeTroParticipant
    {
        private bool _selected;
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                if (_propertyChanged != null)
                {
                    _propertyChanged(this, new PropertyChangedEventArgs("Selected"));
                }
            }
        }

        public void OnValidationInfoChanged()
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs("ValidationInfo"));
            }
        }

        public string ValidationInfo
        {
            get
            {
                if (LastValidatedDate.GetValueOrDefault() == DateTime.MinValue)
                {
                    return "NOT VALIDATED";
                }

                return ((DateTime)LastValidatedDate).ToString("MM/dd/yyyy hh:mm tt");
            }
        }

        public string DocumentInfo
        {
            get
            {
                if (_order == null || _order.Documents == null || _order.Documents.Count == 0 ||
                    VenderDocumentIds.IsEmpty())
                {
                    return "ALL";
                }

                string selectedDocs = "";
                string recordableDocs = "";
                int curSeq = 0;
                foreach (var doc in _order.Documents.OrderBy(t => t.DocumentSequence.GetValueOrDefault()).ThenBy(x => x.Id))
                {
                    curSeq++;

                    if (doc.IsARecordableDoc)
                    {
                        if (!recordableDocs.IsEmpty())
                            recordableDocs += ",";

                        recordableDocs += curSeq;

                        if (("," + ListOfVenderDocIds).Contains("," + doc.BelmeTroVendorDocumentId.NullSafeTrimToLower() + ","))
                        {
                            if (!selectedDocs.IsEmpty())
                                selectedDocs += ",";

                            selectedDocs += curSeq;
                        }
                    }
                }

                if (selectedDocs.IsEmpty() || selectedDocs == recordableDocs)
                {
                    return "ALL";
                }

                return selectedDocs;
            }
        }

        public bool IsLinkedToDoc(Document doc)
        {
            if (doc == null || VenderDocumentIds.IsEmpty() || doc.BelmeTroVendorDocumentId.IsEmpty())
            {
                return true;
            }

            return ("," + ListOfVenderDocIds).Contains("," + doc.BelmeTroVendorDocumentId.NullSafeTrimToLower() + ",");
        }

        public int SeqPosForDoc(Document doc)
        {
            if (!IsLinkedToDoc(doc))
            {
                return -1;
            }

            foreach (var docInfo in VenderDocumentIds.NullSafeTrim().Split(','))
            {
                var arrDoc = docInfo.Split('|');
                if (arrDoc[0].NullSafeTrimToLower() == doc.BelmeTroVendorDocumentId.NullSafeTrimToLower() && arrDoc.Length > 1)
                {
                    var result = 0;
                    int.TryParse(arrDoc[1], out result);
                    return result;
                }
            }

            return 0;
        }

        public string ListOfVenderDocIds
        {
            get
            {
                var listVendorDocIds = VenderDocumentIds.NullSafeTrim().Split(',');
                var selectedDocs = "";
                foreach (var vendorDoc in listVendorDocIds)
                {
                    var docValue = vendorDoc.Split('|');
                    selectedDocs += docValue[0].NullSafeTrimToLower() + ",";
                }
                return selectedDocs;
            }
        }

        public bool IsSubmitter()
        {
            return (ParticipantType.NullSafeTrimToLower() == "submitter");
        }

        public bool IsNotSubmitter()
        {
            return !IsSubmitter();
        }
    }
}
