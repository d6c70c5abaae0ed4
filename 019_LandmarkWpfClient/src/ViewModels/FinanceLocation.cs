/*
 * Selectable finance location item for bound lists, where a location whose text is "<< ALL >>",
 * built by GetTheAllLocation, stands for every location.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using System.ComponentModel;

namespace Landmark.Wpf.Client.ViewModels
{
    public class FinanceLocation : Publisher, INotifyPropertyChanged
    {
        private bool _selected = false;
        public FinanceLocation() : base() { }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Location { get; set; }

        /// <summary>
        /// Notifies on every set, even when the value is unchanged; Location raises nothing, so
        /// changing it after binding won't refresh DisplayValue.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
            }
        }

        public string DisplayValue
        {
            get { return Location; }
        }

        public bool IsAllLocation
        {
            // Recognized only by an exact text match with the value GetTheAllLocation assigns.
            get { return Location == "<< ALL >>"; }
        }

        public static FinanceLocation GetTheAllLocation()
        {
            return new FinanceLocation() { Location = "<< ALL >>" };
        }
    }
}
