/*
 * Nests the FinaleStatus enum inside a partial class, so its values are referred to as
 * RedactRepositoryEnums.FinaleStatus.
 */
namespace Landmark.Domain.MainModule.Entities.Business.Services.Redaction
{
    public partial class RedactRepositoryEnums
    {

        /// <summary>
        /// FinaleStatus
        /// </summary>
        public enum FinaleStatus
        {
            Accept = 0,
            Reject = 1,
            /// <summary>
            /// Members without an explicit value continue from Reject, so Confirm is 2 and Cancel
            /// is 3.
            /// </summary>
            Confirm,
            Cancel
      
        }




    }
}
