using System;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// User Preference Printer Class
    /// Uses the user preferences printer setting to break down
    /// the composite key and return as a printer object
    /// </summary>
    public class UserPreferencePrinter
    {
        private string _key = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserPreferencePrinter"/> class.
        /// </summary>
        /// <param name="pref">The pref.</param>
        public UserPreferencePrinter(UserPreference pref)
        {
            Key = pref.SettingKey;
            PrinterName = pref.SettingValue;
            Id = pref.Id;
            // This runs after Key is set, so the stored UserId overrides the one parsed from the
            // key.
            UserId = pref.UserId;
        }

        /// <summary>
        /// Gets or sets the name of the computer.
        /// </summary>
        /// <value>The name of the computer.</value>
        public string ComputerName { get; set; }
        /// <summary>
        /// Gets or sets the name of the printer.
        /// </summary>
        /// <value>The name of the printer.</value>
        public string PrinterName { get; set; }
        /// <summary>
        /// Gets or sets the type of the printer.
        /// </summary>
        /// <value>The type of the printer.</value>
        public PrinterTypes PrinterType { get; set; }
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public long Id { get; set; }
        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        /// <value>The user id.</value>
        public long UserId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [bad pref].
        /// If TRUE, this preference was not created by the current app version and we
        /// need to get rid of it in the database.
        /// </summary>
        /// <value><c>true</c> if [bad pref]; otherwise, <c>false</c>.</value>
        public bool BadPref { get; set; }

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>The key.</value>
        public string Key
        {
            get
            {
                // When UserId is zero or negative the key is empty, whatever was assigned; the
                // getter always rebuilds from the parts and never returns _key.
                if (UserId > 0)
                {
                    return string.Format("{0}|{1}|{2}", UserId, ComputerName, PrinterType.ToString());
                }
                return (string.Empty);
            }
            set
            {
                _key = value;
                if (_key != null)
                {
                    char[] delim = "|".ToCharArray();
                    // Empty segments are dropped, so a key rebuilt with a null ComputerName, such
                    // as "5||Label", splits into two parts and is read by the two-part branch.
                    string[] result = _key.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                    // Keys with any other part count, or a null value, change nothing, and BadPref
                    // stays false.
                    if (result.Length == 3)
                    {
                        // A non-numeric user part makes this throw a FormatException.
                        UserId = Convert.ToInt64(result[0]);
                        ComputerName = result[1];
                        // The check matches enum member names only and is case-sensitive, so a
                        // numeric or differently cased kind is flagged as BadPref and PrinterType
                        // keeps its previous value.
                        if (Enum.IsDefined(typeof(PrinterTypes), result[2]))
                        {
                            PrinterType = (PrinterTypes)Enum.Parse(typeof(PrinterTypes), result[2]);
                        }
                        else
                        {
                            BadPref = true;
                        }
                    }
                    else if (result.Length == 2)
                    {
                        UserId = Convert.ToInt64(result[0]);
                        // A two-part key has no computer, so a name left over from an earlier key
                        // is cleared.
                        ComputerName = null;
                        if (Enum.IsDefined(typeof(PrinterTypes), result[1]))
                        {
                            PrinterType = (PrinterTypes)Enum.Parse(typeof(PrinterTypes), result[1]);
                        }
                        else
                        {
                            BadPref = true;
                        }
                    }
                }
            }
        }
    }
}
