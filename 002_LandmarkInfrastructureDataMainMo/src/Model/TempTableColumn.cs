/*
 * Holds one column's name, type, length and nullability, and DataType joins them into a column
 * definition such as "Name varchar(50) null".
 */
namespace Landmark.Infrastructure.Data.MainModule.Model
{
    class TempTableColumn
    {
        public string Column_Name { get; set; } 
        public string Data_Type { get; set; }
        public int? Character_Maximum_Length { get; set; }
        public string Is_Nullable { get; set; }
        public bool Nullable => Is_Nullable == "YES";

        public string DataType
        {
            get
            {
                var value = Column_Name + " " + Data_Type;
                if (Data_Type == "varchar")
                {
                    // A length of null or 0 gives "(max)"; for example Column_Name "Notes",
                    // Data_Type "varchar", Character_Maximum_Length null and Is_Nullable "YES"
                    // yield "Notes varchar(max) null". Types other than varchar never get a
                    // length.
                    if (Character_Maximum_Length.HasValue && Character_Maximum_Length.Value > 0)
                        value += "("+Character_Maximum_Length.Value+")";
                    else
                        value += "(max)";
                }
                if(Nullable)
                    value += " null";
                
                return value;
            }
        }

    }
}
