/*
 * Holds one named set of query parameters. ViewModelCustomExport builds these sets by grouping a
 * query's parameters on GroupName, and both properties are kept in the base class's property
 * store.
 */
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.ViewModels.Export;

public class QueryParameterGroup : LandmarkNotificationObject
{
    public string GroupName { get => GetPropertyValue<string>(nameof(GroupName)); set => SetPropertyValue(value, nameof(GroupName)); }
    public List<QueryParameter> Parameters { get => GetPropertyValue<List<QueryParameter>>(nameof(Parameters)); set => SetPropertyValue(value, nameof(Parameters)); }

    public QueryParameterGroup()
    : base(false)
    {
    }
}
