/*
 * Presents a User as a read-only grid row. Each property passes a field of the wrapped Item
 * straight through, except AgentId, which shows the agent's name in place of its number. The
 * Display attributes give display names for two of the columns.
 */
using Landmark.Domain.MainModule.Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class UserRightRow : AdminGridRow<User>
    {
        public string UserName { get { return Item.UserName; } }
        public int PasswordSalt { get { return Item.PasswordSalt; } }
        public bool PromptForNewPassword { get { return Item.PromptForNewPassword; } }
        public string SecurityQuestion { get { return Item.SecurityQuestion; } }
        public string SecurityAnswer { get { return Item.SecurityAnswer; } }
        public string FirstName { get { return Item.FirstName; } }
        public string LastName { get { return Item.LastName; } }
        public string AddressLine1 { get { return Item.AddressLine1; } }
        public string AddressLine2 { get { return Item.AddressLine2; } }
        public string City { get { return Item.City; } }
        public string State { get { return Item.State; } }
        public string ZipCode { get { return Item.ZipCode; } }
        public string Email { get { return Item.Email; } }
        public string Website { get { return Item.Website; } }
        public string PhoneNumber { get { return Item.PhoneNumber; } }
        public string IndexingAgencyId { get { return Item.IndexingAgencyId; } }
        public string IndexingIndexerId { get { return Item.IndexingIndexerId; } }
        public bool? IncludeIndexingIDsInExport { get { return Item.IncludeIndexingIDsInExport; } }
        public int? LoginCount { get { return Item.LoginCount; } }
        public int? InvalidLoginAttempts { get { return Item.InvalidLoginAttempts; } }
        /// <summary>
        /// Display(Name) supplies the name shown for this property in place of the property name.
        /// </summary>
        [Display(Name = "Read Only")]
        public bool? IsLockedOut { get { return Item.IsLockedOut; } }
        public bool? IsTermsOfUseAgreed { get { return Item.IsTermsOfUseAgreed; } }
        public int? ComplexityLevel { get { return Item.ComplexityLevel; } }
        public int? IndexingComplexityLevel { get { return Item.IndexingComplexityLevel; } }
        [Display(Name = "Agent")]
        public string AgentId
        {
            get
            {
                if (Item != null)
                {
                    // A null AgentId becomes 0 through GetValueOrDefault and is looked up like any
                    // other key. An id missing from Agents returns null, so the cell is empty
                    // rather than showing a number. For example, AgentId 3 with key 3 in Agents
                    // shows that agent's AgentName.
                    if (Agents.ContainsKey(Item.AgentId.GetValueOrDefault()))
                    {
                        return Agents[Item.AgentId.GetValueOrDefault()].AgentName;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
        }
        public bool? Active { get { return Item.Active; } }
    }
}
