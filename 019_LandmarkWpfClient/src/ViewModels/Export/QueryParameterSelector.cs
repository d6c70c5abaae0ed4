/*
 * Picks the XAML template for each query parameter from a resource keyed on the parameter's type,
 * and falls back to an empty template when the item is null or the key is not found.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.ViewModels.Export;
public class QueryParameterSelector : DataTemplateSelector
{
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        if (item == null)
            return new DataTemplate();

        // A ParameterType of "Date" gives the key "QueryParameter_date", which is looked up from
        // the container outward.
        var itemKey = $"QueryParameter_{((QueryParameter)item).ParameterType.ToLower()}";

        var resource = ((FrameworkElement)container).TryFindResource(itemKey);

        return resource == null ? new DataTemplate() : (DataTemplate)resource;
    }
}
