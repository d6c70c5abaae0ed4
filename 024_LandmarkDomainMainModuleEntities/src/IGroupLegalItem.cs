/*
 * Declares a read-write contract for how one input field is labelled, prefilled, offered choices
 * and ordered.
 */
namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System.CodeDom.Compiler;

    #endregion Namespaces

    public interface IGroupLegalItem
    {
        string FieldName { get; set; }

        string Prompt { get; set; }

        string Tooltip { get; set; }

        string DefaultValue { get; set; }

        string ComboList { get; set; }

        /// <summary>
        /// Nullable, so null means unset rather than false.
        /// </summary>
        bool? LimitToComboList { get; set; }

        int? DisplayOrder { get; set; }
    }
}
