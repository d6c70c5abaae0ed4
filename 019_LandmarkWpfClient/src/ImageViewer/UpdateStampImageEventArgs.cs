using System;

namespace Landmark.Wpf.Client.ImageViewer
{
	/// <summary>
	/// Carries the GUID string of the viewer that the event concerns.
	/// </summary>
	public class UpdateStampImageEventArgs : EventArgs
	{
        public string ViewerGUID { get; set; }

        public UpdateStampImageEventArgs(string viewerGUID)
		{
            this.ViewerGUID = viewerGUID;
		}
	}
}
