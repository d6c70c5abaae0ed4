/*
 * Handles document images in three ways. Entity lookups eagerly load the parent Document and
 * switch on self-tracking. Image bytes are written to and read from disk paths. A raw SQL query
 * returns a document's clerk file number. The entity lookups throw InvalidOperationException when
 * the inherited unit of work is not an IMainModuleUnitOfWork. GetFile does not throw on a missing,
 * blank or unreadable file; it returns a generated TIFF that shows the error text, unless the
 * caller suppresses it.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class DocumentImageRepositoryEx : Repository<DocumentImage>, IDocumentImageRepositoryEx
    {
        public void SaveFile(string share, string file, byte[] ba)
        {
            // The path is plain string concatenation, so share must end with a separator: share
            // "D:\img\" plus file "a\b.tif" gives "D:\img\a\b.tif".
            FileInfo fi = new FileInfo(share + file);


            // The directory is created even when ba is null. The file is written, overwriting any
            // existing one, only when ba is not null.
            if (!(fi.Directory.Exists)) Directory.CreateDirectory(fi.DirectoryName);
            if (ba != null) File.WriteAllBytes(share + file, ba);



        }
        #region Construct
        public DocumentImageRepositoryEx(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        { }
        #endregion

        public DocumentImage ById(int id)
        {
            var unitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;
            if (unitOfWork != null)
            {
                // SingleOrDefault returns null when no row has this Id and throws if more than one
                // does.
                var docImage = unitOfWork.DocumentImages.Include(x => x.Document).SingleOrDefault(x => x.Id == id);

                if (docImage != null)
                {
                    // StartTracking lets later changes to the returned entity be recorded.
                    docImage.StartTracking();
                }

                return docImage;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
            }
        }

        public override IEnumerable<DocumentImage> GetAll()
        {
            var unitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;
            if (unitOfWork != null)
            {
                var docImages = unitOfWork.DocumentImages.Include(x => x.Document);
                if (docImages != null)
                {
                    // ToList enumerates the query once so tracking can start on those instances.
                    // The value returned is the query itself, not that list.
                    docImages.ToList().ForEach(x => x.StartTracking());
                }

                return docImages;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
            }
        }

        public byte[] GetFile(string file, bool suppressErrorImage = false)
        {
            byte[] imageBytes = null;
            // error collects the reason no bytes were read. The finally block then checks it.
            string error = string.Empty;

            try
            {
                if (!string.IsNullOrWhiteSpace(file))
                {
                    if (File.Exists(file))
                        imageBytes = File.ReadAllBytes(file);
                    else error = string.Format("DocumentImageRepositoryEx.GetFile() asked to load file name {0} that does not exist", Environment.NewLine);
                }
                else
                {
                    error = string.Format("DocumentImageRepositoryEx.GetFile() asked to load file name {0} that is IsNullOrWhiteSpace()", Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the file system is caught here, so GetFile itself does not
                // throw for read failures.
                error = string.Format("Image was not returned for the following reason: {0}{1} ", Environment.NewLine, ex.Message);
            }
            finally
            {
                if (!error.IsEmpty())
                {
                    TraceLogging.LogInfo("DocumentImageRepositoryEx.GetFile Error = " + error);
                }

                // When suppressErrorImage is true, a failed read returns null instead of the error
                // TIFF.
                if (!string.IsNullOrWhiteSpace(error) && !suppressErrorImage)
                {
                    imageBytes = Tiff.CreateCustomMsgTiff(error, true);
                }
            }

            return imageBytes;
        }

        public string GetCFNByDocumentID(long id)
        {
            // The cast throws InvalidCastException if the unit of work does not implement ISQL.
            // Returns null when no document row has this id.
            return ((ISQL)UnitOfWork).ExecuteQuery<string>($"select clerkfilenumber from document where id={id}").FirstOrDefault();
        }
    }
}
