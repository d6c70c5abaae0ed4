/*
 * Turns a RefundApprovalLevel into grid-ready values. Most fields pass through unchanged, and the
 * two nullable ones are converted into display forms.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using System.ComponentModel.DataAnnotations;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class RefundApprovalLevelAdminRow : AdminGridRow<RefundApprovalLevel>
    {
        public string Code
        {
            get
            {
                return this.Item.Code;
            }
        }

        public string Description
        {
            get
            {
                return this.Item.Description;
            }
        }

        [Display(Name = "Approval Rank")]
        public int ApprovalRank
        {
            get
            {
                // A null rank shows as 0 rather than as a blank cell.
                return this.Item.ApprovalRank.GetValueOrDefault();
            }
        }

        [Display(Name ="Maximum Amount")]

        public string MaxAmount
        {
            get
            {
                // Null becomes an empty cell. Otherwise the amount is formatted as currency in the
                // current culture: 1234.5 becomes $1,234.50 under en-US, and the 0.00 default for
                // new levels becomes $0.00.
                if (this.Item.MaxAmount == null)
                    return string.Empty;
                return Item.MaxAmount?.ToString("c");
            }
        }

        public string CheckType
        {
            get
            {
                return Item.CheckType;
            }
        }

        public string RightName
        {
            get
            {
                return Item.RightName;
            }
        }
    }
}
