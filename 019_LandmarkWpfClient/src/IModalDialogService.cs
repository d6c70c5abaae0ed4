/*
 * Shows an IModalWindow with a given view model. One overload also takes a callback that receives
 * that view model.
 */
using System;

namespace Landmark.Wpf.Client
{
    public interface IModalDialogService
    {
        void ShowDialog<TViewModel>(IModalWindow view, TViewModel viewModel, Action<TViewModel> onDialogClose);
        void ShowDialog<TDialogViewModel>(IModalWindow view, TDialogViewModel viewModel);
    }
}
