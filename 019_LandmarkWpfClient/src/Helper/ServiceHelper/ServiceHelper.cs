using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Landmark.Wpf.Client.Helper.ServiceHelper
{
	public static class ServiceHelper
	{
		public static async Task<T> ServiceLogWrap<T>(object input, Task<T> func, [CallerMemberName] string type = "")
		{
			// The call is already running here, because its task was created before this wrapper
			// runs.
			Main.LogServiceInfoCall(type, input);
			// A faulted call makes the continuation rethrow the original exception, so no return
			// is logged and the await fails.
			await func.ContinueWith(delegate(Task<T> x)
			{
				Main.LogServiceInfoReturn(type, x.GetAwaiter().GetResult());
			}).ConfigureAwait(continueOnCapturedContext: false);
			return func.Result;
		}
	}
}
