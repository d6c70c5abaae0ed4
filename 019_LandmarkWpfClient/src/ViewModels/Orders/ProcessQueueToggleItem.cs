/*
 * Describes the entries of a process-queue toggle bar. Each ProcessQueueToggleItem picks an icon
 * from its Process value, exposes a bin collection for the queues that have one, and turns whether
 * a bin exists into a pair of opposite visibilities. ProcessQueueToggleItems builds the whole list
 * from a sequence of queues and collapses LastItemVisibility on the final entry only. The bin
 * collections are static members of ViewModelProcess, so all items for the same queue share one
 * collection.
 */
namespace Landmark.Wpf.Client.ViewModels.Orders
{
    using Landmark.Domain.MainModule.Entities;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// ProcessQueueToggleItem
    /// </summary>
    public class ProcessQueueToggleItem
    {
        /// <summary>
        /// Gets or sets LastItemVisibility
        /// </summary>
        public Visibility LastItemVisibility { get; set; }

        /// <summary>
        /// Gets or sets Process
        /// </summary>
        public ProcessQueue Process { get; set; }

        /// <summary>
        /// Creates a new BitmapImage from an application pack resource on every read. Several
        /// queues reuse Portfolio.png, NewFAAService takes its icon from the 128 folder instead of
        /// 256, and queue values not listed here give null.
        /// </summary>
        public ImageSource Icon
        {
            get
            {
                ImageSource value = null;

                switch (Process)
                {
                    case ProcessQueue.Initialization:
                        value = new BitmapImage(new Uri("pack://application:,,,/Images/256/Portfolio.png"));
                        break;

                    case ProcessQueue.DocumentScan:
                        value = new BitmapImage(new Uri("pack://application:,,,/Images/256/Scanner.png"));
                        break;

                    case ProcessQueue.DocPreparation:
                        value = new BitmapImage(new Uri("pack://application:,,,/Images/256/docprep2.png"));
                        break;

                    case ProcessQueue.DocDataEntry:
                        value = new BitmapImage(new Uri("pack://application:,,,/Images/256/Find Text.png"));
                        break;

                    case ProcessQueue.Cashiering:
                        value = new BitmapImage(new Uri("pack://application:,,,/Images/256/Cashier.png"));
                        break;

                    case ProcessQueue.Return:
                        value = new BitmapImage(new Uri("pack://application:,,,/Images/256/Email.png"));
                        break;

                    case ProcessQueue.belmeTro:
                        value = new BitmapImage(new Uri("pack://application:,,,/Images/256/belmetro.png"));
                        break;

                    case ProcessQueue.Completion:
                        value = new BitmapImage(new Uri("pack://application:,,,/Images/256/Portfolio.png"));
                        break;

                    case ProcessQueue.WorkProcess:
                        value = new BitmapImage(new Uri("pack://application:,,,/Images/256/Portfolio.png"));
                        break;

                    case ProcessQueue.DeferredMonitorPayments:
                        value = new BitmapImage(new Uri("pack://application:,,,/Images/256/folder-downloads.png"));
                        break;

                    case ProcessQueue.Deeds:
                    case ProcessQueue.Transfer:
                        value = new BitmapImage(new Uri("pack://application:,,,/Images/256/Portfolio.png"));
                        break;

                    case ProcessQueue.NewFAAService:
                        value = new BitmapImage(new Uri("pack://application:,,,/Images/128/Service-icon.png"));
                        break;
                }

                // Freezing makes the image read-only so that it can be used across threads; a null
                // result is returned unfrozen.
                if (value != null)
                    value.Freeze();

                return value;
            }
        }

        /// <summary>
        /// Gets BinItems.
        /// </summary>
        public ObservableCollection<BinItem> BinItems
        {
            get
            {
                // Only Cashiering and Return have bins; every other queue returns null, which
                // IsBinVisible and IsBinNotVisible depend on.
                switch (Process)
                {
                    case ProcessQueue.Cashiering:
                        return ViewModelProcess.CashierBinItems;

                    case ProcessQueue.Return:
                        return ViewModelProcess.ReturnBinItems;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets BinVisible.
        /// </summary>
        public Visibility IsBinVisible
        {
            get
            {
                return BinItems == null ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public Visibility IsBinNotVisible
        {
            get
            {
                // The exact inverse of IsBinVisible, for content shown only when there is no bin.
                return BinItems == null ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }

    public class ProcessQueueToggleItems
        : List<ProcessQueueToggleItem>
    {
        public ProcessQueueToggleItems(IEnumerable<ProcessQueue> items)
        {
            // Count and ElementAt are called on every pass, so the sequence must yield the same
            // items each time it is enumerated. With three queues, indices 0 and 1 get Visible and
            // index 2 gets Collapsed; an empty sequence gives an empty list.
            for (int i = 0; i < items.Count(); i++)
            {
                Add(
                    new ProcessQueueToggleItem()
                    {
                        Process = items.ElementAt(i),
                        LastItemVisibility = i == (items.Count() - 1) ? Visibility.Collapsed : Visibility.Visible
                    });
            }
        }
    }
}
