/*
 * Declares a contract for entities that expose an Id and a Dirty flag, can report whether they are
 * transient, and carry a delete-by user id.
 */
using System.CodeDom.Compiler;

namespace Landmark.Domain.MainModule.Entities
{
    public interface IPublisher
    {
        #region Primitive Properties
    
        long Id { get; set; }

        bool Dirty { get; set; }

    
        #endregion
    
        bool IsTransient();
        int MyId();
        /// <summary>
        /// Pairs with GetDeleteByUserId as a setter and getter.
        /// </summary>
        void SetDeleteByUserId(long id);
        long GetDeleteByUserId();
    
    }
}
