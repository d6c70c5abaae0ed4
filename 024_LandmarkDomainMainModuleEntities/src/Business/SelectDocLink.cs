/*
 * Wraps one IndexDocLinkField with a selection flag for binding. Field and DocLink both return the
 * same wrapped instance, and DisplayValue reads its DisplayText.
 */
using System.ComponentModel;

namespace Landmark.Domain.MainModule.Entities.Business
{
  public class SelectDocLink : Publisher, INotifyPropertyChanged
  {
    IndexDocLinkField _index;
    bool _selected;

    public event PropertyChangedEventHandler PropertyChanged;

    public SelectDocLink (IndexDocLinkField index)
    {
      _index = index;
    }
    public IndexDocLinkField Field
    {
      get { return _index; }
    }

    public IndexDocLinkField DocLink
    {
      get { return _index; }
    }

    /// <summary>
    /// The setter stores the value and raises PropertyChanged("Selected") on every assignment, even
    /// when the value is unchanged.
    /// </summary>
    public bool Selected
    {
      get { return _selected; }
      set
      {
        _selected = value;
        if (PropertyChanged != null) {
          PropertyChanged (this, new PropertyChangedEventArgs ("Selected"));
        }
      }
    }

    public string DisplayValue
    {
      get { return _index.DisplayText; }
    }
  }
}
