/*
 * Holds the outcome of one call: status, warning flag and text, description, raw XML and a linked
 * log entry, set through CreateNew or the property setters. GetMessage turns a template into
 * display text by putting in identifiers from the log and either the warning or the description
 * text. ToString dumps the core fields as name and value pairs separated by blank lines.
 */
namespace Landmark.Domain.MainModule.Entities
{
	public class GSCCCAReturn
	{
		public bool Status { get; set; }
		public bool Warning { get; set; }
		public string WarningText { get; set; }
		public string Description { get; set; }
		public string RawXML { get; set; }
		public GSCCCALog Log { get; set; }

		/// <summary>
		/// Fills {belmetroid}, {filingid}, {crossrefnum} and {error}. With no Log the first three
		/// become empty, but a Log with a null BelmeTroId yields "0". A null message throws.
		/// </summary>
		public string GetMessage(string message)
        {
			var belmetroid = "";
			var fileNo = "";
			var packageGUID = "";

			if (Log != null)
			{ 
				belmetroid = Log.BelmeTroId.GetValueOrDefault().ToString();
			}

			if(Log != null)
			{ 
				fileNo = Log.FilingID.NullSafeTrim();
			}

			if (Log != null)
			{
				packageGUID = Log.PackageGUID.NullSafeTrim();
			}

			message = message.Replace("{belmetroid}", belmetroid);
			message = message.Replace("{filingid}", fileNo);
			message = message.Replace("{crossrefnum}", packageGUID);
			
			// Warning decides which text fills {error}. With Warning true, WarningText "late" and
			// Description "ok", the template "Failed: {error}" becomes "Failed: late", and
			// Description is ignored.
			if (this.Warning)
            {
				message = message.Replace("{error}", WarningText);
            }
            else
            {
				message = message.Replace("{error}", Description);
			}

			return message;
		}

		public static GSCCCAReturn CreateNew(bool status, string description, string rawXML, bool warning, string warningText, GSCCCALog log)
		{
			return new GSCCCAReturn
			{
				Status = status,
				Description = description,
				RawXML = rawXML,
				Log = log,
				Warning = warning,
				WarningText = warningText
			};
		}

		public override string ToString()
		{
			var retvalue = "";

			// Each pair ends with two CRLFs, and WarningText and Log are not part of the dump.
			retvalue += "Status = " + Status + "\r\n\r\n";
			retvalue += "Warning = " + Warning + "\r\n\r\n";
			retvalue += "Description = " + Description + "\r\n\r\n";
			retvalue += "RawXML = " + RawXML + "\r\n\r\n";

			return retvalue;
		}
	}
}
