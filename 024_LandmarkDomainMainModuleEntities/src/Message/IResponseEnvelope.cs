/*
 * Types carrying a Response expose it through this get-only property.
 */
namespace Landmark.Domain.MainModule.Entities.Message
{

    public interface IResponseEnvelope
    {
        #region Properties

        /// <summary>
        /// Response
        /// </summary>
        Response Response { get; }

        #endregion Properties
    }
}
