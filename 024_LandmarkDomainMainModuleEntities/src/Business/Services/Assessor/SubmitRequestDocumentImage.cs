/*
 * Pairs a document image id with its numeric image type.
 */
namespace Landmark.Domain.MainModule.Entities.Business.Services.Assessor
{
    public class SubmitRequestDocumentImage
    {
        public long DocumentImageId { get; set; }

        public int ImageType { get; set; }
    }
}
