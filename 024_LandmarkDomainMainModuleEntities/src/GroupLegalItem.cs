using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    public class GroupLegalItem : IGroupLegalItem
    {
        public string FieldName { get; set; }
        public string Prompt { get; set; }
        public string Tooltip { get; set; }
        public string DefaultValue { get; set; }
        public string ComboList { get; set; }
        public bool? LimitToComboList { get; set; }
        public int? DisplayOrder { get; set; }
    }
}
