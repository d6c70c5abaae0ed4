/*
 * A read-only grid row over one Agent. Most properties pass the entity's value straight through.
 * The Display attributes give some columns a different display name. Three properties change a
 * value before showing it: the payment-type number becomes its description from
 * BelmeTroPaymentTypes, and the two escrow amounts become currency strings.
 */
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
	/// <summary>
	/// Each getter reads Item again every time it is called, so the row keeps no copy of the
	/// agent's values and always reflects the current entity.
	/// </summary>
	public class AgentAdminRow : AdminGridRow<Agent>
	{
		public String Code { get { return Item.Code; } }
		public String AgentName { get { return Item.AgentName; } }
		public String Address1 { get { return Item.Address1; } }
		public String Address2 { get { return Item.Address2; } }
		public String City { get { return Item.City; } }
		public String State { get { return Item.State; } }
		public String Zip { get { return Item.Zip; } }
		public String Phone { get { return Item.Phone; } }
		public String Fax { get { return Item.Fax; } }
		public String Email { get { return Item.Email; } }

		[Display(Name = "AllowEscrow")]
		public Boolean? CanEscrowPayment { get { return Item.CanEscrowPayment; } }
		[Display(Name = "BelmeTro Payment Type")]
		public String BelmeTroPaymentType
		{
			get
			{
				// A null type becomes 0 through GetValueOrDefault, so it passes this check and
				// matches the entry with Id 0. A negative number skips the lookup and returns
				// null.
				if (Item.BelmeTroPaymentType.GetValueOrDefault() >= 0)
				{
					// This is a linear search of the shared list. For example, 1 returns "ESCROW",
					// while a number with no entry, such as 5, falls through to return null.
					var ret = BelmeTroPaymentTypes.VariableTypes.FirstOrDefault(x => x.Id == Item.BelmeTroPaymentType.GetValueOrDefault());
					if (ret != null)
						return ret.Description;
				}
				return null;
			}
		}
		[Display(Name = "Can Defer Payment")]
		public Boolean? CanDeferPayment { get { return Item.CanDeferPayment; } }
		/// <summary>
		/// A null balance is shown as zero. The "C" format uses the current culture's currency
		/// symbol and decimals, so 12.5 shows as "$12.50" under en-US.
		/// </summary>
		public String EscrowBalance { get { return Item.EscrowBalance.GetValueOrDefault().ToString("C"); } }
		[Display(Name = "MinEscrowBalance")]
		public String MinAllowedEscrowBalance { get { return Item.MinAllowedEscrowBalance.GetValueOrDefault().ToString("C"); } }
		[Display(Name = "WaiveCertainFees")]
		public Boolean? WaivbelmeTroingFees { get { return Item.WaivbelmeTroingFees; } }
		public String DefaultSource { get { return Item.DefaultSource; } }
		public Boolean? AllowChecks { get { return Item.AllowChecks; } }
		public Boolean? AllowBelmeTroSubmission { get { return Item.AllowBelmeTroSubmission; } }
		public Boolean? PreventDeleteBelmeTroDoc { get { return Item.PreventDeleteBelmeTroDoc; } }
		public String WillCall { get { return Item.WillCall; } }
		public String AttentionTo { get { return Item.AttentionTo; } }
		public Boolean? IsGovernment { get { return Item.IsGovernment; } }
		[Display(Name = "IsWebUser")]
		public Boolean? WebUser { get { return Item.WebUser; } }
		public Boolean? Active { get { return Item.Active; } }
		public String Department { get { return Item.Department; } }
		public Boolean? AllowACH { get { return Item.AllowACH; } }
		public Boolean? HideImagesFromWeb { get { return Item.HideImagesFromWeb; } }
	}
}
