/*
 * Renders a report from a Query, two byte arrays, a user id, a User and a county logo. Both
 * methods take identical arguments and differ only in returning a Stream or a byte array.
 */
using System.IO;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Application.MainModule.WorkerService.DocumentInfo
{
    public interface IReportModel 
    {
        Stream GetReportStream(Query query, byte[] ba, byte[] badt, string userid, User usr, string countyLogo);
        byte[] GetReportBytes(Query query, byte[] ba, byte[] badt, string userid, User usr, string countyLogo);
    }
}
