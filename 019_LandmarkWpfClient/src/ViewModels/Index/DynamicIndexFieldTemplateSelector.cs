using System.Windows;
using System.Windows.Controls;
using Landmark.Domain.MainModule.Entities;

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
            object resource = ((FrameworkElement)container).TryFindResource(((DocumentTypeField)item).FieldName);
            if (resource is null)
            {
                // With no matching resource the field gets an empty template rather than a null,
                // so it renders nothing.
                return new DataTemplate();
            }

            return (DataTemplate)resource;
        }
    }
}
