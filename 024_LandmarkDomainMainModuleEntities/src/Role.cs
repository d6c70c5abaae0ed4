/*
 * Extends the Role entity with a selection flag for lists, a display text that mirrors RoleName,
 * and copying. Copy builds a new Role by converting this one to a RoleDTO and back. CopyWithoutIDs
 * then zeroes the role's key and each child RoleRight and UserRole's Id and RoleId, so the copy
 * holds no keys of the source.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Transactions;
using FENRIZA.Domain.Core.Entities;


namespace Landmark.Domain.MainModule.Entities
{
    [ExcludeFromCodeCoverage]
    [DataContract(IsReference = true)]
    [KnownType(typeof(RoleRight))]
    [KnownType(typeof(UserRole))]
    public partial class Role: Publisher, INotifyPropertyChanged, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, IPublisher, IRole
    {
        private bool _selected;
        public bool Selected
        {
            get { return this._selected; }
            set
            {
                this._selected = value;
                // Raises the event directly, so selecting never marks the role Modified or
                // Dirty.
                if (_propertyChanged != null)
                {
                    _propertyChanged(this, new PropertyChangedEventArgs(@"Selected"));
                }
            }
        }
    
        /// <summary>
        /// Read-only alias of RoleName, so it is null whenever RoleName is unset.
        /// </summary>
        public string DisplayValue
        {
            get
            {
                return RoleName;
            }
          
        }
        
    
        #region Override Methods
        public override string ToString()
        {
            return this.RoleName;
        }
        #endregion

        #region CopyWithoutIDs
        public Role CopyWithoutIDs()
        {
            Role entityToCopy = this.Copy();
            // The Id setter throws when the copy is tracked and not in the Added state, so this
            // relies on the copy coming back untracked or Added.
            entityToCopy.Id = 0;
            foreach (var item in entityToCopy.RoleRights)
            {
                item.Id = 0;
                item.RoleId = 0;
            }
            foreach (var item in entityToCopy.UserRoles)
            {
                item.Id = 0;
                item.RoleId = 0;
            }
            return entityToCopy;
        }
        #endregion

        #region Copy
        public Role Copy()
        {
            // The result is a separate instance, so edits to it do not change this role.
            return RoleDTO.GetDomainEntityFromDTO(RoleDTO.GetDTOFromDomainEntity(this));
        }
        #endregion
    }
}
