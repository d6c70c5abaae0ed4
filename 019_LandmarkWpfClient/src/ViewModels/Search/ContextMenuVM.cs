/*
 * Holds a display string and an ICommand together as a plain data pair, with no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Services;
using Landmark.Infrastructure.CrossCutting.Utility;
using Unity;
using Microsoft.Win32;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    public class ContextMenuVM
    {
        public string Displayname { get; set; }
        /// <summary>
        /// Nothing here creates or checks the command, so it stays null until a caller assigns one.
        /// </summary>
        public ICommand MyContextMenuCommand { get; set; }
    }
}
