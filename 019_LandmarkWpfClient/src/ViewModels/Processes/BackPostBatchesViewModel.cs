// The back-post batches screen (BackPostBatchesView): every back-post batch, shown through the grid mapping the view
// sets (Mapping), loaded by Refresh from the back-post service; laid out like PaperQueueViewModel.
namespace Landmark.Wpf.Client.ViewModels.Processes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModel;
    using Landmark.Wpf.Client.ViewModel.Process;
    using Landmark.Wpf.Client.Views;
    using Telerik.Windows.Controls.VirtualGrid;

    public class BackPostBatchesViewModel : ViewModelBase, IRefreshModel
    {
        private List<BackPostBatch> _items;
        private ProcessDataProvider _provider;

        public BackPostBatchesViewModel()
            : base(false)
        {
        }

        public List<BackPostBatch> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                _provider = null;
                RaisePropertyChanged(() => Items);
                RaisePropertyChanged(() => ItemsData);
            }
        }

        public Func<List<BackPostBatch>, ProcessDataProvider> Mapping { get; set; }

        public DataProvider ItemsData
        {
            get
            {
                if (Items == null || Mapping == null)
                    return null;
                if (_provider == null)
                    _provider = Mapping(Items);
                return _provider;
            }
        }

        public bool Loaded { get; set; }

        public bool IsBusy { get; set; }

        public async void Refresh()
        {
            Loaded = true;
            IsBusy = true;
            RaisePropertyChanged(() => IsBusy);
            try
            {
                Items = await Task.Run(() => Main.Instance().BackPostService.GetAllBackPostBatches().ToList()).ConfigureAwait(false);
            }
            finally
            {
                IsBusy = false;
                RaisePropertyChanged(() => IsBusy);
            }
        }
    }
}
