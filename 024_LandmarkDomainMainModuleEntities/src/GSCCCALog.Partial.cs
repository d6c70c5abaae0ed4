/*
 * Adds factory methods to the log entity. The parameterless one stamps APICallDate with the local
 * current time, and the overload builds on it, assigning each argument through the property
 * setters so their change tracking applies.
 */
using System;
using System.Web.Services;
using System.Xml.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    #region Metadata

    public partial class GSCCCALog
    {

        public static GSCCCALog CreateNew()
        {
            return new GSCCCALog
            {
                APICallDate = DateTime.Now
            };
        }

        public static GSCCCALog CreateNew(long belmeTroID, long orderId, string filingId, string packageGuid, 
            string endPoint, string parameters, string xmlRequest, string xmlResponse, string responseStatus)
        {
            // Starts from the parameterless factory so APICallDate is already set.
            GSCCCALog gsccc = CreateNew();

            gsccc.BelmeTroId = belmeTroID;
            gsccc.OrderId = orderId;
            gsccc.FilingID = filingId;
            gsccc.PackageGUID = packageGuid;
            gsccc.EndPoint = endPoint;
            gsccc.Parameters = parameters;
            gsccc.XMLRequest = xmlRequest;
            gsccc.XMLResponse = xmlResponse;
            gsccc.ResponseStatus = responseStatus;
            return gsccc;
        }

        /// <summary>
        /// Has no DataMember attribute, so the data contract serializer skips it.
        /// </summary>
        public bool Get2ndXML { get; set; }
    }

    #endregion
}
