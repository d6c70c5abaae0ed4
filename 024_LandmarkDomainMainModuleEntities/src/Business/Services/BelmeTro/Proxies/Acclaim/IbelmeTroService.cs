namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.Proxies.Acclaim {
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.aptitudesolutions.com/2010/08/belmeTro", ConfigurationName="IbelmeTroService")]
    public interface IbelmeTroService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.aptitudesolutions.com/2010/08/belmeTro/IbelmeTroService/SubmitPriaPackag" +
            "e", ReplyAction="http://schemas.aptitudesolutions.com/2010/08/belmeTro/IbelmeTroService/SubmitPriaPackag" +
            "eResponse")]
        SubmitPackageResponse SubmitPriaPackage(SubmitPackageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.aptitudesolutions.com/2010/08/belmeTro/IbelmeTroService/GetPriaPackage", ReplyAction="http://schemas.aptitudesolutions.com/2010/08/belmeTro/IbelmeTroService/GetPriaPackage" +
            "Response")]
        GetPackageResponse GetPriaPackage(GetPackageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.aptitudesolutions.com/2010/08/belmeTro/IbelmeTroService/GetSubmitterDocTyp" +
            "es", ReplyAction="http://schemas.aptitudesolutions.com/2010/08/belmeTro/IbelmeTroService/GetSubmitterDocTyp" +
            "esResponse")]
        GetDocTypesResponse GetSubmitterDocTypes(GetDocTypesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.aptitudesolutions.com/2010/08/belmeTro/IbelmeTroService/GetSubmitterIndex" +
            "Fields", ReplyAction="http://schemas.aptitudesolutions.com/2010/08/belmeTro/IbelmeTroService/GetSubmitterIndex" +
            "FieldsResponse")]
        GetIndexFieldsResponse GetSubmitterIndexFields(GetIndexFieldsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.aptitudesolutions.com/2010/08/belmeTro/IbelmeTroService/GetSubmitterQueueC" +
            "odes", ReplyAction="http://schemas.aptitudesolutions.com/2010/08/belmeTro/IbelmeTroService/GetSubmitterQueueC" +
            "odesResponse")]
        GetQueueCodesResponse GetSubmitterQueueCodes(GetQueueCodesRequest request);
    }
}
