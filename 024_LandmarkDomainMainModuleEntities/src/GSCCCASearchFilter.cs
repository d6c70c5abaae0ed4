/*
 * Carries search criteria: a nullable date range, string identifiers, numeric ids that stay 0 when
 * unset, and two boolean flags; nothing here applies them.
 */
using System;

namespace Landmark.Domain.MainModule.Entities
{
	public class GSCCCASearchFilter
	{
		public DateTime? StartDate { get; set; }
		public DateTime? EndDate { get; set; }
		public string FilingID { get; set; }
		public string PackageGUID { get; set; }
		public string EndPoint { get; set; }
		public long BelmeTroID { get; set; }
		public long OrderId { get; set; }
		public bool GetMinDate { get; set; }
		public bool GetFailedPackageCalls { get; set; }
		public long Id { get; set; }
	}
}
