using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    /// <summary>
    ///     Represents the document type field selector.
    /// </summary>
    internal class DynamicIndexFieldTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        ///     Selects the template.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="container">The container.</param>
        /// <returns>Returns the template to use.</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Looks up a resource keyed by the field's FieldName; a non-DocumentTypeField item
            // makes the cast throw.
            object resource = ((FrameworkElement)container).TryFindResource(((DocumentTypeField)item).FieldName)
                ?? ((FrameworkElement)container).TryFindResource(TemplateKey((DocumentTypeField)item));
            if (resource is null)
            {
                // With no matching resource the field gets an empty template rather than a null,
                // so it renders nothing.
                return new DataTemplate();
            }

            return (DataTemplate)resource;
        }

        /// <summary>
        ///     The key of the Resources/IndexFieldTemplates template for a field with no template of its own name, by where its
        ///     value is held (see <see cref="ValuePath" />) and the type it has there.
        /// </summary>
        internal static string TemplateKey(DocumentTypeField field)
        {
            Type type = ValueType(field) ?? typeof(string);
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (field.FieldName.StartsWith("DocumentLegal.")) return "LegalFieldTemplate";
            if (type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type)) return "MultiValueFieldTemplate";
            if (!field.IsTextBox) return "ListFieldTemplate";
            if (type == typeof(DateTime)) return "DateFieldTemplate";
            return type == typeof(decimal) || type == typeof(int) || type == typeof(long) || type == typeof(double) ? "NumberFieldTemplate" : "TextFieldTemplate";
        }

        /// <summary>
        ///     Where the index view model's Doc holds the field's value: the property of the field's name; for a legal field
        ///     (DocumentLegal.*) the legals.
        /// </summary>
        internal static string ValuePath(DocumentTypeField field)
        {
            return field.FieldName.StartsWith("DocumentLegal.") ? nameof(IndexField.Legals) : field.FieldName;
        }

        internal static Type ValueType(DocumentTypeField field)
        {
            return typeof(IndexField).GetProperty(ValuePath(field))?.PropertyType;
        }
    }
}
