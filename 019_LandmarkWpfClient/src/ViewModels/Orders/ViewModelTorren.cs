using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.ViewModels
{
    /// <summary>
    /// What the Torrens certificate window (TorrenView) is opened with, and whether it was closed to
    /// print the certificate.
    /// </summary>
    public class TorrenParams
    {
        public long TorrenId { get; set; }
        public bool Print { get; set; }
    }

    /// <summary>
    /// View model of the Torrens certificate window: the certificate of Parms.TorrenId, saved on
    /// Save.
    /// </summary>
    public class ViewModelTorren : ViewModelBase
    {
        public ViewModelTorren() : base(false)
        {
        }

        private TorrenParams _parms;
        public TorrenParams Parms
        {
            get => _parms;
            set
            {
                _parms = value;
                CurrentItem = _parms == null ? null : Main.Instance().OrderService.GetFullTorren(_parms.TorrenId);
                RaisePropertyChanged(() => Parms);
            }
        }

        private Torren _currentItem;
        public Torren CurrentItem
        {
            get => _currentItem;
            set
            {
                _currentItem = value;
                RaisePropertyChanged(() => CurrentItem);
            }
        }

        public void Save()
        {
            if (CurrentItem == null) return;
            CurrentItem = Main.Instance().OrderService.SaveFullTorren(CurrentItem);
        }
    }
}
