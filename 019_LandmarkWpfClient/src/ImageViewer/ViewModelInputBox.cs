using System.ComponentModel;

namespace Landmark.Wpf.Client.ImageViewer
{
    /// <summary>
    /// Each setter raises PropertyChanged with its property name, even when the value is unchanged.
    /// The null check covers the case of no subscribers.
    /// </summary>
    public class ViewModelInputBox : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private string _title;
        private string _prompt;
        private string _answer;
        public string Title {
            get { return _title; }
            set { _title = value; if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Title")); }
        }
        public string Prompt {
            get { return _prompt; }
            set { _prompt = value; if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Prompt")); }
        }
        public string Answer {
            get { return _answer; }
            set { _answer = value; if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Answer")); }
        }

    }
}
