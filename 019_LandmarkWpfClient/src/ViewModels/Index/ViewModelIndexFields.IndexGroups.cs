/*
 * Manages the index groups of the current document, which partition its direct names, reverse
 * names, legals and doc links by group number. Selecting a group picks the first name and doc link
 * of that group and filters the legal grid to the group. The legal grid sits inside a generated
 * item container, so filtering may be deferred: first until the generator has built containers,
 * then until a container has loaded. Adding a group can fill a gap in the numbering. The
 * change-group commands move the selected item to another existing group number, or to group 1
 * when no numbered group exists yet.
 */
using Landmark.Chat;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.ServiceAgents;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Index;
using Landmark.Wpf.Client.Views;
using Landmark.Wpf.Client.Views.Index;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using ViewModelBase = Landmark.Wpf.Client.ViewModel.ViewModelBase;
using DelegateCommand = Landmark.Wpf.Client.ViewModel.DelegateCommand;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    public partial class ViewModelIndexFields : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Selecting a group updates Doc.ShowAllGroups. With grouping shown, a null or all-group
        /// selection removes the legal grid filters. A numbered group instead loads the current
        /// name, reverse name and doc link for that group and then filters the legal grid.
        /// ShowLegalGroupColumns is raised last in every case.
        /// </summary>
        public IndexGroup SelectedGroup
        {
            get
            {
                return _selectedGroup;
            }
            set
            {
                _selectedGroup = value;
                RaisePropertyChanged(() => SelectedGroup);
                Doc.ShowAllGroups = SelectedGroup?.AllGroup ?? false;
                if (ShowIndexGrouping)
                    if (SelectedGroup == null || SelectedGroup.AllGroup)
                        ClearLegalGridFilter();
                if (ShowIndexGrouping && SelectedGroup != null && !SelectedGroup.AllGroup)
                {
                    try
                    {
                        // The flag stays raised while the current items are reassigned and is
                        // reset in the finally block, even if one of the assignments throws.
                        _settingGroup = true;
                        // Picks the first direct name in the group. With none, the current direct
                        // name and its full-name text are both cleared, so no value from the
                        // previous group is left showing.
                        var directName = Doc.DirectNames.FirstOrDefault(t => t.GroupNumber == SelectedGroup.GroupNumber);
                        if (directName != null &&  directName.GroupNumber == SelectedGroup.GroupNumber)
                            CurrentDirectName = directName;
                        else
                        {
                            CurrentDirectName = null;
                            DNFullName = null;
                        }
                        directName = Doc.ReverseNames.FirstOrDefault(t => t.GroupNumber == SelectedGroup.GroupNumber);
                        if (directName != null && directName.GroupNumber == SelectedGroup.GroupNumber)
                            CurrentReverseName = directName;
                        else
                        {
                            CurrentReverseName = null;
                            RNFullName = null;
                        }
                        var doclink = Doc.DocLinks.FirstOrDefault(t => t.GroupNumber == SelectedGroup.GroupNumber);
                        if (doclink != null && doclink.GroupNumber == SelectedGroup.GroupNumber)
                            CurrentDocLink = doclink;
                        else
                            CurrentDocLink = null;
                        // Runs after the current items are set. It may return without filtering if
                        // the legal grid has not been built yet.
                        SetLegalGridFilter();
                    }
                    finally
                    {
                        _settingGroup = false;
                    }
                }
                RaisePropertyChanged(() => ShowLegalGroupColumns);
            }
        }
        /// <summary>
        /// Runs when the generator's status changes and acts only once containers exist. It
        /// unsubscribes itself and clears the guard flag, so a later SetLegalGridFilter can
        /// subscribe again.
        /// </summary>
        private void ItemContainerGenerator_StatusChanged(object sender, EventArgs e)
        {
            if (IndexView.IndexFieldPresenter.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
            {
                IndexView.IndexFieldPresenter.ItemContainerGenerator.StatusChanged -= ItemContainerGenerator_StatusChanged;
                _itemContainerGeneratorStatusListen = false;
                SetupListenForContainerLoaded();
            }
        }
        /// <summary>
        /// Hooks Loaded on the container of every generated item, so that whichever container loads
        /// first retries the filter. The flag stops SetLegalGridFilter from attaching a second set
        /// of handlers while these are pending.
        /// </summary>
        private void SetupListenForContainerLoaded()
        {
            _listenForContainerLoaded = true;
            var children = IndexView.IndexFieldPresenter.ItemContainerGenerator.Items
                                .Cast<object>()
                                .Select(item => (FrameworkElement)IndexView.IndexFieldPresenter.ItemContainerGenerator.ContainerFromItem(item));
            foreach (var child in children)
            {
                child.Loaded += ItemContainerLoaded;
            }
        }
        private void ItemContainerLoaded(object sender, RoutedEventArgs e)
        {
            // Only the container that raised Loaded is unsubscribed here; any other containers
            // keep their handlers.
            FrameworkElement element = (FrameworkElement)sender;
            element.Loaded -= ItemContainerLoaded;
            _listenForContainerLoaded = false;
            // The filter for the selected group is applied now that a container has loaded.
            SetLegalGridFilter();
        }
        /// <summary>
        /// Locates the RadGridView named "LegalGrid" inside the container of the
        /// "DocumentLegal.Group" field, then sets its GroupNumber column to equal the selected
        /// group. If the container or grid is not available yet, it registers a one-time listener
        /// and returns, and the listener calls this method again later.
        /// </summary>
        private void SetLegalGridFilter()
        {
            if (IndexView != null)
            {
                var field = DocumentTypeFieldView.FirstOrDefault(x => x.FieldName == "DocumentLegal.Group");
                if (field != null)
                {
                    var content = IndexView.IndexFieldPresenter.ItemContainerGenerator.ContainerFromItem(field) as System.Windows.Controls.ContentPresenter;
                    // No container yet means the generator has not built it. Subscribing at most
                    // once, guarded by the flag, avoids stacking StatusChanged handlers over
                    // repeated selections.
                    if (content == null && !_itemContainerGeneratorStatusListen)
                    {
                        _itemContainerGeneratorStatusListen = true;
                        IndexView.IndexFieldPresenter.ItemContainerGenerator.StatusChanged += new EventHandler(ItemContainerGenerator_StatusChanged);
                    }
                    if (content == null)
                        return;
                    var grid = UIHelper.FindVisualChildByName<RadGridView>(content, "LegalGrid");
                    // The container exists but its template has not produced the grid yet, so the
                    // method waits for a container Loaded event and returns.
                    if (grid == null && !_listenForContainerLoaded)
                    {
                        SetupListenForContainerLoaded();
                        return;
                    }
                    if (grid != null)
                    {
                        // Only a numbered group above zero is filtered. The all-group and group 0
                        // leave the current filter unchanged.
                        if (SelectedGroup != null && !SelectedGroup.AllGroup && SelectedGroup.GroupNumber > 0)
                        {
                            var groupColumn = grid.Columns["GroupNumber"];
                            var descriptor = groupColumn.ColumnFilterDescriptor;
                            // Notifications are suspended while the operator and value are set, so
                            // the grid applies both as one filter change rather than filtering on
                            // a half-set descriptor.
                            descriptor.SuspendNotifications();
                            descriptor.FieldFilter.Filter1.Operator = Telerik.Windows.Data.FilterOperator.IsEqualTo;
                            descriptor.FieldFilter.Filter1.Value = SelectedGroup.GroupNumber;
                            descriptor.ResumeNotifications();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Unlike SetLegalGridFilter, this sets up no deferred retry. If the grid cannot be found,
        /// nothing is cleared.
        /// </summary>
        private void ClearLegalGridFilter()
        {
            if (IndexView != null)
            {
                var field = DocumentTypeFieldView.FirstOrDefault(x => x.FieldName == "DocumentLegal.Group");
                if (field != null)
                {
                    var content = IndexView.IndexFieldPresenter.ItemContainerGenerator.ContainerFromItem(field) as System.Windows.Controls.ContentPresenter;
                    var grid = UIHelper.FindVisualChildByName<RadGridView>(content, "LegalGrid");
                    if (grid != null)
                    {
                        // Filters are removed from every column inside one suspend/resume pair, so
                        // the grid refreshes once.
                        grid.FilterDescriptors.SuspendNotifications();
                        foreach (GridViewColumn column in grid.Columns)
                        {
                            column.ClearFilters();
                        }
                        grid.FilterDescriptors.ResumeNotifications();
                    }
                }
            }
        }

        /// <summary>
        /// A new command object is built on each read of the property.
        /// </summary>
        public ICommand AddGroupCommand
        {
            get { return new DelegateCommand(AddGroup); }
        }
        public void AddGroup()
        {
            AddGroup(true);
        }
        /// <summary>
        /// The default new number is one past the highest numbered group, for example 1,2,4,5 gives
        /// 6. When there are gaps, the user may instead choose a missing number, and the group is
        /// inserted at its sorted position.
        /// </summary>
        private void AddGroup(bool selectGroup)
        {

            var newGroupNumber = Groups.Where(x => !x.AllGroup).Select(t => t.GroupNumber).DefaultIfEmpty(0).Max() + 1;

            var missing = new List<int>();
            var pos = 0;
            int index = 0;
            bool insert = false;

            // Walks the numbered groups in order against the counter 1..n. For groups 1,2,4,5,
            // position 3 meets 4 and no group 3 exists, so 3 is missing. Position 4 meets 5, but
            // group 4 exists, so it is not added. Only numbers up to the count of numbered groups
            // are checked.
            foreach (var item in Groups.Where(t => !t.AllGroup).OrderBy(x => x.GroupNumber))
            {
                pos++;
                if (item.GroupNumber != pos)
                    if (!Groups.Any(t => t.GroupNumber == pos))
                        missing.Add(pos);
            }
            if (missing.Count > 0)
            {
                var missingList = string.Join(",", missing.ToArray());
                if (adr.Show("Do you want to add a missing group?\n" + missingList, "Add Missing Group", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.Yes)
                {
                    string missingGroup = Main.InputBox("Add Missing Group", "Enter missing group number:\n" + missingList, "");
                    // An empty answer cancels. Unparsable input becomes 0, which is never in the
                    // missing list, so it gets the invalid-number message.
                    if (missingGroup.IsEmpty())
                        return;
                    int num;
                    int.TryParse(missingGroup, out num);
                    if (!missing.Contains(num))
                    {
                        adr.Show($"{num} is not one of the missing groups:\n{missingList}", "Invalid Group Number");
                        return;
                    }
                    insert = true;
                    newGroupNumber = num;
                    // The insert index counts the groups, in number order, that come before the
                    // first group found with a higher number than the chosen one.
                    var nextGroup = Groups.FirstOrDefault(t => t.GroupNumber > newGroupNumber);
                    foreach (var item in Groups.OrderBy(x => x.GroupNumber))
                    {
                        if (item.GroupNumber == nextGroup.GroupNumber)
                        {
                            break;
                        }
                        index++;
                    }
                }
            }

            var group = new IndexGroup();
            group.GroupNumber = newGroupNumber;
            if (!insert)
                Groups.Add(group);
            else
                Groups.Insert(index, group);
            // When no entry reports AllGroup, a group with a fixed number is put at the front of
            // the list.
            if (Groups.Count(t => t.AllGroup) == 0)
            {
                Groups.Insert(0, new IndexGroup() { GroupNumber = 8675309 });
            }
            // Selecting the new group runs the setter, which clears or loads the current items and
            // filters the legal grid for it.
            SelectedGroup = group;
            CheckToFillInGroup();
        }
        /// <summary>
        /// With more than two entries in Groups, any name, reverse name, legal or doc link still at
        /// group 0 is moved to group 1, so ungrouped items land in the first group.
        /// </summary>
        private void CheckToFillInGroup()
        {
            if (Groups.Count > 2)
            {
                foreach (var name in Doc.DirectNames)
                {
                    if (name.GroupNumber == 0)
                        name.GroupNumber = 1;
                }
                foreach (var name in Doc.ReverseNames)
                {
                    if (name.GroupNumber == 0)
                        name.GroupNumber = 1;
                }
                foreach (var legal in Doc.Legals)
                {
                    if (legal.GroupNumber == 0)
                        legal.GroupNumber = 1;
                }
                foreach (var doc in Doc.DocLinks)
                {
                    if (doc.GroupNumber == 0)
                        doc.GroupNumber = 1;
                }
            }
        }

        public ICommand ChangeDirectNameGroupCommand
        {
            get { return new DelegateCommand(ChangeDirectNameGroup); }
        }
        /// <summary>
        /// Moves the current direct name to a group typed by the user. The number must be at least
        /// 1, differ from the selected group and not exceed the highest numbered group. When no
        /// numbered group exists, only 1 is accepted, and group 1 is then created through AddGroup.
        /// </summary>
        private void ChangeDirectNameGroup()
        {
            if (!ShowIndexGrouping)
                return;

            if (CurrentDirectName == null)
            {
                adr.Show("Select which name you want to move to another group", "Nothing Selected to Move");
                return;
            }
            string newGroupNumber = Main.InputBox("Change Group Number", "Enter new Group Number", "");
            if (newGroupNumber.IsEmpty())
                return;
            int ngn = 0;
            int.TryParse(newGroupNumber, out ngn);
            // TryParse leaves 0 on bad input, so non-numeric text is rejected here as "less than
            // 1".
            if (ngn <= 0)
            {
                adr.Show("Group Number cannot be less than 1", "Invalid Group Number");
                return;
            }
            if (ngn == SelectedGroup?.GroupNumber)
            {
                adr.Show("This is the current Group Number", "Invalid Group Number");
                return;
            }
            if (Groups.Count(x => !x.AllGroup) < 1)
            {
                if (ngn != 1)
                {
                    adr.Show("There are no groups ", "Invalid Group Number");
                    return;
                }
                CurrentDirectName.GroupNumber = ngn;
                // AddGroup with no numbered groups finds no gaps, so it creates group 1 and
                // selects it.
                AddGroup(false);
                return;
            }
            if (ngn > Groups.Where(x => !x.AllGroup).Max(t => t.GroupNumber))
            {
                adr.Show("Group Number cannot be greater than " + Groups.Where(x => !x.AllGroup).Max(t => t.GroupNumber).ToString(), "Invalid Group Number");
                return;
            }
            CurrentDirectName.GroupNumber = ngn;
            // With a numbered group selected, the moved name no longer belongs to the visible
            // group, so the current selection and its full-name text are cleared.
            if (ngn != SelectedGroup?.GroupNumber && SelectedGroup != null && !SelectedGroup.AllGroup)
            {
                CurrentDirectName = null;
                DNFullName = null;
            }

        }
        public ICommand ChangeReverseNameGroupCommand
        {
            get { return new DelegateCommand(ChangeReverseNameGroup); }
        }
        /// <summary>
        /// Same rules as the direct-name move, applied to the current reverse name and its
        /// full-name text.
        /// </summary>
        private void ChangeReverseNameGroup()
        {
            if (!ShowIndexGrouping)
                return;
            if (CurrentReverseName == null)
            {
                adr.Show("Select which name you want to move to another group", "Nothing Selected to Move");
                return;
            }
            string newGroupNumber = Main.InputBox("Change Group Number", "Enter new Group Number", "");
            if (newGroupNumber.IsEmpty())
                return;
            int ngn = 0;
            int.TryParse(newGroupNumber, out ngn);
            if (ngn <= 0)
            {
                adr.Show("Group Number cannot be less than 1", "Invalid Group Number");
                return;
            }
            if (ngn == SelectedGroup?.GroupNumber)
            {
                adr.Show("This is the current Group Number", "Invalid Group Number");
                return;
            }
            if (Groups.Count(x => !x.AllGroup) < 1)
            {
                if (ngn != 1)
                {
                    adr.Show("There are no groups ", "Invalid Group Number");
                    return;
                }
                CurrentReverseName.GroupNumber = ngn;
                AddGroup(false);
                return;
            }
            if (ngn > Groups.Where(x => !x.AllGroup).Max(t => t.GroupNumber))
            {
                adr.Show("Group Number cannot be greater than " + Groups.Where(x => !x.AllGroup).Max(t => t.GroupNumber).ToString(), "Invalid Group Number");
                return;
            }
            CurrentReverseName.GroupNumber = ngn;
            if (ngn != SelectedGroup?.GroupNumber && SelectedGroup != null && !SelectedGroup.AllGroup)
            {
                CurrentReverseName = null;
                RNFullName = null;
            }
        }

        public ICommand ChangeDocLinkGroupCommand
        {
            get { return new DelegateCommand(ChangeDocLinkGroup); }
        }
        /// <summary>
        /// Same rules as the direct-name move, applied to the current doc link. Only the doc link
        /// selection is cleared afterwards.
        /// </summary>
        private void ChangeDocLinkGroup()
        {
            if (!ShowIndexGrouping)
                return;
            if (CurrentDocLink == null)
            {
                adr.Show("Select which doclink you want to move to another group", "Nothing Selected to Move");
                return;
            }
            string newGroupNumber = Main.InputBox("Change Group Number", "Enter new Group Number", "");
            if (newGroupNumber.IsEmpty())
                return;
            int ngn = 0;
            int.TryParse(newGroupNumber, out ngn);
            if (ngn <= 0)
            {
                adr.Show("Group Number cannot be less than 1", "Invalid Group Number");
                return;
            }
            if (ngn == SelectedGroup?.GroupNumber)
            {
                adr.Show("This is the current Group Number", "Invalid Group Number");
                return;
            }
            if(Groups.Count(x=>!x.AllGroup)<1)
            {
                if (ngn != 1)
                {
                    adr.Show("There are no groups ", "Invalid Group Number");
                    return;
                }
                CurrentDocLink.GroupNumber = ngn;
                AddGroup(false);
                return;
            }
            if (ngn > Groups.Where(x => !x.AllGroup).Max(t => t.GroupNumber))
            {
                adr.Show("Group Number cannot be greater than " + Groups.Where(x => !x.AllGroup).Max(t => t.GroupNumber).ToString(), "Invalid Group Number");
                return;
            }
            CurrentDocLink.GroupNumber = ngn;
            if (ngn != SelectedGroup?.GroupNumber && SelectedGroup != null && !SelectedGroup.AllGroup)
            {
                CurrentDocLink = null;
            }
        }

        public ICommand ChangeLegalGroupCommand
        {
            get { return new DelegateCommand(ChangeLegalGroup); }
        }
        /// <summary>
        /// Same validation as the other moves, but it also does nothing when the view is read-only.
        /// It applies to the current legal entry.
        /// </summary>
        private void ChangeLegalGroup()
        {
            if (ReadOnly)
                return;
            if (!ShowIndexGrouping)
                return;
            if (CurrentLegal == null)
            {
                adr.Show("Select which name you want to move to another group", "Nothing Selected to Move");
                return;
            }
            string newGroupNumber = Main.InputBox("Change Group Number", "Enter new Group Number", "");
            if (newGroupNumber.IsEmpty())
                return;
            int ngn = 0;
            int.TryParse(newGroupNumber, out ngn);
            if (ngn <= 0)
            {
                adr.Show("Group Number cannot be less than 1", "Invalid Group Number");
                return;
            }
            if (ngn == SelectedGroup?.GroupNumber)
            {
                adr.Show("This is the current Group Number", "Invalid Group Number");
                return;
            }
            if (Groups.Count(x => !x.AllGroup) < 1)
            {
                if (ngn != 1)
                {
                    adr.Show("There are no groups ", "Invalid Group Number");
                    return;
                }
                CurrentLegal.GroupNumber = ngn;
                AddGroup(false);
                return;
            }
            if (ngn > Groups.Where(x => !x.AllGroup).Max(t => t.GroupNumber))
            {
                adr.Show("Group Number cannot be greater than " + Groups.Where(x => !x.AllGroup).Max(t => t.GroupNumber).ToString(), "Invalid Group Number");
                return;
            }
            CurrentLegal.GroupNumber = ngn;
            // Clearing CurrentLegal keeps a legal that has left the selected group from staying
            // current.
            if (ngn != SelectedGroup?.GroupNumber && SelectedGroup != null && !SelectedGroup.AllGroup)
            {
                CurrentLegal = null;
            }
        }

        /// <summary>
        /// Like the other command properties, a new DelegateCommand wrapping DeleteGroup is built
        /// on each read.
        /// </summary>
        public ICommand DeleteGroupCommand
        {
            get { return new DelegateCommand(DeleteGroup); }
        }

    }
}
