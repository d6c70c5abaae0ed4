using System.Windows;
using System.Windows.Controls;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Models.Index;
using System;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    /// <summary>
    ///     Represents the legalentry selector.
    /// </summary>
    internal class DynamicLegalIndexFieldTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        ///     Selects the template.
        /// </summary>
        /// <param name="fieldName">The item.</param>
        /// <param name="container">The container.</param>
        /// <returns>Returns the template to use.</returns>
        public override DataTemplate SelectTemplate(object fieldName, DependencyObject container)
        {
            FrameworkElement element = (FrameworkElement)container;
            // Only GroupLegalEntry items get a lookup by FieldName; any other item, including
            // null, falls to the default.
            object resource = (fieldName is GroupLegalEntry groupLegalEntry) ? element.TryFindResource(groupLegalEntry.FieldName) : null;
            // When neither the field's key nor "Default" resolves, the cast of null yields a null
            // template.
            return ((resource == null) ? ((DataTemplate)element.TryFindResource("Default")) : ((DataTemplate)resource));
        }
    }
}
