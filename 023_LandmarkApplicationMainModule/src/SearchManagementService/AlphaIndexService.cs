/*
 * Serves alphabetical index pages and their images. Index and page lookups go straight to the
 * alpha page repository. GetImage joins a page's share and path and calls GetFile, which reads
 * from the document image repository when no image service endpoint is configured and otherwise
 * from a lazily created image service proxy, retrying with delays on failure. The resulting bytes
 * can be returned raw or converted to PNG or PDF. InitConnection must run first, since it binds
 * all three repositories and GetFile reads the stored connection.
 */
using Landmark.Application.MainModule.ImageServiceProxy;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.Infrastructure.CrossCutting.Utility.TimeDelay;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static Landmark.Domain.MainModule.Entities.TraceLogging;
using Retriever = Landmark.Domain.MainModule.Entities.Setting.Retriever;

namespace Landmark.Application.MainModule.SearchManagementService
{
    public class AlphaIndexService : IAlphaIndexService, IInitLandmarkConnection
    {
        private LandmarkConnection _connection;
        private readonly IAlphaPageRepository _alphaPageRepository;
        private readonly IDocumentImageRepositoryEx _documentImageRepository;
        private readonly ISettingRepository _settingRepository;
        
        /// <summary>
        /// Image service proxy, created on the first GetFile call that needs it and reused by this
        /// instance afterwards.
        /// </summary>
        private IFileAccess _imageSvc;
        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
            _alphaPageRepository.InitConnection(connection);
            _documentImageRepository.InitConnection(connection);
            _settingRepository.InitConnection(connection);
        }

        public AlphaIndexService(IAlphaPageRepository alphaPageRepository
            , IDocumentImageRepositoryEx documentImageRepository
            , ISettingRepository settingRepository)
        {
            _alphaPageRepository = alphaPageRepository;
            _documentImageRepository = documentImageRepository;
            _settingRepository = settingRepository;
        }
        /// <summary>
        /// This method and the query methods below pass their arguments unchanged to the alpha page
        /// repository and return its result.
        /// </summary>
        public List<AlphaIndex> GetIndexes()
        {
            return _alphaPageRepository.GetIndexes();
        }
        public AlphaIndex LoadIndex(AlphaIndex alphaIndex)
        {
            return _alphaPageRepository.LoadIndex(alphaIndex);
        }
        public AlphaPage GetBySequenceNumber(AlphaIndex alphaIndex, int sequenceNumber)
        {
            return _alphaPageRepository.GetBySequenceNumber(alphaIndex, sequenceNumber);
        }
        public AlphaPage GetByIndex(AlphaIndex alphaIndex, string index)
        {
            return _alphaPageRepository.GetByIndex(alphaIndex, index);
        }
        private byte[] GetFile(string file)
        {
            LogInfo("GetFile - " + file);
            // Counts failed attempts, so the loop makes one first try plus up to
            // TimeDelay.DefaultNumberofRetries retries before rethrowing.
            int retryCount = 0;
            while (true)
            {
                try
                {

                    byte[] image;
                    // With no image service endpoint configured, the file is read through the
                    // document image repository rather than the remote service.
                    if (_connection.imageservice_endpoint_address.IsEmpty())
                    {
                        image = _documentImageRepository.GetFile(file, false);
                    }
                    else
                    {
                        if (_imageSvc == null)
                        {
                            _imageSvc = ImageProxyHelper.GetImageService(_connection);
                        }
                        try
                        {
                            // The ImageServiceUseToken setting is parsed with Convert.ToBoolean.
                            // When it is true, the call sends the user name and the service token,
                            // falling back to the general security token when the service token is
                            // blank or whitespace.
                            image = Convert.ToBoolean(_settingRepository.GetFilteredElements(x => x.SettingKey == "ImageServiceUseToken").FirstOrDefault().SettingValue)
                                ? _imageSvc.GetFileWithToken(file, _connection.UserName,
                                string.IsNullOrWhiteSpace(_connection.ServiceSecurityToken) ? _connection.SecurityToken : _connection.ServiceSecurityToken)
                                : _imageSvc.GetFile(file);
                        }
                        catch (Exception scEx)
                        {
                            // Errors from the image service call are not retried. They are logged
                            // and turned into a TIFF that shows the message, so the caller still
                            // gets displayable bytes.
                            string ExceptionMessage = string.Format("Image was not returned for the following reason: {0}{1} ", Environment.NewLine, scEx.Message);
                            if (!ExceptionMessage.IsEmpty())
                                LogInfo("AlphaIndexService.GetFile Error = " + ExceptionMessage);
                            image = Tiff.CreateCustomMsgTiff(ExceptionMessage, true);
                        }
                    }
                    return image;
                }
                catch (Exception ex)
                {
                    // Reached for failures outside the image service call, such as in the document
                    // image repository or in proxy creation. Once the allowed retries are used up,
                    // the original exception is wrapped and thrown.
                    if(retryCount >= TimeDelay.DefaultNumberofRetries)
                    {
                        LogInfo("GetFile - " + file + " Exception=" + ex.ToString());
                        throw new Exception("GetFile: " + ex.Message, ex);
                    }
                    else
                    {
                        retryCount++;
                        // Waits before the next attempt, with the delay chosen from the current
                        // retry count.
                        TimeDelay.ProcessTimeDelay(retryCount);
                    }
                }
            }
        }
        public byte[] GetImage(AlphaPage alphaPage)
        {
            string share = alphaPage.ImageShare;
            // Adds a backslash only to a non-empty share that lacks one. For example, share
            // "Images" and path "p1.tif" give "Images\p1.tif", while an empty share leaves the
            // path unchanged.
            if (!share.EndsWith(@"\") && share != "")
                share += @"\";

            return GetFile(share + alphaPage.ImagePath);
        }

        public byte[] GetImageAsPNG(AlphaPage alphaPage)
        {
            byte[] image = GetImage(alphaPage);
            if(image == null)
                return null;

            MemoryStream ms = new MemoryStream();
            // Decodes the bytes without embedded color management or image data validation and
            // re-encodes them as PNG. For a multi-page TIFF, only the active frame, the first by
            // default, is written.
            System.Drawing.Image.FromStream(new MemoryStream(image), false, false).Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            return ms.ToArray();
        }
        public byte[] GetImageAsPDF(AlphaPage alphaPage)
        {
            byte[] image = GetImage(alphaPage);
            if (image == null)
                return null;

            // Converts the TIFF bytes to PDF, passing an empty second argument and the two
            // printing options read from the cached settings.
            return ConvertTifToPDF.ConvertPageUsingABCPDF(image, "", this.Setting.GetAllowPrintingWithRecordHeight, this.Setting.GetAllowPrintingPlotScaling);
        }
        /// <summary>
        /// This field is static, so it is built once from the settings of whichever instance first
        /// reads Setting and is then reused by every instance.
        /// </summary>
        private static Retriever _retriever;
        private Retriever Setting
        {
            get
            {
                // Loads all settings on first access only, so later changes in the repository are
                // not seen through this cache.
                if (_retriever == null)
                    _retriever = new Retriever(_settingRepository.GetAll().ToList());

                return _retriever;
            }
        }
        public List<AlphaPage> GetAlphaPageAdditions(string searchType, string indexType, string additions)
        {
            return _alphaPageRepository.GetAlphaPageAdditions(searchType, indexType, additions);
        }
        /// <summary>
        /// Same lookup as GetAlphaPageAdditions, except that the repository returns
        /// AlphaPageDirectory rows.
        /// </summary>
        public List<AlphaPageDirectory> GetAlphaPageAdditionsFromAlphaPageDirectory(string searchType, string indexType, string additions)
        {
            return _alphaPageRepository.GetAlphaPageAdditionsFromAlphaPageDirectory(searchType, indexType, additions);
        }
        public List<AlphaPage> GetViaFreeFormSqlStatment(string sql)
        {
            return _alphaPageRepository.GetViaFreeFormSqlStatment(sql);
        }
        public List<AlphaPage> GetAlphaPageLands(string searchType, string indexType, string section, string town, string range)
        {
            return _alphaPageRepository.GetAlphaPageLands(searchType, indexType, section, town, range);
        }
        public List<AlphaPageDirectory> GetAlphaPageLandsFromAlphaPageDirectory(string searchType, string indexType, string section, string town, string range)
        {
            return _alphaPageRepository.GetAlphaPageLandsFromAlphaPageDirectory(searchType, indexType, section, town, range);
        }
        public List<AlphaPage> GetAlphaIndexByBook(string searchType, string indexType, string book)
        {
            return _alphaPageRepository.GetAlphaIndexByBook(searchType, indexType, book);
        }
        public List<string> GetAlphaIndexAdditionNames(string searchType, string indexType, string additionName)
        {
            return _alphaPageRepository.GetAlphaIndexAdditionNames(searchType, indexType, additionName);
        }
        public List<string> GetAlphaIndexAdditionNamesFromAlphaPageDirectory(string searchType, string indexType, string additionName)
        {
            return _alphaPageRepository.GetAlphaIndexAdditionNamesFromAlphaPageDirectory(searchType, indexType, additionName);
        }
        public List<AlphaPageDirectory> GetAlphaPageDirectories(AlphaSearchFilter filter)
        {
            return _alphaPageRepository.GetAlphaPageDirectories(filter);
        }
        public List<AlphaPage> GetAlphaPages(AlphaSearchFilter filter)
        {
            return _alphaPageRepository.GetAlphaPages(filter);
        }
    }
}
