/*
 * Administration screen for agents, built on ViewModelAdministrationBase. The constructor supplies
 * Agent.CreateNew as the item factory and hands the base a delegate that builds the grid's
 * columns. Two combo columns take their items from lazily built lists, cached in fields on first
 * use. Locations come from application settings and departments from the lookup retriever, and
 * each list begins with a blank entry. A duplicate command copies the selected agent into a new,
 * saved row.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Views.Administration;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelAgents: ViewModelAdministrationBase<Agent, AgentAdminRow>
    {
        /// <summary>
        /// Cache for AgentLocations. It is filled on first read and kept for the life of the view
        /// model.
        /// </summary>
        List<AgentLocation> _agentLocations;
        /// <summary>
        /// Cache for Departments, filled on first read.
        /// </summary>
        List<LookupList> _departments;

        public ViewModelAgents(string header)
            : base(header)
        {
            CreateItem = () => Agent.CreateNew();
            
            base.CreateColumns = row => CreateColumns(row);
        }

        /// <summary>
        /// Columns appear in the order they are chained here. The combo columns pass two property
        /// names of their item type. Location passes Description and Code, both of which
        /// AgentLocations fills. Department passes Description twice because the LookupList entries
        /// built below set only Description.
        /// </summary>
        public AdminColumns<Agent> CreateColumns(AgentAdminRow row)
        {
            return new AdminColumns<Agent>(row)
                .CreateNewColumn("Code", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("AgentName", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Address1", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Address2", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("City", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("State", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Zip", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Phone", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Fax", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Email", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("CanEscrowPayment", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("CanDeferPayment", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("MinAllowedEscrowBalance", AdminColumnTemplate.AdministrationMoneyTemplate)
                .CreateNewColumn("WaivbelmeTroingFees", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("DefaultSource", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("BelmeTroPaymentType", AdminColumnTemplate.AdministrationComboBoxTemplate, BelmeTroPaymentTypes.VariableTypes, null, "Description", "Id")
                .CreateNewColumn("AllowBelmeTroSubmission", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("PreventDeleteBelmeTroDoc", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("AllowChecks", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("WillCall", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("AttentionTo", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("IsGovernment", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("WebUser", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("Active", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("Location", AdminColumnTemplate.AdministrationComboBoxTemplate, AgentLocations, null, "Description", "Code")
                .CreateNewColumn("Department", AdminColumnTemplate.AdministrationComboBoxTemplate, Departments, null, "Description", "Description")
                .CreateNewColumn("AllowACH", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewChildButtonColumn("AgentContacts",
                     x => x,
                     (item, closeWindow) => new AgentContactsView(item, closeWindow)
                )
                 .CreateNewColumn("HideImagesFromWeb", AdminColumnTemplate.AdministrationCheckboxTemplate);
        }

        /// <summary>
        /// The rebuild check tests for null or empty. A built list always holds the blank first
        /// entry, though, so it is built only once, even if the settings later change.
        /// </summary>
        List<AgentLocation> AgentLocations
        {
            get
            {
                if (_agentLocations == null || _agentLocations.Count() == 0)
                {
                    _agentLocations = new List<AgentLocation>();
                    // The leading blank entry gives the combo an empty choice with Code "".
                    _agentLocations.Add(new AgentLocation { Code = "", Description = "" });

                    var locations = Main.Instance().GetSettingValue.Locations();
                    // With no locations in settings, the list holds only the blank entry.
                    if (locations != null && locations.Count() > 0)
                    {
                        foreach (var item in locations)
                        {
                            var agentlocation = new AgentLocation();
                            // Each setting splits on ";". "N;North" gives Code "N" and Description
                            // "North". "Main" has no separator, and "a;b;c" has three parts, so in
                            // both cases the whole string becomes both Code and Description.
                            var splitvalue = item.Split(new[] { ";" }, StringSplitOptions.None);
                            if (splitvalue != null && splitvalue.Count() == 2)
                            {
                                agentlocation.Code = splitvalue[0];
                                agentlocation.Description = splitvalue[1];
                            }
                            else
                            {
                                agentlocation.Code = item;
                                agentlocation.Description = item;
                            }

                            _agentLocations.Add(agentlocation);
                        }
                    }
                }
                return _agentLocations;
            }
        }

        /// <summary>
        /// Built the same way as AgentLocations: a blank entry, then one LookupList per active
        /// "Department" item. Because of the blank entry it is never rebuilt after the first read.
        /// </summary>
        List<LookupList> Departments
        {
            get
            {
                if (_departments == null || _departments.Count == 0)
                {
                    _departments = new List<LookupList>();
                    _departments.Add(new LookupList { Description = ""});
                    _departments.AddRange(Main.LookupRetriever.GetActiveComboItems("Department").Select(x => new LookupList { Description = x}));
                }
                return _departments;
            }
        }
        
        /// <summary>
        /// A new command object wraps Duplicate on every read.
        /// </summary>
        public System.Windows.Input.ICommand DuplicateCommand { get { return new ViewModel.SimpleDelegateCommand(Duplicate); } }

        /// <summary>
        /// Works like the abbreviation duplicate, but appends "Copy" to AgentName. It also sets
        /// EscrowBalance to zero, so the new agent does not start with the source's balance.
        /// </summary>
        void Duplicate()
        {
            if (CurrentItem == null) return;
            SaveCurrentItem(base.CurrentItem);
            var newitem = CurrentItem.Item.CopyWithoutIDs();
            newitem.AgentName += "Copy";
            newitem.EscrowBalance = 0.00M;
            var row = CreateNewRow(newitem);
            AdministrationRows.Add(row);
            CurrentItem = row;
            SaveCurrentItem(base.CurrentItem);
        }
    }
}
