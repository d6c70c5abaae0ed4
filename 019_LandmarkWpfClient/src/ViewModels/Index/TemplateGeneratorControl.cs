using System;
using System.Windows;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    /// <summary>
    ///     Represents the template generator control.
    /// </summary>
    internal sealed class TemplateGeneratorControl : ContentControl
    {
        /// <summary>
        ///     Factory property.
        /// </summary>
        internal static readonly DependencyProperty FactoryProperty = DependencyProperty.Register(
            "Factory",
            typeof(Func<object>),
            typeof(TemplateGeneratorControl),
            new PropertyMetadata(null, _FactoryChanged));

        /// <summary>
        ///     Factories the changed.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <param name="args">The args.</param>
        private static void _FactoryChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
        {
            // Content is rebuilt each time Factory changes, so every assignment yields a fresh
            // instance.
            TemplateGeneratorControl templateGeneratorControl = (TemplateGeneratorControl)instance;
            Func<object> func = (Func<object>)args.NewValue;
            // Clearing Factory to null clears the content.
            templateGeneratorControl.Content = func?.Invoke();
        }
    }
}
