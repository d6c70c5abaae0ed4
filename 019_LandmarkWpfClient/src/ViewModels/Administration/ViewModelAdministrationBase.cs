/*
 * Provides a generic grid editor for administration entities. The view model loads entities and
 * wraps each one in a row, and each row builds its own column list the first time its columns are
 * read. Columns read and write entity fields by name through a FastMember TypeAccessor. Writing a
 * column calls the row's SaveChanges callback, which the view model points at SaveCurrentItem, so
 * each field edit is persisted as soon as it is made. Rows with Id 0 are unsaved and are discarded
 * rather than deleted. The same file also holds a template selector and several WPF value
 * converters.
 */
using FastMember;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Administration;
using Microsoft.Practices.Prism.ViewModel;
using FENRIZA.Domain.Core.Entities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls;
using FontWeight = System.Windows.FontWeight;
using MessageBoxResult = System.Windows.MessageBoxResult;
using WindowStartupLocation = System.Windows.WindowStartupLocation;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    /// <summary>
    /// Derived view models customise it by assigning the delegate properties before the rows and
    /// their columns are first read. T supplies the entity with Id and audit fields, and R is the
    /// row type that the grid binds to.
    /// </summary>
    public abstract class ViewModelAdministrationBase<T, R> : ViewModelBase where T : class, IPublisher, IObjectWithChangeTracker, INotifyPropertyChanged, new()
                                                                            where R : AdminGridRow<T>, new()
    {
        /// <summary>
        /// These three caches are filled on first read and kept for the view model's lifetime, and
        /// every row receives the same dictionary instances.
        /// </summary>
        private Dictionary<long, User> _users;
        private Dictionary<long, Agent> _agents;
        private List<Agent> _agentsList;
        private AdminGridRows<T, R> _administrationRows;
        private string _header;
        private R _currentItem = null;
        /// <summary>
        /// The accessor is created once per view model and handed to every row and column, so field
        /// access by name does not rebuild it.
        /// </summary>
        private TypeAccessor _typeAccess = TypeAccessor.Create(typeof(T));
        /// <summary>
        /// DeleteItem's catch sets this flag, and Delete resets it before each call so it can tell
        /// whether the store delete succeeded.
        /// </summary>
        private bool _deleteFailed;

        public ViewModelAdministrationBase(string header)
            : base(false)
        {
            Header = header;
        }

        /// <summary>
        /// Each read of these properties creates a new command object that wraps the matching
        /// method.
        /// </summary>
        public ICommand AddCommand => new SimpleDelegateCommand(AddNewItem);
        public ICommand DeleteCommand => new SimpleDelegateCommand(Delete);
        public ICommand ShowAuditCommand => new SimpleDelegateCommand(ShowAudit);
        public ICommand BackCommand => new SimpleDelegateCommand(GoBack);
        public ICommand CancelCommand => new SimpleDelegateCommand(CancelChanges);

        public bool IsChildObject { get; set; }

        public R CurrentItem
        {
            get => _currentItem;
            set
            {
                // While the selected row is still unsaved (Id 0), choosing any other non-null row
                // discards the unsaved row and leaves the requested value unassigned.
                // CancelChanges then sets CurrentItem to null, which takes the else branch because
                // value is null.
                if (_currentItem != null && value != null && _currentItem.Item != null && _currentItem.Item.Id == 0)
                {
                    CancelChanges();
                }
                else
                {
                    _currentItem = value;
                    RaisePropertyChanged(() => CurrentItem);
                    if (_currentItem != null)
                        MainGrid.ScrollIntoView(_currentItem);
                }
            }
        }

        public Dictionary<long, User> Users
        {
            get
            {
                if (_users == null)
                    _users = Main.UsersDictionary;
                return _users;
            }
        }

        public Dictionary<long, Agent> Agents
        {
            get
            {
                // Agent Ids must be unique, or ToDictionary throws while the dictionary is built.
                if (_agents == null)
                    _agents = AgentsList.ToDictionary(x => x.Id);
                return _agents;
            }
        }

        public List<Agent> AgentsList
        {
            get
            {
                // The list is sorted by AgentName, so lists bound to it show agents
                // alphabetically.
                if (_agentsList == null)
                    _agentsList = Main.Agents.OrderBy(x => x.AgentName).ToList();
                return _agentsList;
            }
        }

        public AdminGridRows<T,R> AdministrationRows
        {
            get
            {
                // Rows are built only on the first read, from GetItems passed through
                // CreateNewRow.
                if (_administrationRows == null)
                {
                    _administrationRows = new AdminGridRows<T, R>(GetItems().Select(CreateNewRow));
                }
                return _administrationRows;
            }

            // The assigned value is ignored: any assignment drops the cached rows and raises a
            // change, so the next read reloads them from GetItems.
            set
            {
                _administrationRows = null;
                RaisePropertyChanged(() => AdministrationRows);
            }
        }

        public string Header
        {
            get => _header;
            set
            {
                _header = value;
                RaisePropertyChanged(() => Header);
            }
        }

        /// <summary>
        /// This must be set before any row's Columns is read, because the row's callback invokes it
        /// without a null check.
        /// </summary>
        public Func<R, AdminColumns<T>> CreateColumns { get; set; }
        public Action<T> ExtraSave { get; set; }
        public Action<T> ExtraDelete { get; set; }
        public Action OverrideAudit { get; set; }
        public Func<T> CreateItem { get; set; }
        public Action<R> SetExtraLists { get; set; }
        /// <summary>
        /// When this is unset, or when it returns null, GetItems falls back to
        /// Main&lt;T&gt;.GetAll().
        /// </summary>
        public Func<IEnumerable<T>> GetAdminItems { get; set; }
        public Action CloseChildWindow { get; set; }
        /// <summary>
        /// CannotDelete blocks deletion of saved items only. Unsaved rows can still be discarded,
        /// and the message is shown only when CannotDeleteMessage is set.
        /// </summary>
        public bool CannotDelete { get; set; }
        public Func<T, string> CannotDeleteMessage { get; set; }

        private IEnumerable<T> GetItems()
        {
            return GetAdminItems?.Invoke() ?? Main<T>.GetAll();
        }

        public R CreateNewRow(T item)
        {
            R row = new R();
            row.Item = item;
            // The cast back to R holds because every row handed to this callback was created here
            // as an R.
            row.SaveChanges = (AdminGridRow<T> saveItem) => SaveCurrentItem((R)saveItem);
            row.Agents = Agents;
            row.Users = Users;
            // The lambda captures this row, so each row gets its own column set, built lazily the
            // first time Columns is read.
            row.CreateColumns = () => CreateColumns(row);
            row.TypeAccess = _typeAccess;
            // SetExtraLists runs last, so it sees Item, Agents and Users already assigned.
            SetExtraLists?.Invoke(row);
            return row;
        }

        public override void AddNewItem()
        {
            // A default instance is made even when CreateItem is set, and CreateItem's result then
            // replaces it.
            T newItem = new T();
            if (CreateItem != null)
                newItem = CreateItem();

            R newRow = CreateNewRow(newItem);
            AdministrationRows.Add(newRow);
            // If the previously selected row was also unsaved, the CurrentItem setter removes that
            // row and clears the selection instead. After two Adds in a row, only the second new
            // row remains, and it is unselected.
            CurrentItem = newRow;
        }

        public void SaveCurrentItem(R item)
        {
            if (item == null || item.Item == null)
                return;

            try
            {
                // ExtraSave runs before the store call, so it can adjust the entity before it is
                // sent.
                ExtraSave?.Invoke(item.Item);
                // An Id of 0 marks an entity that has never been stored, so it is added. Any other
                // Id is sent as a change, and the entity returned replaces the row's Item.
                if (item.Item.Id == 0)
                {
                    item.Item = AddItem(item.Item);
                }
                else
                {
                    item.Item = ChangeItem(item.Item);
                }

                // Every name passed here is a bookkeeping field that RaisePropertyChangeForRow
                // excludes from saving, so this only refreshes the bound cells and does not save
                // again.
                item.RaisePropertyChangeForRow("Id", "ModifyDate", "ModifyByUserId", "CreateDate", "CreateByUserId");

                if (item.Item is Setting)
                    Main.Instance().ClearSettings();

                if (item.Item is DocumentType || item.Item is DocumentTypeField)
                {
                    Main.Instance().ClearDocTypes();
                    GetEvent<Events.DocTypesChanged>().Publish(true);
                }
                // AddItem and ChangeItem report their own errors and return the input, so a failed
                // store call still reaches the notifications and the cache clearing above.
                Main.Instance().ClearCacheData();

            }
            catch (Exception ex)
            {
                App.HandleException(ex, false);
            }

        }

        public T AddItem(T item)
        {
            try
            {
                return Main<T>.Add(item);
            }
            catch (Exception ex)
            {
                App.HandleException(ex, false);
                // The unchanged entity is returned, so for a failed add the row keeps Id 0 and
                // stays an unsaved row.
                return item;
            }

        }

        public T ChangeItem(T item)
        {
            try
            {
                return Main<T>.Change(item);
            }
            catch (Exception ex)
            {
                App.HandleException(ex, false);
                return item;
            }
        }

        /// <summary>
        /// Delete treats the call as failed only when this base catch runs. If an override throws
        /// instead, the exception leaves Delete.
        /// </summary>
        public virtual void DeleteItem(T item)
        {
            try
            {
                Main<T>.Delete(item);
            }
            catch (Exception ex)
            {
                _deleteFailed = true;
                App.HandleException(ex, false);
            }
        }

        private void Delete()
        {
            if (CurrentItem != null && CurrentItem.Item != null)
            {
                // A row that was never saved only needs to be removed from the grid (and by
                // ExtraDelete from its parent's collection), so no confirmation is shown and no
                // delete is sent.
                if (CurrentItem.Item.Id == 0)
                {
                    ExtraDelete?.Invoke(CurrentItem.Item);
                    CancelChanges();
                }
                else if (!CannotDelete)
                {
                    // Only an OK answer proceeds to the delete, and Cancel leaves the row
                    // untouched.
                    var result = adr.Show("Are you sure you want to delete: " + CurrentItem.Item.ToString() + " ?", "Confirm Delete", GenericMessageBoxButton.OkCancel);
                    if (result == GenericMessageBoxResult.Ok)
                    {
                        // The store delete runs first, then ExtraDelete, then the row is removed
                        // from the grid. If DeleteItem throws, the exception is handled inside it
                        // and the later steps are skipped.
                        _deleteFailed = false;
                        DeleteItem(CurrentItem.Item);
                        if (_deleteFailed)
                            return;
                        ExtraDelete?.Invoke(CurrentItem.Item);
                        AdministrationRows.Remove(CurrentItem);
                    }
                }
                else
                {
                    if (CannotDeleteMessage != null)
                        adr.Show(CannotDeleteMessage(CurrentItem.Item), "Cannot Delete");
                }
            }
        }

        private void ShowAudit()
        {
            // Audits exist only for stored entities, so a row with Id 0 or no selection does
            // nothing.
            if (CurrentItem != null && CurrentItem.Item != null && CurrentItem.Item.Id > 0)
            {
                if (OverrideAudit != null)
                {
                    OverrideAudit();
                }
                else
                {
                    // The audit request is keyed by the entity's runtime type name and holds this
                    // single Id.
                    var a = new Dictionary<string, List<long>> { { CurrentItem.Item.GetType().Name, new List<long> { CurrentItem.Item.Id } } };
                    NavigationController.ShowAuditWindow(a, "Audits");
                }
            }
        }

        private void GoBack()
        {
            // A top-level screen returns to the administration view. A child instance relies on
            // CloseChildWindow and does nothing when it is unset.
            if (!IsChildObject)
            {
                NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.AdministrationView");
            }
            else if (CloseChildWindow != null)
            {
                CloseChildWindow();
            }
        }

        private void CancelChanges()
        {
            // Only unsaved rows are discarded. Edits to stored rows have already been saved field
            // by field, so on those rows this does nothing.
            if (CurrentItem != null && CurrentItem.Item != null && CurrentItem.Item.Id == 0)
            {
                AdministrationRows.Remove(CurrentItem);
                CurrentItem = null;
            }
        }
    }

    public class AdministrationItemTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// The template is found by using the AdminColumnTemplate enum name as a resource key, and
        /// items that are not columns get the text template. FindResource throws when the key is
        /// not found in scope.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement elem = container as FrameworkElement;

            if (item is AdminColumn col)
            {
                object dataTemplate = elem.FindResource(col.Template.ToString());
                return (DataTemplate)dataTemplate;
            }

            return (DataTemplate)elem.FindResource(AdminColumnTemplate.AdministrationTextTemplate.ToString());
        }
    }

    public class AdminGridRows<T, R> : ObservableCollection<AdminGridRow<T>> where T : class, IPublisher, IObjectWithChangeTracker, INotifyPropertyChanged, new()
                                                                        where R : AdminGridRow<T>
    {
        public AdminGridRows(IEnumerable<R> items)
        {
            foreach (var i in items)
            {
                Add(i);
            }
        }

        /// <summary>
        /// This overload hides the base Add, so only calls made with an R-typed argument set
        /// Parent. Adds made through an ObservableCollection reference skip it.
        /// </summary>
        public void Add(R item)
        {
            item.Parent = this;
            base.Add(item);
        }
    }

    public abstract class AdminGridRow<T> : NotificationObject where T : class, IPublisher, IObjectWithChangeTracker, INotifyPropertyChanged, new()
    {
        private AdminColumns<T> _columns;

        public AdminGridRow()
        {
        }

        /// <summary>
        /// Label defaults to the field name, so passing a field name refreshes its column unless
        /// the column was given a custom label.
        /// </summary>
        public void OnPropChange(string columnLabel)
        {
            foreach (var c in Columns)
            {
                if (c.Label == columnLabel)
                {
                    c.OnPropChange();
                }
            }
        }

        /// <summary>
        /// Order -1 places Id first, and AutoGenerateField false keeps the plumbing properties out
        /// of grids that generate columns from DataAnnotations.
        /// </summary>
        [Display(Order = -1)]
        public long Id => Item.Id;

        [Display(AutoGenerateField = false)]
        public Dictionary<long, User> Users { get; set; }

        [Display(AutoGenerateField = false)]
        public Dictionary<long, Agent> Agents { get; set; }

        [Display(AutoGenerateField = false)]
        public T Item { get; set; }

        [Display(AutoGenerateField = false)]
        public Func<AdminColumns<T>> CreateColumns { get; set; }

        [Display(AutoGenerateField = false)]
        public Action<AdminGridRow<T>> SaveChanges { get; set; }

        [Display(AutoGenerateField = false)]
        public TypeAccessor TypeAccess { get; set; }

        public void RaisePropertyChangeForRow(params string[] fieldName)
        {
            // A save runs unless any bookkeeping name is among the names passed. For example,
            // "Name" saves, while ("Id", "ModifyDate") only notifies. The notification comes after
            // the save, so bound cells read the stored values.
            if (SaveChanges != null && !new List<string> { "Id", "ModifyDate", "ModifyByUserId", "CreateDate", "CreateByUserId" }.Any(x => fieldName.Contains(x)))
                SaveChanges(this);
            base.RaisePropertyChanged(fieldName);
        }

        [Display(AutoGenerateField = false)]
        public ObservableCollection<AdminGridRow<T>> Parent { get; set; }

        [Display(AutoGenerateField = false)]
        public AdminColumns<T> Columns
        {
            get
            {
                if (_columns == null)
                {
                    // Each column receives the row's accessor and its Item at creation time. Until
                    // then a column's Value cannot be read, because the getter uses TypeAccess.
                    _columns = CreateColumns();

                    _columns.ForEach(x =>
                    {
                        x.TypeAccess = TypeAccess;
                        x.Item = Item;
                    });
                }
                return _columns;
            }
        }

        public string CreateByUserId
        {
            get
            {
                if (Item != null)
                {
                    // Users must already be assigned. An id found in Users shows that user's
                    // UserName, an unknown id shows the number itself, and a row without an Item
                    // shows "0".
                    if (Users.ContainsKey(Item.CreateByUserId))
                    {
                        return Users[Item.CreateByUserId].UserName;
                    }
                    else
                        return Item.CreateByUserId.ToString();
                }
                return "0";
            }
        }

        public DateTime CreateDate => Item.CreateDate;

        public string ModifyByUserId
        {
            get
            {
                if (Item != null)
                {
                    // A missing ModifyByUserId is treated as 0 by GetValueOrDefault, so it shows
                    // "0" unless Users happens to contain the key 0.
                    if (Users.ContainsKey(Item.ModifyByUserId.GetValueOrDefault()))
                    {
                        return Users[Item.ModifyByUserId.GetValueOrDefault()].UserName;
                    }
                    else
                        return Item.ModifyByUserId.GetValueOrDefault().ToString();
                }
                return "0";
            }
        }

        public DateTime? ModifyDate => Item.ModifyDate;

    }

    public abstract class AdminColumn : NotificationObject
    {
        public AdminColumnTemplate Template { get; set; }
        public string Label { get; set; }
        public string ButtonText { get; set; }
        protected Action<object> SetValue { get; set; }
        protected Func<object> GetValue { get; set; }

        /// <summary>
        /// Value forwards to the GetValue and SetValue delegates, which the AdminColumn&lt;T&gt;
        /// constructor supplies.
        /// </summary>
        public object Value
        {
            get
            {
                return GetValue();
            }
            set
            {
                SetValue(value);
                RaisePropertyChanged(() => Value);
            }
        }

        public void OnPropChange()
        {
            RaisePropertyChanged(() => Value);
        }

        public string ListDisplayPath { get; set; }
        public string ListValuePath { get; set; }
        public IEnumerable List { get; set; }

        public void ListChanged()
        {
            // this is necessary for rad combo boxes because they'll forget what the currently selected value is when the ItemsSource changes
            object vCopy = Value;
            RaisePropertyChanged(() => List);
            // Writing Value back goes through SetValue, which writes the field and calls
            // RaisePropertyChangeForRow, so refreshing the list can also save the row.
            Value = vCopy;
        }

        public Action OpenChild { get; set; }
        public Action ButtonClick { get; set; }
        public Action CustomClick { get; set; }

        /// <summary>
        /// Each read wraps the current delegate in a new command, so a delegate assigned later is
        /// used from the next read onward.
        /// </summary>
        public ICommand OpenChildWindowCommand => new SimpleDelegateCommand(OpenChild);
        public ICommand ButtonClickCommand => new SimpleDelegateCommand(ButtonClick);
        public ICommand CustomClickCommand => new SimpleDelegateCommand(CustomClick);

        public TypeAccessor TypeAccess { get; set; }
    }

    public class AdminColumn<T> : AdminColumn where T : class, IPublisher, IObjectWithChangeTracker, INotifyPropertyChanged, new()
    {
        public T Item { get; set; }
        public AdminColumn(string fieldName, AdminGridRow<T> row, string label = null)
        {
            // The label falls back to the field name, and OnPropChange matches columns by this
            // label.
            Label = label ?? fieldName;
            SetValue = (value) =>
            {
                // The value is written to both the column's own Item and the row's current Item.
                // These can be different objects after SaveCurrentItem replaces row.Item with the
                // entity returned by the store.
                TypeAccess[Item, fieldName] = value;
                TypeAccess[row.Item, fieldName] = value;
                row.RaisePropertyChangeForRow(fieldName);
            };
            GetValue = () => TypeAccess[Item, fieldName];
        }
    }

    /// <summary>
    /// The Create methods each add one column bound to _row and return this, so a column set can be
    /// written as a single chained expression.
    /// </summary>
    public class AdminColumns<T> : List<AdminColumn<T>> where T : class, IPublisher, IObjectWithChangeTracker, INotifyPropertyChanged, new()
    {
        public T _item;

        protected AdminGridRow<T> _row;

        public T Item
        {
            get => _item;
            set
            {
                _item = value;
                // Only columns added before this assignment receive the new entity.
                base.ForEach(x => x.Item = value);
            }
        }

        public AdminColumns(AdminGridRow<T> row)
        {
            _row = row;
        }

        public AdminColumns<T> CreateNewChildButtonColumn(string fieldName, Func<T, T> getChildItems, Func<T, Action, UserControl> getChildView, string label = null)
        {
            Add(new AdminColumn<T>(fieldName, _row, label)
            {
                Template = AdminColumnTemplate.AdministrationChildWindowButtonTemplate,
                OpenChild = () => OpenChildWindow(fieldName, getChildItems, getChildView, label),
            });
            return this;
        }

        public AdminColumns<T> CreateNewButtonColumn(string fieldName, Action<T> click, string buttonText, string label = null)
        {
            Add(new AdminColumn<T>(fieldName, _row, label)
            {
                ButtonClick = () => click(_row.Item),
                ButtonText = buttonText,
                Template = AdminColumnTemplate.AdministrationButtonTemplate
            });
            return this;
        }

        public AdminColumns<T> CreateNewColumn(string fieldName, AdminColumnTemplate template = AdminColumnTemplate.AdministrationTextTemplate, IEnumerable list = null, string label = null, string listDisplayPath = null, string listValuePath = "Id", Action<AdminColumn> customAction = null)
        {
            var col = new AdminColumn<T>(fieldName, _row, label)
            {
                List = list,
                Template = template,
                ListDisplayPath = listDisplayPath,
                ListValuePath = listValuePath
            };

            // The custom action receives the column itself, so it can read or change Value and
            // List.
            col.CustomClick = () =>
            {
                customAction?.Invoke(col);
            };
            Add(col);
            return this;
        }

        private void OpenChildWindow(string fieldName, Func<T, T> getChildItems, Func<T, Action, UserControl> getChildView, string label = null)
        {
            // The child editor opens as a modal window centred over the main window, with a
            // minimum size of 1024 by 728.
            var window = new RadWindow();
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.Height = 728;
            window.MinHeight = 728;
            window.Width = 1024;
            window.MinWidth = 1024;
            window.Owner = MainWindow.GetInstance();
            window.Header = label ?? fieldName;
            Grid g = new Grid();
            g.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            g.RowDefinitions.Add(new RowDefinition());
            g.VerticalAlignment = VerticalAlignment.Stretch;

            // getChildItems maps the row's entity to what the child view is given, and the child
            // receives a callback that closes this window.
            var childContent = getChildView(getChildItems(_row.Item), () => window.Close());
            var childControl = childContent;

            // We want to allow child windows that aren't an AdminiistrationBase derived class, but we don't want to show their design surface
            if (childContent is IAdministrationView && childContent.Content is AdministrationBase)
            {
                childControl = (AdministrationBase)childContent.Content;
            }

            // A MenuBar resource goes into the auto-height top row with the child's DataContext,
            // so its bindings reach the child view model. The content goes into the second row,
            // which fills the remaining height.
            if (childControl.Resources["MenuBar"] != null)
            {
                var menu = childControl.Resources["MenuBar"] as StackPanel;
                menu.DataContext = childControl.DataContext;
                g.Children.Add(menu);
            }

            Grid.SetRow(childContent, 1);
            g.Children.Add(childContent);
            window.Content = g;
            StyleManager.SetTheme(window, new Expression_DarkTheme());
            // ShowDialog blocks until the child window is closed.
            window.ShowDialog();
        }
    }

    public class Base64ToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var str = System.Convert.ToString(value);
            // Null or blank input gives null, and text that is not valid base64, or not a
            // decodable image, also gives null through the empty catch.
            return string.IsNullOrWhiteSpace(str) ? null : TryGetImage(str);
        }

        private object TryGetImage(string v)
        {
            try
            {
                return GetImage(System.Convert.FromBase64String(v));
            }
            catch {  }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter works one way only, so bindings that write back throw.
            throw new NotSupportedException();
        }

        private BitmapImage GetImage(byte[] file)
        {
            var image = new BitmapImage();
            if (file != null)
            {
                var mStream = new System.IO.MemoryStream(file);
                image.BeginInit();
                image.StreamSource = mStream;
                image.EndInit();
                // Freezing makes the image read-only and usable from other threads.
                image.Freeze();
            }
            return image;
        }
    }

    public class DecimalToDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null passes through as null in both directions. Otherwise the value goes through
            // System.Convert, so 2.5 becomes 2.5 and back to 2.5m.
            return ((decimal?)value).HasValue ? System.Convert.ToDouble(value) : (double?)null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((double?)value).HasValue ? System.Convert.ToDecimal(value) : (decimal?)null;
        }
    }

    public class IntegerToDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((int?)value).HasValue ? System.Convert.ToDouble(value) : (double?)null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert.ToInt32 rounds to the nearest even number at halves, so 2.5 becomes 2 and
            // 3.5 becomes 4. Values outside the int range throw OverflowException.
            return ((double?)value).HasValue ? System.Convert.ToInt32(value) : (int?)null;
        }
    }

    public class Integer64ToDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((long?)value).HasValue ? System.Convert.ToDouble(value) : (double?)null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack rounds the same way, to the nearest even number at halves, and throws
            // OverflowException outside the long range.
            return ((double?)value).HasValue ? System.Convert.ToInt64(value) : (long?)null;
        }
    }

    public class LongToIntegerConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert reads value as a nullable int and returns it widened to long. ConvertBack
            // reads a nullable long and narrows it with Convert.ToInt32.
            return ((int?)value).HasValue ? System.Convert.ToInt64(value) : (long?)null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((long?)value).HasValue ? System.Convert.ToInt32(value) : (int?)null;
        }
    }


    public class StringToIntegerConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var i = 0;
            // Only a string that int.TryParse accepts converts, so "42" gives 42, while "abc",
            // null and any value that is not a string give null.
            if (int.TryParse(value as string, out i))
            {
                return i;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value converts back to null, and any other int is returned as its ToString
            // text.
            return ((int?)value).HasValue ? ((int?)value).Value.ToString() : null;
        }
    }
}
