using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Xml.Serialization;



namespace Landmark.Domain.MainModule.Entities
{
	/// <summary>
	/// Entity for Landmark.Domain.MainModule.Entities.SuspenseCode
	/// </summary>
	[DataContract(IsReference = true)]
	[KnownType(typeof(Suspense))]
	[GeneratedCode("STE-EF", ".NET 4.0")]
	[ExcludeFromCodeCoverage]
	public partial class SuspenseCode : Publisher, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, ISuspenseCode
	{
        /// <summary>
        /// Special Entity Framework method to make a copy of an object without any reference over it
        /// </summary>
        /// <returns></returns>
	    public SuspenseCode CopyWithoutIDs()
	    {
	        var newObject = Copy();
	        newObject.Id = 0;
            return newObject;
	    }

        /// <summary>
        /// General Entity Framework method to make a copy of an object without any reference over it
        /// </summary>
        /// <returns></returns>
	    public SuspenseCode Copy()
        {
            return SuspenseCodeDTO.GetDomainEntityFromDTO(
                SuspenseCodeDTO.GetDTOFromDomainEntity(this));
        }
    }
}
