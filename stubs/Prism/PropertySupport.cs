// Stands in for Prism 4's Microsoft.Practices.Prism.ViewModel.PropertySupport (not served here).
using System;
using System.Linq.Expressions;

namespace Microsoft.Practices.Prism.ViewModel
{
    /// <summary>Reads the property name out of a () => Property expression.</summary>
    public static class PropertySupport
    {
        public static string ExtractPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null)
                throw new ArgumentNullException("propertyExpression");
            var member = propertyExpression.Body as MemberExpression;
            if (member == null || !(member.Member is System.Reflection.PropertyInfo))
                throw new ArgumentException("The expression is not a property access.", "propertyExpression");
            return member.Member.Name;
        }
    }
}
