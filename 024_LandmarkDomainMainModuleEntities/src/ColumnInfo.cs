namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// One column of a user table as read from the database catalog (TABLENAME, COLUMNNAME,
    /// DATATYPE, LENGTH).
    /// </summary>
    public class ColumnInfo
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public string DataType { get; set; }
        public string Length { get; set; }
    }
}
