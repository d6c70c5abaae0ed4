// Stand-in for CameraCaptureLibrary (a WPF camera-capture library), which is not served here.
// The desk client names CameraCaptureLibrary.WPF in a using line only; nothing in it is called,
// so it holds one empty interface that lets the namespace exist.
namespace CameraCaptureLibrary.WPF { public interface ICameraCaptureNamespace { } }
