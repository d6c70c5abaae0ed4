// Stand-in for Telerik UI for WPF's basic controls (Telerik.Windows.Controls), which is not
// served here. Each control derives from the nearest WPF control and adds only the properties,
// events and methods that the desk client (code and XAML) uses; themes are empty markers that
// StyleManager records on an element; the global animation and UI-automation switches are plain
// settings.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Telerik.Windows.Controls
{
    public class Theme
    {
    }

    public class Expression_DarkTheme : Theme { }
    public class SummerTheme : Theme { }
    public class VistaTheme : Theme { }
    public class TransparentTheme : Theme { }
    public class Windows7Theme : Theme { }
    public class Windows8Theme : Theme { }
    public class Office_BlackTheme : Theme { }
    public class Office_BlueTheme : Theme { }
    public class Office_SilverTheme : Theme { }

    public static class StyleManager
    {
        public static readonly DependencyProperty ThemeProperty =
            DependencyProperty.RegisterAttached("Theme", typeof(Theme), typeof(StyleManager), new PropertyMetadata(null));

        public static Theme GetTheme(DependencyObject element) => (Theme)element.GetValue(ThemeProperty);

        public static void SetTheme(DependencyObject element, Theme value) => element.SetValue(ThemeProperty, value);
    }

    // An ICommand over Action<object>; the desk client gives no CanExecute predicate, so it can always run.
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> execute;

        public DelegateCommand(Action<object> execute) => this.execute = execute ?? throw new ArgumentNullException(nameof(execute));

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => execute(parameter);
    }

    public class RadButton : Button { }

    public class RadToggleButton : ToggleButton { }

    // A button with no content of its own shows its Text.
    public class RadRibbonButton : RadButton
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(nameof(Text), typeof(string), typeof(RadRibbonButton),
                new PropertyMetadata(null, (d, e) => d.CoerceValue(ContentProperty)));

        static RadRibbonButton() => ContentProperty.OverrideMetadata(typeof(RadRibbonButton),
            new FrameworkPropertyMetadata(null, (CoerceValueCallback)((d, value) => value ?? ((RadRibbonButton)d).Text)));

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }

    public class RadComboBox : ComboBox { }

    public class RadBusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty =
            DependencyProperty.Register(nameof(IsBusy), typeof(bool), typeof(RadBusyIndicator), new PropertyMetadata(false));

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set => SetValue(IsBusyProperty, value);
        }
    }

    public class RadExpander : Expander { }

    public class RadSlider : Slider { }

    public class RadListBox : ListBox { }

    public class RadTileList : ListBox { }

    // An ItemsControl with a SelectedItem; changing it raises the Telerik-style SelectionChanged.
    public class RadCarousel : ItemsControl
    {
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(RadCarousel),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) =>
                    ((RadCarousel)d).SelectionChanged?.Invoke(d, new SelectionChangeEventArgs(
                        e.OldValue == null ? new object[0] : new[] { e.OldValue }, e.NewValue == null ? new object[0] : new[] { e.NewValue }))));

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public event EventHandler<SelectionChangeEventArgs> SelectionChanged;

        public void Rebind() => Items.Refresh();

        public RadCarouselPanel FindCarouselPanel() => this.ChildrenOfType<RadCarouselPanel>().FirstOrDefault();
    }

    public class RadCarouselPanel : VirtualizingStackPanel
    {
        public void BringDataItemIntoView(object dataItem)
        {
            var owner = ItemsControl.GetItemsOwner(this);
            int index = owner == null ? -1 : owner.Items.IndexOf(dataItem);
            if (index >= 0) BringIndexIntoViewPublic(index);
        }
    }
}

namespace Telerik.Windows.Controls.Animation
{
    public static class AnimationManager
    {
        public static bool IsGlobalAnimationEnabled { get; set; } = true;
    }
}

namespace Telerik.Windows.Automation.Peers
{
    public enum AutomationMode
    {
        Disabled,
        Basic,
        Advanced
    }

    public static class AutomationManager
    {
        public static AutomationMode AutomationMode { get; set; } = AutomationMode.Advanced;
    }
}
