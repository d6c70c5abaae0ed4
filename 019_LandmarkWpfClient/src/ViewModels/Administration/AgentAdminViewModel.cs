/*
 * Holds a fixed lookup list that maps payment-type numbers to their descriptions, which
 * AgentAdminRow uses for display, and a plain code/description pair for agent locations.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Microsoft.Practices.Prism.Commands;
using System.Collections.Generic;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
	public class BelmeTroPaymentTypes
	{
		static List<BelmeTroPaymentTypes> _variableTypes = null;
		public int Id { get; set; }
		public string Description { get; set; }
		public static List<BelmeTroPaymentTypes> VariableTypes
		{
			get
			{
				// The list is built on the first read and kept in a static field. Every caller
				// then gets the same list instance, so any change a caller makes to it is seen
				// everywhere.
				if (_variableTypes == null)
				{
					_variableTypes = new List<BelmeTroPaymentTypes>();

					_variableTypes.Add(new BelmeTroPaymentTypes()
					{
						Id = 0,
						Description = "ACH"
					});

					_variableTypes.Add(new BelmeTroPaymentTypes()
					{
						Id = 1,
						Description = "ESCROW"
					});
				}
				return _variableTypes;
			}
		}
	}

	public class AgentLocation
	{
		public string Code { get; set; }
		public string Description { get; set; }
	}
}
