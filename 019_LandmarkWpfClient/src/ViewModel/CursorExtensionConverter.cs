/*
 * Maps a bound flag to a mouse cursor: true yields the wait cursor, false or null the arrow. Used
 * as a markup extension, it always returns one shared static instance rather than the object XAML
 * created.
 */
using System;
using System.Windows.Markup;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows;

namespace Landmark.Wpf.Client.ViewModel
{
	public class CursorExtensionConverter : MarkupExtension, IValueConverter
	{
		private static CursorExtensionConverter instance = new CursorExtensionConverter();

		public CursorExtensionConverter()
			: base()
		{
		} 


		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{			 
			// A non-null value that is not a bool fails the cast instead of falling back to the
			// arrow.
			if (value != null && (bool)value)
				return Cursors.Wait;
			else
				return Cursors.Arrow;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		#endregion IValueConverter Members

		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return instance;
		}
	}
}
