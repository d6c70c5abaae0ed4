/*
 * Administration grid for GL numbers. The view model supplies delegates that create an empty
 * GLNumber and build the columns, and GLNumberAdminRow exposes the entity's fields read-only. Two
 * columns turn Ids into text: DebitGLId looks up another row in the same grid, and AgentId looks
 * up an agent by Id. Duplicate saves the selected row, then adds, selects and saves a renamed
 * copy.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using System.Linq;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelGLNumbers : ViewModelAdministrationBase<GLNumber, GLNumberAdminRow>
    {
        public ViewModelGLNumbers(string header) : base(header)
        {
            CreateItem = () => new GLNumber();
            base.CreateColumns = row => CreateColumns(row);
        }

        public AdminColumns<GLNumber> CreateColumns(GLNumberAdminRow row)
        {
            // Each column name matches a GLNumberAdminRow property, and GLNumber1 is labelled
            // "GLNumber". The debit combo takes its choices from row.Parent, the grid's own rows,
            // so a GL number's debit account is another GL number in this list. Its displayed text
            // comes from the nested "Item.Description" path.
            return new AdminColumns<GLNumber>(row)
                .CreateNewColumn("Code", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Description", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("GLNumber1", AdminColumnTemplate.AdministrationTextTemplate, label: "GLNumber")
                .CreateNewColumn("AccountNumber", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("FundNumber", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("CostCenter", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Bars", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Location", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("RefNumber1", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("RefNumber2", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("RefNumber3", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("RefNumber4", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("ReportCategory", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("DebitGLId", AdminColumnTemplate.AdministrationComboBoxTemplate, row.Parent, "DebitGLNumber", "Item.Description")
                .CreateNewColumn("AgentId", AdminColumnTemplate.AdministrationComboBoxTemplate, AgentsList, "Agent", "AgentName");
        }

        public ICommand DuplicateCommand
        {
            get
            {
                // Each read of the property builds a new command object.
                return new SimpleDelegateCommand(Duplicate);
            }
        }

        void Duplicate()
        {
            // With no row selected, nothing is saved or copied.
            if (CurrentItem == null)
            {
                return;
            }
            SaveCurrentItem(CurrentItem);
            // The copy has no IDs, and three fields get the "Copy" suffix, so a GLNumber1 of
            // "1000" becomes "1000Copy".
            GLNumber copy = CurrentItem.Item.CopyWithoutIDs();
            copy.Code += "Copy";
            copy.Description += "Copy";
            copy.GLNumber1 += "Copy";
            var copyRow = CreateNewRow(copy);
            AdministrationRows.Add(copyRow);
            // The copy becomes the current row and is saved like any edited row.
            CurrentItem = copyRow;
            SaveCurrentItem(CurrentItem);
        }

    }

    public class GLNumberAdminRow : AdminGridRow<GLNumber>
    {
        public string Code => Item.Code;
        public string Description => Item.Description;
        [System.ComponentModel.DataAnnotations.Display(Name = "GLNumber")]
        public string GLNumber1 => Item.GLNumber1;
        public string AccountNumber => Item.AccountNumber;
        public string FundNumber => Item.FundNumber;
        public string CostCenter => Item.CostCenter;
        public string Bars => Item.Bars;
        public string Location => Item.Location;
        public string RefNumber1 => Item.RefNumber1;
        public string RefNumber2 => Item.RefNumber2;
        public string RefNumber3 => Item.RefNumber3;
        public string RefNumber4 => Item.RefNumber4;
        public string ReportCategory => Item.ReportCategory;
        public string DebitGLId
        {
            get
            {
                // A null, zero or negative DebitGLId gives null. Otherwise the parent rows are
                // scanned by Id: DebitGLId 7 returns the Description of the row whose Id is 7, or
                // null if no row has that Id.
                if (Item.DebitGLId.GetValueOrDefault() > 0)
                {
                    AdminGridRow<GLNumber> FoundItem = Parent.FirstOrDefault(x => x.Id == Item.DebitGLId.Value);
                    return FoundItem == null ? null : FoundItem.Item.Description;
                }
                return null;
            }
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "Agent")]
        public string AgentId
        {
            get
            {
                // A missing AgentId becomes key 0, so the column shows null unless Agents holds an
                // agent with Id 0. An unknown Id also gives null.
                if (Item != null)
                {
                    if (Agents.ContainsKey(Item.AgentId.GetValueOrDefault()))
                    {
                        return Agents[Item.AgentId.GetValueOrDefault()].AgentName;
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
        }
    }
}
