using System;

namespace Landmark.Wpf.Client.ViewModel
{
    /// <summary>
    /// Basic operations of a view model.
    /// </summary>
    public interface IViewModelBase
    {
        /// <summary>
        /// Runs the given action through the view model instead of the caller invoking it directly.
        /// </summary>
        void ExecuteCommand(Action command);

        void SetParameter(string name, object value);

        void AddNewItem();

        void DeleteCurrentItem();

        /// <summary>
        /// The parameter defaults to true, so a call with no argument saves.
        /// </summary>
        void SaveCurrentItem(bool save = true);
    }
}
