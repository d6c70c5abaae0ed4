/*
 * Supplies a Telerik grid column whose cell editor depends on each query parameter row: a combo
 * box when the row carries serialized combo list bytes, otherwise a text box, date picker,
 * date-time picker or a sign button, chosen by the lower-cased parameter type. Whenever a row
 * becomes the data context or an editor is created, that row's type, combo bytes and value are
 * copied into this column's own fields, so they reflect the row handled last. Editors bind two-way
 * to the column's member path with explicit updates. UpdateSourceWithEditorValue finds the same
 * bound property, pushes the value and returns any validation messages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Landmark.Wpf.Client.Views.Orders;
using HorizontalAlignment = System.Windows.HorizontalAlignment;

namespace Landmark.Wpf.Client.ViewModels
{
    internal class QueryParameterEditCell : GridViewDataColumn
    {
        /// <summary>
        /// The default is used until a row sets it, and the TypeOfData setter lower-cases input, so
        /// a type such as "Int32" matches the "int32" case.
        /// </summary>
        private string _dataType = "string";
        /// <summary>
        /// A non-null list decides the editor on its own: both editor creation and source update
        /// take the combo box path before looking at TypeOfData.
        /// </summary>
        private List<byte> _comboListData = null;
        private string _stringValue = string.Empty;

        public QueryParameterEditCell() : base()
        {
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(HandleDataContextChanged);
        }

        private string TypeOfData
        {
            get
            {
                return _dataType;
            }
            set
            {
                _dataType = value.ToLower();
            }
        }

        private List<byte> ComboList
        {
            get
            {
                return _comboListData;
            }
            set
            {
                _comboListData = value;
            }
        }

        /// <summary>
        /// Deserializes the stored bytes into a DataTable and turns each row into an item, after a
        /// leading blank item whose value is empty so no choice can be selected; a two-row table
        /// gives three items. ComboList must be non-null here because ToArray is called on it.
        /// </summary>
        private List<ComboListItem> GetComboListItems()
        {
            List<ComboListItem> result = new List<ComboListItem>();
            using (DataTable dt = DataTableConverter.ConvertByteArrayToDataTable(ComboList.ToArray()))
            {
                ComboListItem item = null;
                item = new ComboListItem("", String.Empty);
                result.Add(item);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    item = new ComboListItem(dt.Rows[i]);
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// Only QueryParameter contexts update the fields; any other new context leaves the
        /// previous row's type, list and value in place.
        /// </summary>
        private void HandleDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            QueryParameter row = e.NewValue as QueryParameter;
            if (row != null)
            {
                TypeOfData = row.ParameterType;
                ComboList = row.ComboListData;
                StringValue = row.ParamValue;
            }
        }

        /// <summary>
        /// Refreshes the fields from the edited item first, so the editor matches this row rather
        /// than whichever row last set the data context.
        /// </summary>
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            QueryParameter qp = dataItem as QueryParameter;
            if (qp != null)
            {
                TypeOfData = qp.ParameterType;
                ComboList = qp.ComboListData;
                StringValue = qp.ParamValue;
            }
            Binding valueBinding = CreateValueBinding();
            FrameworkElement result = null;
            if (ComboList != null)
            {
                result = new RadComboBox();
                // BindingTarget names the same property that UpdateSourceWithEditorValue later
                // reads the binding expression from.
                this.BindingTarget = Selector.SelectedValueProperty;
                result.SetBinding(Selector.SelectedValueProperty, valueBinding);
                RadComboBox cbo = (RadComboBox)result as RadComboBox;
                var comboItems = GetComboListItems();
                // AllSelect receives every selectable value, including the blank entry's empty
                // string.
                qp.AllSelect = comboItems.Select(x => x.Value).ToList();
                cbo.ItemsSource = comboItems;
                cbo.SelectedValuePath = "Value";
                // With SelectedValuePath set to Value, the current parameter text selects the item
                // whose Value equals it; the blank item matches an empty string.
                cbo.SelectedValue = GetString();
            }
            else
            {
                // A type not listed here leaves result null, so no editor element is returned.
                switch (TypeOfData)
                {
                    case "string":
                    case "long":
                    case "double":
                    case "decimal":
                    case "money":
                    case "short":
                    case "int32":
                    case "int64":
                    case "int":
                        result = new System.Windows.Controls.TextBox();
                        this.BindingTarget = TextBox.TextProperty;
                        result.SetBinding(TextBox.TextProperty, valueBinding);
                        var textBox = (System.Windows.Controls.TextBox)result as System.Windows.Controls.TextBox;
                        textBox.Text = GetString();
                        textBox.Tag = "NoFocus";
                        break;
                    case "date":
                        result = new Telerik.Windows.Controls.RadDatePicker();
                        this.BindingTarget = RadDateTimePicker.SelectedDateProperty;
                        result.SetBinding(RadDateTimePicker.SelectedDateProperty, valueBinding);
                        var datePick = (RadDatePicker)result as RadDatePicker;
                        datePick.SelectedDate = GetDate();
                        // GetDate yields MinValue's date when the text is empty or cannot be
                        // parsed, so such values open on today's date.
                        if (datePick.SelectedDate == DateTime.MinValue) datePick.SelectedDate = DateTime.Now.Date;
                        datePick.SelectionOnFocus = Telerik.Windows.Controls.SelectionOnFocus.SelectAll;
                        break;
                    case "datetime":
                        result = new Telerik.Windows.Controls.RadDateTimePicker();
                        this.BindingTarget = RadDateTimePicker.SelectedDateProperty;
                        result.SetBinding(RadDateTimePicker.SelectedDateProperty, valueBinding);
                        var dateTimePick = (RadDateTimePicker)result as RadDateTimePicker;
                        dateTimePick.SelectedDate = GetDateTime();
                        // Same fallback as the date case, but using the current date and time.
                        if (dateTimePick.SelectedDate == DateTime.MinValue) dateTimePick.SelectedDate = DateTime.Now;
                        dateTimePick.SelectionOnFocus = Telerik.Windows.Controls.SelectionOnFocus.SelectAll;
                        break;
                    case "signature": // show a signature pad
                        var radButton = new RadButton();
                        radButton.Content = "Sign";
                        // The command captures this row; confirming stores the signature bytes and
                        // sets a marker text in ParamValue, while closing the dialog any other way
                        // clears ParamValue. No binding is set, so the source update finds no
                        // expression for this editor.
                        radButton.Command = new DelegateCommand(x => {
                            var row = qp;
                            var signatureWindow = new SignatureWindow(row.Prompt);
                            signatureWindow.ShowDialog();
                            if (signatureWindow.DialogResult.GetValueOrDefault())
                            {
                                row.ImageBytes = signatureWindow.Signature;
                                row.ParamValue = "Signature Set";
                            }
                            else
                            {
                                row.ParamValue = null;
                            }
                        });
                        result = radButton;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// The Explicit trigger means editor changes reach the row only when UpdateSource is called
        /// in UpdateSourceWithEditorValue. ValidatesOnExceptions turns conversion failures, such as
        /// letters typed for a numeric property, into validation errors. DataMemberBinding must be
        /// set, since its path is reused here.
        /// </summary>
        private System.Windows.Data.Binding CreateValueBinding()
        {
            var valueBinding = new Binding();
            valueBinding.Mode = BindingMode.TwoWay;
            valueBinding.NotifyOnValidationError = true;
            valueBinding.ValidatesOnExceptions = true;
            valueBinding.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            valueBinding.Path = new PropertyPath(this.DataMemberBinding.Path.Path, new object[] { });
            return valueBinding;
        }

        /// <summary>
        /// Adds StringValue to whatever the base copies; type and combo list are not copied here
        /// but are re-read from the row when editing starts.
        /// </summary>
        public override void CopyPropertiesFrom(Telerik.Windows.Controls.GridViewColumn source)
        {
            base.CopyPropertiesFrom(source);
            QueryParameterEditCell temp = source as QueryParameterEditCell;
            if (temp != null)
            {
                this.StringValue = temp.StringValue;
            }
        }

        public string StringValue
        {
            get
            {
                return _stringValue;
            }
            set
            {
                _stringValue = value;
            }
        }

        private string GetString()
        {
            return StringValue;
        }

        /// <summary>
        /// TryParse sets value to MinValue on failure, and Date drops any time part, so only the
        /// calendar day is kept.
        /// </summary>
        private DateTime GetDate()
        {
            DateTime value = DateTime.MinValue;
            DateTime.TryParse(StringValue, out value);
            return value.Date;
        }

        /// <summary>
        /// Keeps the time part of the parsed text and returns MinValue when parsing fails.
        /// </summary>
        private DateTime GetDateTime()
        {
            DateTime value = DateTime.MinValue;
            DateTime.TryParse(StringValue, out value);
            return value;
        }

        /// <summary>
        /// Picks the editor and bound property by the same rules used to create the editor, then
        /// pushes the value into the row. For a signature, or a type with no case, no expression is
        /// found and an empty list is returned.
        /// </summary>
        public override IList<string> UpdateSourceWithEditorValue(GridViewCell gridViewCell)
        {
            var result = new List<string>();
            FrameworkElement element = null;
            System.Windows.Data.BindingExpression bindingExpression = null;
            if (ComboList == null)
            {
                switch (TypeOfData)
                {
                    case "string":
                    case "long":
                    case "double":
                    case "decimal":
                    case "money":
                    case "short":
                    case "int32":
                    case "int64":
                    case "int":
                        element = gridViewCell.GetEditingElement() as System.Windows.Controls.TextBox;
                        bindingExpression = element.ReadLocalValue(System.Windows.Controls.TextBox.TextProperty) as BindingExpression;
                        break;
                    case "date":
                        element = gridViewCell.GetEditingElement() as Telerik.Windows.Controls.RadDatePicker;
                        bindingExpression = element.ReadLocalValue(Telerik.Windows.Controls.RadDateTimePicker.SelectedDateProperty) as BindingExpression;
                        break;
                    case "datetime":
                        element = gridViewCell.GetEditingElement() as Telerik.Windows.Controls.RadDateTimePicker;
                        bindingExpression = element.ReadLocalValue(Telerik.Windows.Controls.RadDateTimePicker.SelectedDateProperty) as BindingExpression;
                        break;
                }
            }
            else
            {
                element = gridViewCell.GetEditingElement() as RadComboBox;
                bindingExpression = element.ReadLocalValue(Selector.SelectedValueProperty) as BindingExpression;
            }
            if (bindingExpression != null)
            {
                bindingExpression.UpdateSource();
                // Validation errors are read from the editor after UpdateSource, so they include
                // any raised by this push.
                foreach (ValidationError validationError in Validation.GetErrors(element))
                {
                    result.Add(validationError.ErrorContent.ToString());
                }
            }
            return result.ToList();
        }

    }

    /// <summary>
    /// Holds one value and display pair for the combo box; ToString returns Display, so the box
    /// shows that text.
    /// </summary>
    public class ComboListItem
    {

        public string Value
        {
            get;
            set;
        }

        public string Display
        {
            get;
            set;
        }

        public ComboListItem(string value, string display)
        {
            Value = value;
            Display = display;
        }

        /// <summary>
        /// Reads the "value" and "display" columns by name, which must exist in the table. A DBNull
        /// cell leaves the matching property null.
        /// </summary>
        public ComboListItem(DataRow row)
        {
            if (row["value"] != DBNull.Value)
            {
                Value = row["value"].ToString();
            }
            if (row["display"] != DBNull.Value)
            {
                Display = row["display"].ToString();
            }
        }

        public override string ToString()
        {
            return Display;
        }
    }
}
