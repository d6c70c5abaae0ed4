/*
 * Exposes a DocumentTypeField to the administration grid as read-only properties. Each property
 * forwards to the wrapped Item from AdminGridRow every time it is read. None of the properties has
 * a setter, so the row only reads the entity's current values.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using System.ComponentModel.DataAnnotations;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class LegalFieldAdminRow : AdminGridRow<DocumentTypeField>
    {
        public string FieldName
        {
            get
            {
                return this.Item.FieldName;
            }
        }

        public string Prompt
        {
            get
            {
                // Every read of Prompt raises a change notification for Prompt before the value is
                // returned.
                OnPropChange("Prompt");
                return this.Item.Prompt;
            }
        }

        public string DefaultValue
        {
            get
            {
                return this.Item.DefaultValue;
            }
        }

        public int? DisplayOrder
        {
            get
            {
                return this.Item.DisplayOrder;
            }
        }

        public bool? LegalRange
        {
            get
            {
                return this.Item.LegalRange;
            }
        }

        public string ComboList
        {
            get
            {
                // As with Prompt, reading ComboList raises its own change notification first.
                OnPropChange("ComboList");
                return this.Item.ComboList;
            }
        }

        public bool? LimitToComboList
        {
            get
            {
                return this.Item.LimitToComboList;
            }
        }

        public string FormatMask
        {
            get
            {
                return this.Item.FormatMask;
            }
        }

        public int? MaxLength
        {
            get
            {
                return this.Item.MaxLength;
            }
        }

        /// <summary>
        /// The grid header shows Black List, the same text ViewModelLegalFields passes as this
        /// column's header, while the value still comes from ValidCharacters.
        /// </summary>
        [Display(Name = "Black List")]
        public string ValidCharacters
        {
            get
            {
                return this.Item.ValidCharacters;
            }
        }

        public string ToolTip
        {
            get
            {
                return this.Item.Tooltip;
            }
        }

        public bool? HideFromSearch
        {
            get
            {
                return this.Item.HideFromSearch;
            }
        }

        /// <summary>
        /// This flag is non-nullable, unlike most flags in this row, so the grid receives true or
        /// false rather than null.
        /// </summary>
        public bool RequiredForRecording
        {
            get
            {
                return this.Item.RequiredForRecording;
            }
        }

        public bool RequiredForIndexing
        {
            get
            {
                return this.Item.RequiredForIndexing;
            }
        }

        /// <summary>
        /// Shown as Abstract Detail Column, matching the header passed in ViewModelLegalFields; the
        /// value is still the entity's NumericFieldLargeChange.
        /// </summary>
        [Display(Name = "Abstract Detail Column")]
        public int? NumericFieldLargeChange
        {
            get
            {
                return this.Item.NumericFieldLargeChange;
            }
        }
    }
}
