using System.ServiceModel;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[ServiceContract(ConfigurationName = "IFileAccess")]
public interface IFileAccess
{
    [OperationContract(Action = "http://tempuri.org/IFileAccess/SaveFile", ReplyAction = "http://tempuri.org/IFileAccess/SaveFileResponse")]
    void SaveFile(string share, string file, byte[] ba);

    [OperationContract(Action = "http://tempuri.org/IFileAccess/GetFile", ReplyAction = "http://tempuri.org/IFileAccess/GetFileResponse")]
    byte[] GetFile(string file);

    [OperationContract(Action = "http://tempuri.org/IFileAccess/SaveFileWithToken", ReplyAction = "http://tempuri.org/IFileAccess/SaveFileWithTokenResponse")]
    void SaveFileWithToken(string share, string file, byte[] ba, string username, string token);

    [OperationContract(Action = "http://tempuri.org/IFileAccess/GetFileWithToken", ReplyAction = "http://tempuri.org/IFileAccess/GetFileWithTokenResponse")]
    byte[] GetFileWithToken(string file, string username, string token);
}
