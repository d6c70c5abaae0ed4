#pragma warning disable 1591

namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.Proxies.OnCore {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://aptitudesolutions.com")]
    public enum enTransactionStatus {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        NotFound,
        
        /// <remarks/>
        Unrecordable,
        
        /// <remarks/>
        AwaitingValidation,
        
        /// <remarks/>
        ValidatedPendingRecording,
        
        /// <remarks/>
        Recorded,
        
        /// <remarks/>
        Suspended,
        
        /// <remarks/>
        Voided,
        
        /// <remarks/>
        NotAnBelmetroing,
        
        /// <remarks/>
        BelongsToAnotherAgent,
        
        /// <remarks/>
        NotRecorded,
        // names the application services use
        RecordedPendingEndorsement,
        RecordedImagesEndorsed,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void Agent_Document_RequestCompletedEventHandler(object sender, Agent_Document_RequestCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void Get_County_CertificateCompletedEventHandler(object sender, Get_County_CertificateCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void Get_Deed_And_Mortgage_Doc_TypesCompletedEventHandler(object sender, Get_Deed_And_Mortgage_Doc_TypesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void Get_DoctypesCompletedEventHandler(object sender, Get_DoctypesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void Get_Other_Required_Documents_For_Doc_TypesCompletedEventHandler(object sender, Get_Other_Required_Documents_For_Doc_TypesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void Get_PRIA_BlobCompletedEventHandler(object sender, Get_PRIA_BlobCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void Get_PRIA_PackageCompletedEventHandler(object sender, Get_PRIA_PackageCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void Get_PRIA_Package_No_ImagesCompletedEventHandler(object sender, Get_PRIA_Package_No_ImagesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void Get_RecordableFieldsCompletedEventHandler(object sender, Get_RecordableFieldsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void Get_RequiredRecordableFieldsCompletedEventHandler(object sender, Get_RequiredRecordableFieldsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void Get_Sent_PRIA_PackageCompletedEventHandler(object sender, Get_Sent_PRIA_PackageCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void Get_Transaction_FeesCompletedEventHandler(object sender, Get_Transaction_FeesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void Get_Transaction_StatusCompletedEventHandler(object sender, Get_Transaction_StatusCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void Return_PRIA_PackageCompletedEventHandler(object sender, Return_PRIA_PackageCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void Send_PRIA_Package_Via_EMailCompletedEventHandler(object sender, Send_PRIA_Package_Via_EMailCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void Submit_PRIA_PackageCompletedEventHandler(object sender, Submit_PRIA_PackageCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void Update_Agent_CertificateCompletedEventHandler(object sender, Update_Agent_CertificateCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void Update_WSBelmetroCompletedEventHandler(object sender, Update_WSBelmetroCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void Verify_TransactionCompletedEventHandler(object sender, Verify_TransactionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void VersionCompletedEventHandler(object sender, VersionCompletedEventArgs e);
}

#pragma warning restore 1591
