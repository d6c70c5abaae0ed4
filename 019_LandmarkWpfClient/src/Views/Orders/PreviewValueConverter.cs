using Landmark.Domain.MainModule.Entities;
using System;
using System.Linq;
using System.Windows.Data;

namespace Landmark.Wpf.Client.Views.Orders {
	/// <summary>
	/// Multi-value converter that picks a document field for preview: values[0] names the field and
	/// values[1] is the document.
	/// </summary>
	public class PreviewValueConverter : IMultiValueConverter {
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			// DirectName takes the first name with NameType 0 and ReverseName the first with
			// NameType 1. A null document or no matching name yields null, as does any
			// unrecognised key.
			if ((string)values[0] == "DirectName") {
				return ((Document)values[1])?.DocumentNames.FirstOrDefault(x => x.NameType == 0)?.FullName;
			}
			else if ((string)values[0] == "ReverseName") {
				return ((Document)values[1])?.DocumentNames.FirstOrDefault(x => x.NameType == 1)?.FullName;
			}
			else if ((string)values[0] == "Legal") {
				return ((Document)values[1])?.DocumentLegalLegal;
			}
			else if ((string)values[0] == "ParcelLegal") {
				return ((Document)values[1])?.DocumentLegalParcelId;
			}
			else if ((string)values[0] == "Group") {
				return ((Document)values[1])?.Legals;
			}
			else if ((string)values[0] == "Comment") {
				return ((Document)values[1])?.DocumentLegalComment;
			}
			return null;
		}
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) {
			throw new NotSupportedException();
		}
	}
}
