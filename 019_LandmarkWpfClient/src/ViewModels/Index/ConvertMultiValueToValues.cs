/*
 * WPF binding converters that turn document-type field metadata into display values for index
 * fields. Most take the field list (List<DocumentTypeField>) as the bound value or as the second
 * multi-binding slot, and pick the field whose FieldName equals the converter parameter. The date
 * converters format a bound DateTime by that field's FormatMask and parse edited text back under
 * the invariant culture. The combo converters build item lists through Main.LookupRetriever or
 * ViewModelIndexFields.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;
using System.Collections.Generic;
using Main = Landmark.Wpf.Client.Main;
using Landmark.Domain.MainModule.Entities.Business;
using System.Collections.ObjectModel;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    /// <summary>
    /// Multi-binding: slot 0 is the date, slot 1 is the field list, and the parameter is the field
    /// name. A null date, a missing field or a date whose text does not parse all give null.
    /// </summary>
    public class DateMaskConverter : IMultiValueConverter
    {
        [Obsolete]
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values[0] is null)
            {
                return null;
            }
            var field = ((List<Landmark.Domain.MainModule.Entities.DocumentTypeField>)values[1])
                .Where(x => x.FieldName == parameter.ToString()).FirstOrDefault();

            if (field is null)
            {
                return null;
            }

            if (values[0] is null)
            {
                return null;
            }

            // The parse only screens the value: the formatting below casts values[0] itself to
            // DateTime, so val is not used.
            if (!DateTime.TryParse(values[0].ToString(), out DateTime val))
            {
                return null;
            }

            object value = null;
            if (field.FormatMask == null || field.FormatMask.Trim().Length == 0)
            {
                value = ((DateTime)values[0]).ToString("MM/dd/yyyy");
            }
            else if (field.FormatMask.Trim() == "**/**/****")
            {
                value = ((DateTime)values[0]).ToString("MM/dd/yyyy");
            }
            else
            {
                value = ((DateTime)values[0]).ToString(field.FormatMask);
            }
            return value;
        }

        /// <summary>
        /// Text that doesn't parse under the invariant culture writes null back, which clears the
        /// date. The second slot is always null.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            object[] values = new object[2];
            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InvariantCulture;
            if (DateTime.TryParse((string)value, ci, DateTimeStyles.None, out DateTime val))
            {

                values[0] = val;
            }
            else
            {
                values[0] = null;
            }
            values[1] = null;
            // return the array
            return values;
        }
    }

    /// <summary>
    /// Returns the FormatMask of the field named by the parameter in the bound field list, or null
    /// when no field matches.
    /// </summary>
    public class FormatMaskConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var field = ((List<Landmark.Domain.MainModule.Entities.DocumentTypeField>)value)
                .Where(x => x.FieldName == parameter.ToString()).FirstOrDefault();

            if (field == null) return null;

            return field.FormatMask;
        }

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Same contract as DateMaskConverter, but with a time part and an optional third binding slot.
    /// </summary>
    public class DateTimeMaskConverter : IMultiValueConverter
    {
        [Obsolete]
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values[0] is null)
            {
                return null;
            }
            var field = ((List<Landmark.Domain.MainModule.Entities.DocumentTypeField>)values[1])
                .Where(x => x.FieldName == parameter.ToString()).FirstOrDefault();

            if (field is null)
            {
                return null;
            }

            if (values[0] is null)
            {
                return null;
            }

            if (!DateTime.TryParse(values[0].ToString(), out DateTime val))
            {
                return null;
            }


            // A third slot whose text is exactly "DateTime" adds seconds. Here hh is the 12-hour
            // clock and tt the AM/PM designator, so 14:07:09 shows as 02:07:09 PM with that slot
            // and as 02:07 PM without it.
            string dateTimeFormat = values.Length > 2 && System.Convert.ToString(values[2]) == "DateTime"
                                        ? "MM/dd/yyyy hh:mm:ss tt" : "MM/dd/yyyy hh:mm tt";

            object value = null;

            // The blank mask and both placeholder masks use the default chosen above. Only other
            // masks are used as custom formats, and those alone decide whether seconds appear.
            if (field.FormatMask == null || field.FormatMask.Trim().Length == 0)
            {
                value = ((DateTime)values[0]).ToString(dateTimeFormat);
            }
            else if (field.FormatMask.Trim() == "**/**/****")
            {
                value = ((DateTime)values[0]).ToString(dateTimeFormat);
            }
            else if (field.FormatMask.Trim() == "**/**/**** **:** **")
            {
                value = ((DateTime)values[0]).ToString(dateTimeFormat);
            }
            else
            {
                value = ((DateTime)values[0]).ToString(field.FormatMask);
            }
            return value;
        }
        /// <summary>
        /// Works as in DateMaskConverter: an invariant-culture parse goes into slot 0, with null on
        /// failure, and slot 1 is always null.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            object[] values = new object[2];
            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InvariantCulture;
            if (DateTime.TryParse((string)value, ci, DateTimeStyles.None, out DateTime val))
            {

                values[0] = val;
            }
            else
            {
                values[0] = null;
            }
            values[1] = null;
            // return the array
            return values;
        }

    }

    /// <summary>
    /// Wraps the bound value as a combo item whose Display and Value are the same string, and
    /// Convert.ToString turns a null value into an empty string. ConvertBack unwraps Value and
    /// yields null for anything that isn't a LookupListComboItem.
    /// </summary>
    public class ComboCompleteValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var str = System.Convert.ToString(value);
            return new LookupListComboItem { Display = str, Value = str };
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is LookupListComboItem item)
            {
                return item.Value;
            }
            return null;
        }
    }

    /// <summary>
    /// Builds the combo's item source for the field named by the parameter, or an empty
    /// List&lt;string&gt; when no field matches.
    /// </summary>
    public class ComboValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var field = ((List<Landmark.Domain.MainModule.Entities.DocumentTypeField>)value)
                .Where(x => x.FieldName == parameter.ToString()).FirstOrDefault();

            if (field == null) return new List<string>();

            // Open drop-downs load their items through LookupRetriever, passing ComboList without
            // its first character. Other fields get their items from
            // ViewModelIndexFields.GetComboListItems together with the field's default value.
            if (field.OpenDropDown) return Main.LookupRetriever.GetComboObjectItems(field.ComboList.Substring(1), field.FieldName);
            else return ViewModelIndexFields.GetComboListItems(field.ComboList, field.DefaultValue);
        }

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Binds to an IndexField and treats the property named by the parameter as a "||"-separated
    /// list of selected values, which it reads and writes through reflection.
    /// </summary>
    public class AutoCompleteSelectionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var indx = value as IndexField;

            if (indx == null) return new List<LookupListComboItem>();

            var param = System.Convert.ToString(parameter);
            var text = System.Convert.ToString(indx.GetType().GetProperty(param).GetValue(indx));

            var col = new ObservableCollection<LookupListComboItem>();

            // The handler is attached before the collection is filled, so each Add below also
            // rewrites the property. Any later add or remove made by the view does the same.
            col.CollectionChanged += (object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) =>
            {
                indx.GetType().GetProperty(param)
                .SetValue(indx, string.Join("||", col.Select(x => x.Value)));
            };

            // Blank text returns the empty collection without a lookup call and leaves the
            // property unchanged.
            if (string.IsNullOrWhiteSpace(text))
                return col;

            var collectionItems = Main.LookupRetriever.GetComboObjectItems("", param);

            var hashcodes = new HashSet<string>(text.Split(new string[] { "||" },
            StringSplitOptions.RemoveEmptyEntries));

            // Items come in lookup order, and values missing from the lookup are dropped. For text
            // "A||B" and lookup values B, C, A, the collection gets B and then A, and the property
            // ends as "B||A".
            foreach (var item in collectionItems.Where(x => hashcodes.Contains(x.Value))) col.Add(item);

            return col;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }


    }


}
