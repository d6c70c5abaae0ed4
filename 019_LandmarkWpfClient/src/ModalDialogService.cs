/*
 * Attaches a view model to an IModalWindow and shows it. It can also run a callback with that same
 * view model when the window closes.
 */
using System;

namespace Landmark.Wpf.Client
{
    public class ModalDialogService : IModalDialogService
    {
        public void ShowDialog<TDialogViewModel>(IModalWindow view, TDialogViewModel viewModel, Action<TDialogViewModel> onDialogClose)
        {
            // The DataContext is set before Show so the bindings already see the view model when
            // the window first appears.
            view.DataContext = viewModel;

            if (onDialogClose != null)
            {
                // The handler is attached before Show, and the lambda captures viewModel so the
                // callback receives the exact object it was shown with.
                view.Closed += (s, e) => onDialogClose(viewModel);
            }

            view.Show();
        }

        public void ShowDialog<TDialogViewModel>(IModalWindow view, TDialogViewModel viewModel)
        {
            ShowDialog(view, viewModel, null);
        }

        public void Show<TDialogViewModel>(IModalWindow view, TDialogViewModel viewModel)
        {
            view.DataContext = viewModel;

            view.Show();
        }

    }
}
