namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Holds the database schema version these entities expect, currently 1300.
    /// </summary>
    public static class DomainDBVersion
    {
        /// <summary>
        /// این عدد دیتابیسی را که ساخته شده و استفاده در حال استفاده است، را مشخص می کند
        /// </summary>
        public static long DomainEntitiesVesion { get { return 1300; } }
    }
}
