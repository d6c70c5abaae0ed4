/*
 * A set of small WPF helpers: a one-shot delayed call built on DispatcherTimer, a snapshot of an
 * element into a bitmap, and depth-first searches of the visual tree by type or by type and name.
 * SetTimeout pairs each action with its own DispatcherTimerContainingAction, so one shared tick
 * handler can find what to run from the sender alone.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Telerik.Windows.Controls.GridView;

namespace Landmark.Wpf.Client.ViewModel
{
    #region ---------------------- UIHelpers ----------------------

    public static class UIHelper
    {
        /// <summary>
        /// Runs func once after the given number of milliseconds, on the dispatcher of the thread
        /// that calls this.
        /// </summary>
        public static void SetTimeout(int milliseconds, Action func)
        {
            var timer = new DispatcherTimerContainingAction
            {
                Interval = new TimeSpan(0, 0, 0, 0, milliseconds),
                Action = func
            };
            timer.Tick += _onTimeout;
            timer.Start();
        }

        private static void _onTimeout(object sender, EventArgs arg)
        {
            var timer = sender as DispatcherTimerContainingAction;
            // The timer is stopped before the action runs so it cannot tick a second time.
            timer.Stop();
            timer.Action.Invoke();
            timer.Tick -= _onTimeout;
        }

        /// <summary>
        /// Renders the element into a 96 DPI bitmap at its current ActualWidth and ActualHeight.
        /// For the render, the layout transform is removed and the left and top margins are folded
        /// into right and bottom, e.g. margin (10, 5, 30, 20) becomes (0, 0, 20, 15); both are
        /// restored afterwards. A size below one pixel is raised to 1 so the bitmap can be created.
        /// </summary>
        public static ImageSource ToImageSource(FrameworkElement obj)
        {
            // Save current canvas transform
            Transform transform = obj.LayoutTransform;
            obj.LayoutTransform = null;

            // fix margin offset as well
            Thickness margin = obj.Margin;
            obj.Margin = new Thickness(
                0, 0,
                margin.Right - margin.Left, margin.Bottom - margin.Top);

            // Get the size of canvas
            Size size = new Size(obj.ActualWidth, obj.ActualHeight);

            // force control to Update
            obj.Measure(size);
            obj.Arrange(new Rect(size));

            RenderTargetBitmap bmp = new RenderTargetBitmap(
              Math.Max((int)obj.ActualWidth, 1), Math.Max((int)obj.ActualHeight, 1),
              96,  // WPFs standard DPI
              96,
              PixelFormats.Pbgra32);

            bmp.Render(obj);

            // restore previously saved layout
            obj.LayoutTransform = transform;
            obj.Margin = margin;

            return bmp;
        }

        /// <summary>
        /// Finds a child of a given item in the visual tree. 
        /// </summary>
        /// <param name="depObj">A parent of the queried item.</param>
        /// <typeparam name="T">The type of the queried item.</typeparam>
        /// <returns>The first child item that matches the submitted type parameter. 
        /// If no matching item can be found, 
        /// null is being returned.</returns>
        public static T FindVisualChild<T>(DependencyObject depObj)
          where T : DependencyObject
        {
            // Searches depth-first, pre-order: each child is tested before its own descendants,
            // and child 0's whole subtree is searched before child 1. The match returned is the
            // first in that order, not the shallowest.
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        return (T)child;
                    }

                    T childOfChild = FindVisualChild<T>(child);
                    if (childOfChild != null)
                        return childOfChild;
                }
            }
            return null;
        }

        /// <summary>
        /// Searches in the same depth-first order as FindVisualChild, but a match must also be a
        /// FrameworkElement whose Name equals objName. A T with another name is skipped, and its
        /// descendants are still searched.
        /// </summary>
        public static T FindVisualChildByName<T>(DependencyObject depObj, string objName)
           where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    var child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        var fe = child as FrameworkElement;
                        if (fe != null && fe.Name == objName)
                            return (T)child;
                    }

                    var childOfChild = FindVisualChildByName<T>(child, objName);
                    if (childOfChild != null)
                        return childOfChild;
                }
            }
            return null;
        }
    }


    /// <summary>
    /// A DispatcherTimer that carries the action SetTimeout should run when it ticks.
    /// </summary>
    public class DispatcherTimerContainingAction : DispatcherTimer
    {
        public Action Action { get; set; }
    }

    #endregion
}
