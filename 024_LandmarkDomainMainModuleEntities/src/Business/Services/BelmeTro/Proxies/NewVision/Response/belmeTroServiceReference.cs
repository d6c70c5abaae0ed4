#pragma warning disable 1591

namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.Proxies.NewVision.Response {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    public delegate void belmetro_responseCompletedEventHandler(object sender, belmetro_responseCompletedEventArgs e);
}

namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.Proxies.NewVision.Request {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    public delegate void belmetro_requestCompletedEventHandler(object sender, belmetro_requestCompletedEventArgs e);
}

#pragma warning restore 1591
