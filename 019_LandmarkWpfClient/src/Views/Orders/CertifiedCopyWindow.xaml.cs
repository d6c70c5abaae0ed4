/*
 * Lets the user place a certification stamp on a single page of a document in a read-only image
 * viewer and hands back the stamped image. Construction reads the document's copy info and
 * settings to choose the page, loads that page as a TIFF through the order service, and places the
 * selected stamp at the configured default location. The stamp buttons receive AddStamp as their
 * callback. The blank-page check box swaps the page for a blank TIFF and back, re-stamping each
 * time. Accept burns the mark in and stores the result in ImageBytes.
 */
using System;
using Landmark.Wpf.Client.Models.Image;
using Telerik.Windows.Controls;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Models.Document;
using ImageGear.ART;
using ImageGear.Core;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Reflection;

namespace Landmark.Wpf.Client.Views.Orders
{
	using Main = Landmark.Wpf.Client.Main;
	/// <summary>
	/// Interaction logic for CertifiedCopyWindow.xaml
	/// </summary>
	public partial class CertifiedCopyWindow : RadWindow
	{
		/// <summary>
		/// One-based page number that SetupImageViewer loads; it is set once in Initialize.
		/// </summary>
		private int _initialPage;

		/// <summary>
		/// Flipped on each check-box click; it tracks whether the blank TIFF is shown instead of
		/// the document page.
		/// </summary>
		public bool AddBlankPage { get; set; }
		public byte[] ImageBytes { get; set; }

		public CertifiedCopyWindow(Document doc, List<CustomStamp> stamps)
		{
			InitializeComponent();
			Initialize(doc, stamps);
			SetupImageViewer();
		}

		private void Initialize(Document doc, List<CustomStamp> stamps)
		{
			ImageViewer.ReadOnly = true;
			ImageViewer.ImageOptionsVisible = false;
			ImageViewer.CurrentDocument = doc;
			ImageViewer.CertifiedStamps = new StampButtons(stamps, AddStamp);
			ImageViewer.ImageTypePanel.Visibility = Visibility.Collapsed;
			ImageViewer.Options.Visibility = Visibility.Collapsed;
			ImageViewer.RotateLeft.Visibility = Visibility.Collapsed;
			ImageViewer.RotateRight.Visibility = Visibility.Collapsed;
			ImageViewer.SelectMark.Visibility = Visibility.Visible;
			var copyInfo = new CopyInfo();
			doc.UpdateCopyInfo(copyInfo);
			_initialPage = 1;
			// Without a page range the seal goes on page 1, or on the last page when the
			// seal-on-last-page setting is on; the blank-page option is hidden in the first case.
			// E.g. a 5-page source document with the setting on gives page 5.
			if (!copyInfo.UsePageRange)
			{
				if (Main.Instance().GetSettingValue.PutCertificationSealOnLastPage)
				{
					// The source document's page count is used when one exists, matching
					// SetupImageViewer, which fetches the page from the source when present.
					if (doc.Source() == null)
						_initialPage = doc.NormalPageCount;
					else
						_initialPage = doc.Source().NormalPageCount;
				}
				else
					chkAddBlankPage.Visibility = Visibility.Collapsed;
			}
			else
			{
				var pages = copyInfo.SinglePagesInPageRange();
				// Sorting makes the first and last entries the lowest and highest pages of the
				// range, so the seal goes on the range's last page or its first.
				pages.Sort();
				if (Main.Instance().GetSettingValue.PutCertificationSealOnLastPage)
					_initialPage = pages.LastOrDefault();
				else
				{
					_initialPage = pages.FirstOrDefault();
					chkAddBlankPage.Visibility = Visibility.Collapsed;
				}
			}
		}

		private void SetupImageViewer()
		{
			// The current image is closed before loading, so this serves both the initial load and
			// the return from the blank page.
			ImageViewer.CloseDocument();
			ImageViewer.LoadDocument(Main.Instance().OrderService.GetPageAsTif(ImageViewer.CurrentDocument.Source() ?? ImageViewer.CurrentDocument, _initialPage, (int)ImageViewer.ImageType), ImageViewer.CurrentDocument.ImagesSaveFormat);
			AddStamp(ImageViewer.CertifiedStamps.SelectedStamp);
		}

		private void AddStamp(CustomStamp stamp)
		{
			ImageViewer.imGearPageView.MouseTool = ImageGear.Windows.Controls.ImGearMouseTool.Pan;
			var stampImage = stamp.GetImage();
			var width = stampImage.Width;
			var height = stampImage.Height;
			var artPage = ImageViewer.imGearPageView.Display.ARTPage as ImGearARTPage;
			// The default rectangle centres the stamp and is kept when the setting matches no
			// case. E.g. a 2550x3300 page and a 600x300 stamp give origin (975, 1500).
			var igRectangle = new ImGearRectangle((ImageViewer.imGearPageView.Display.Page.DIB.Width / 2) - (width / 2), (ImageViewer.imGearPageView.Display.Page.DIB.Height / 2) - (height / 2), width, height);
			switch (Main.Instance().GetSettingValue.DefaultStampLocationValue)
			{
				case DefaultStampLocation.UpperLeft:
					igRectangle = new ImGearRectangle(0, 0, width, height);
					break;
				case DefaultStampLocation.UpperMiddle:
					igRectangle = new ImGearRectangle((ImageViewer.imGearPageView.Display.Page.DIB.Width / 2) - (width / 2), 0, width, height);
					break;
				case DefaultStampLocation.UpperRight:
					// Right and bottom placements subtract the stamp size so the stamp ends flush
					// with the page edge.
					igRectangle = new ImGearRectangle(ImageViewer.imGearPageView.Display.Page.DIB.Width - width, 0, width, height);
					break;
				case DefaultStampLocation.MiddleLeft:
					igRectangle = new ImGearRectangle(0, (ImageViewer.imGearPageView.Display.Page.DIB.Height / 2) - (height / 2), width, height);
					break;
				case DefaultStampLocation.MiddleMiddle:
					igRectangle = new ImGearRectangle((ImageViewer.imGearPageView.Display.Page.DIB.Width / 2) - (width / 2), (ImageViewer.imGearPageView.Display.Page.DIB.Height / 2) - (height / 2), width, height);
					break;
				case DefaultStampLocation.MiddleRight:
					igRectangle = new ImGearRectangle(ImageViewer.imGearPageView.Display.Page.DIB.Width - width, (ImageViewer.imGearPageView.Display.Page.DIB.Height / 2) - (height / 2), width, height);
					break;
				case DefaultStampLocation.BottomLeft:
					igRectangle = new ImGearRectangle(0, ImageViewer.imGearPageView.Display.Page.DIB.Height - height, width, height);
					break;
				case DefaultStampLocation.BottomMiddle:
					igRectangle = new ImGearRectangle((ImageViewer.imGearPageView.Display.Page.DIB.Width / 2) - (width / 2), ImageViewer.imGearPageView.Display.Page.DIB.Height - height, width, height);
					break;
				case DefaultStampLocation.BottomRight:
					igRectangle = new ImGearRectangle(ImageViewer.imGearPageView.Display.Page.DIB.Width - width, ImageViewer.imGearPageView.Display.Page.DIB.Height - height, width, height);
					break;
			}
			var igArtImage = GetImage(igRectangle, stampImage);
			// Existing marks are removed first, so the page holds just the newest stamp, which is
			// then left selected.
			artPage.RemoveMarks();
			artPage.AddMark(igArtImage, ImGearARTCoordinatesType.Image);
			artPage.SelectMarks(true);
			ImageViewer.ViewModel.RefreshImageDisplay();
		}

		private ImGearARTImage GetImage(ImGearRectangle igRectangle, CustomStampImage stamp)
		{
			// The ART image is built from a file path. The stamp bytes go through a uniquely named
			// temp file, which is deleted after the constructor returns; a failed delete is
			// ignored so it cannot replace the result or an earlier exception.
			var filePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			try
			{
				File.WriteAllBytes(filePath, stamp.Image);
				return new ImGearARTImage(igRectangle, filePath);
			}
			finally
			{
				try
				{
					File.Delete(filePath);
				}
				catch { }
			}
		}

		private void Accept_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
			// Burn-in must come before GetDocumentBytes so that the stamp is part of the returned
			// image.
			ImageViewer.ViewModel.BurnInWithoutRedactStatusUpdate();
			ImageBytes = ImageViewer.GetDocumentBytes();
			Close();
		}

		private void CheckBox_Click(object sender, RoutedEventArgs e)
		{
			AddBlankPage = !AddBlankPage;
			if (AddBlankPage)
			{
				// The blank TIFF is looked up at Resources\blank.tif beside the running assembly;
				// if it is missing, a message is shown and the current page stays loaded.
				var blankPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				if (!blankPath.EndsWith(@"\"))
					blankPath += @"\";
				byte[] blankImage = null;
				if (File.Exists(blankPath + @"Resources\blank.tif"))
					blankImage = File.ReadAllBytes(blankPath + @"Resources\blank.tif");
				if (blankImage == null)
				{
					new MessageBoxService().Show("Blank Tiff not found at: " + blankPath + @" Resources\blank.tif", "Missing Blank Tiff");
					return;
				}
				else
				{
					ImageViewer.CloseDocument();
					ImageViewer.LoadDocument(blankImage, ImageViewer.CurrentDocument.ImagesSaveFormat);
					// Re-stamps the blank page with the selected stamp at the default location.
					AddStamp(ImageViewer.CertifiedStamps.SelectedStamp);
				}
			}
			else
			{
				// Unchecking reloads the chosen document page and stamp through the same path as
				// construction.
				SetupImageViewer();
			}
		}
	}
}
