using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
    public partial class AccountingLink
    {
        /// <summary>
        /// What the link asks for: a void when its void flag is set, a check number and date when
        /// it names a check, else only a comment.
        /// </summary>
        public AccountingLinkType LinkType
        {
            get
            {
                if (new[] { "y", "1", "true" }.Contains(VoidFlag.NullSafeTrimToLower()))
                    return AccountingLinkType.Void;
                return CheckId.GetValueOrDefault() > 0 ? AccountingLinkType.Number : AccountingLinkType.Comment;
            }
        }
    }
}
