/*
 * WPF validation rule that fails a bound value when it is null or when its string form is empty or
 * only whitespace, returning the message "Value is required"; any other value passes with no error
 * content.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.ValidationRules
{
    public class RequiredValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (value == null)
                return new ValidationResult(false, "Value is required");
            else  if (String.IsNullOrEmpty(value.ToString().Trim()))
                return new ValidationResult(false, "Value is required");
            else
                return new ValidationResult(true, null);
        }
    }
}
