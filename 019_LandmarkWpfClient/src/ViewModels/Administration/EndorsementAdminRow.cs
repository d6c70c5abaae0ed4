/*
 * A grid row that shows an Endorsement's text, image, position, font and flag settings by reading
 * each value straight from the entity. ViewModelEndorsements gives each column an editor: font,
 * color, direction, page side and printer type are picked from fixed lists, and ImageFile's header
 * says it may instead hold a floating html size percentage.
 */
using Landmark.Domain.MainModule.Entities;
using System;
using System.ComponentModel.DataAnnotations;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
	public class EndorsementAdminRow : AdminGridRow<Endorsement>
	{
		public String Code { get { return Item.Code; } }
		public String Description { get { return Item.Description; } }
		public String EndorsementText { get { return Item.EndorsementText; } }
		public String ImageFile { get { return Item.ImageFile; } }
		public int? HorzTextOffset { get { return Item.HorzTextOffset; } }
		public int? XLoc { get { return Item.XLoc; } }
		public int? YLoc { get { return Item.YLoc; } }
		public int? FontSize { get { return Item.FontSize; } }
		public String FontName { get { return Item.FontName; } }
		public String TextColor { get { return Item.TextColor; } }
		public String AnnotationTextDirection { get { return Item.AnnotationTextDirection; } }
		public Boolean? AddWhiteSpace { get { return Item.AddWhiteSpace; } }
		public Boolean? PreserveOriginalImageDimensions { get { return Item.PreserveOriginalImageDimensions; } }
		public String PageSideToApplyAnnotation { get { return Item.PageSideToApplyAnnotation; } }
		public Boolean? IsHtml { get { return Item.IsHtml; } }
		public Boolean? IsBarcode { get { return Item.IsBarcode; } }
		public String PrinterType { get { return Item.PrinterType; } }
	}
}
