/*
 * A grid row that shows one DocumentGroup by reading each value straight from the entity.
 */
using Landmark.Domain.MainModule.Entities;
using System;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
	public class DocumentGroupAdminRow : AdminGridRow<DocumentGroup>
	{
		public String Description { get { return Item.Description; } }
		public String DocumentTypeIds { get { return Item.DocumentTypeIds; } }
		public String QuickSearchText { get { return Item.QuickSearchText; } }
		public Boolean? IsQuickSearch { get { return Item.IsQuickSearch; } }
	}
}
