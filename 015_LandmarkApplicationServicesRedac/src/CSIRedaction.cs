/*
 * Routes redaction requests to one of two CSI implementations, chosen by the XML provider
 * settings. Init must run before any request method, because csi stays null until then. Init
 * parses the settings XML into a root object and stores it back on the shared
 * RedactionRepositorySetting, so later instances reuse it. InitCSI then creates the implementation
 * and copies in the provider settings, Settings and SettingRetriever. The repository properties
 * reach csi only if it already exists, so values set before Init stay on this object alone.
 */
namespace Landmark.Application.Services.Redaction.CSIRedaction
{
  using System;
  using Domain.MainModule;
  using System.Xml.Serialization;
  using System.Security.Cryptography.X509Certificates;
  using Infrastructure.CrossCutting.Utility;
  using System.IO;
  using System.Linq;
  using Domain.MainModule.Entities.Business.Services.Redaction;
  using Landmark.Infrastructure.Data.MainModule.Repositories.Redaction.CSI;

  /// <summary>
  /// XmlSerializer fills this from the settings XML: a root element whose child elements match
  /// these property names.
  /// </summary>
  public class root
  {
    public string SubscriberID { get; set; }
    public string UserID { get; set; }
    public string Password { get; set; }
    public string VenderJobName { get; set; }
    public bool UseValidation { get; set; }
    public string Location { get; set; }
    public string MetaDataUserId { get; set; }
    public string Job { get; set; }
  }

  public class CSIRedaction : IRedactionProviderRepository
  {
    #region private
    /// <summary>
    /// The settings object passed to Init, kept for Settings and for its raw XML text.
    /// </summary>
    private RedactionRepositorySetting _setting = null;
    /// <summary>
    /// Typed form of the provider settings, cast from settings.RedactProviderSettings in Init.
    /// </summary>
    private root _redactProviderSettings = null;

    private ILogInfoRepository _logInfoRepository = null;
    private IDocumentRepository _docRepository = null;
    private IDocumentLegalLookupRepository _docLegalLookupRepository = null;
    private IDocumentTypeRepository _docTypeRepository = null;
    private IDocumentLegalRepository _docLegalRepository = null;
    private IDocumentNameRepository _docNameRepository = null;
    private IDocumentReferenceRepository _docRefRepository = null;
    private Landmark.Domain.MainModule.Entities.Setting.Retriever _settingRetriever = null;
    public ILogInfoRepository LogInfoRepository
    {
      get { return _logInfoRepository; }
      set 
      {
        _logInfoRepository = value;
        if (csi != null)
          csi.LogInfoRepository = _logInfoRepository;

      }
    }
    public IDocumentRepository DocRepository
    {
      get { return _docRepository; }
      set
      {
        _docRepository = value;
        if (csi != null)
          csi.DocRepository = _docRepository;
      }
    }
    public IDocumentLegalLookupRepository DocLegalLookupRepository
    {
      get { return _docLegalLookupRepository; }
      set
      {
        _docLegalLookupRepository = value;
        if (csi != null)
          csi.DocLegalLookupRepository = _docLegalLookupRepository;
      }
    }
    public IDocumentTypeRepository DocTypeRepository
    {
      get { return _docTypeRepository; }
      set
      {
        _docTypeRepository = value;
        if (csi != null)
          csi.DocTypeRepository = _docTypeRepository;
      }
    }
    public IDocumentLegalRepository DocLegalRepository
    {
      get { return _docLegalRepository; }
      set
      {
        _docLegalRepository = value;
        if (csi != null)
          csi.DocLegalRepository = _docLegalRepository;
      }
    }
    public IDocumentNameRepository DocNameRepository
    {
      get { return _docNameRepository; }
      set
      {
        _docNameRepository = value;
        if (csi != null)
          csi.DocNameRepository = _docNameRepository;
      }
    }
    public IDocumentReferenceRepository DocRefRepository
    {
      get { return _docRefRepository; }
      set
      {
        _docRefRepository = value;
        if (csi != null)
          csi.DocRefRepository = _docRefRepository;
      }
    }
    public RedactionRepositorySetting Settings
    {
      get { return _setting; }
    }
    /// <summary>
    /// Created only in InitCSI, and every public request method calls through it.
    /// </summary>
    private ICSIRedaction csi = null;


    /// <summary>
    /// To enable the CSIRedaction object to invoke a "service" from the Trusted Service object (either local or external)
    /// </summary>
    public Landmark.Domain.MainModule.Entities.Setting.Retriever SettingRetriever
    {
      get { return _settingRetriever; }
      set
      {
        _settingRetriever = value;
      
        // Unlike the repository setters, a null retriever is never forwarded, so a retriever that
        // csi already holds is not cleared.
        if (_settingRetriever != null && csi != null)
          csi.SettingRetriever = _settingRetriever;
      }
    }

    /// <summary>
    /// Static, so a single lock covers every instance parsing settings at the same time.
    /// </summary>
    private static object locker = new object();

    #endregion  
    public CSIRedaction()
    {
      
    }
    private void InitCSI()
    {
      // Exact, case-sensitive match: a SubscriberID of "API" selects the API implementation, and
      // any other value, including null, selects the LBX one.
      if (_redactProviderSettings.SubscriberID == "API") 
        csi = new CSIRedactionAPI();
      else
        csi = new CSIRedactionLBX();

      csi.RedactProviderSettings = _redactProviderSettings;
      csi.Settings =  this.Settings;
      csi.SettingRetriever = this.SettingRetriever;
      

    }


    public IndexDataRequest GetIndexDataRequest(string redactKey, long documentId, string fileshare, 
      string fileprocess, string indexXml, Object indexObject)
    {      
      // documentId is stored as its decimal string, so 42 becomes "42".
      IndexDataRequest req = new IndexDataRequest()
      {
        RedactKey = redactKey,
        Filename = "",
        Fileshare = "",
        Fileprocess = "",
        IndexXML = indexXml,
        DocumentId = documentId.ToString(),
        IndexObject = indexObject
      };
      return req;

    }

    
 #region IProviderService implementation
    public void Init(RedactionRepositorySetting settings)
    {
      // A null settings falls through to the else branch and throws ArgumentException, leaving csi
      // untouched.
      if (settings != null)
      {
        _setting = settings;

        // Parsed XML is cached on the settings object, so instances sharing that object
        // deserialize it only once.
        if (settings.RedactProviderSettings == null)
        {
          lock (locker)
          {
            // Checked again inside the lock, because another thread may have filled the value
            // while this one waited.
            if (settings.RedactProviderSettings == null)
            {

              using (StringReader stringReader = new StringReader(_setting.Settings))
              {
                XmlSerializer s = new XmlSerializer(typeof(root));
                // Malformed XML or a different root element makes Deserialize throw here, and then
                // csi is never created.
                settings.RedactProviderSettings = s.Deserialize(stringReader);                
              }
            }
          }
        }
        // Also runs when the value was already cached, so the cache must hold a root or this cast
        // throws InvalidCastException.
        _redactProviderSettings = (root)settings.RedactProviderSettings;

        InitCSI();

      }
      else
        throw new ArgumentException("Settings cannot be null", "settings");
    }

    #endregion

#region public

    /// <summary>
    /// A NullReferenceException here means Init has not run yet.
    /// </summary>
    public StatusResponse GetStatus(StatusRequest request)
    {
      return csi.GetStatus(request);
    }
    public SubmitResponse Submit(SubmitRequest request)
    {
      return csi.Submit(request);
    }
    public IndexDataResponse UpdateIndexData(IndexDataRequest request)
    {
      return csi.UpdateIndexData(request);
    }
    public RedactedImageResponse GetRedactedImage(RedactedImageRequest request)
    {
      return csi.GetRedactedImage(request);
    }
    public long FinaleImage(FinaleImageRequest request)
    {
      return csi.FinaleImage(request);
    }
    public IndexDataResponse SendIndexTruthData(IndexDataRequest request)
    {
      return csi.SendIndexTruthData(request);
    }
    public void IndexingTest()
    {
      csi.IndexingTest();
    }

    #endregion

  }
}
