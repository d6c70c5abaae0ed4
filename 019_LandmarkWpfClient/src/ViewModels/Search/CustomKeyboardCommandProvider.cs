/*
 * Changes the Enter key in a Telerik grid. While the current cell is being edited, Enter moves to
 * the next cell on the right instead of running the grid's default Enter commands. In every other
 * case, the default commands are returned unchanged.
 */
using System.Collections.Generic;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls;
using System.Windows.Input;
using System.Linq;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    public class CustomKeyboardCommandProvider : DefaultKeyboardCommandProvider
    {
        GridViewDataControl parentGrid;

        public CustomKeyboardCommandProvider(GridViewDataControl grid)
            : base(grid)
        {
            parentGrid = grid;
        }

        public override IEnumerable<ICommand> ProvideCommandsForKey(Key key)
        {
            // The base commands are copied into a list so they can be cleared and replaced without
            // touching the base sequence.
            var commandsCopy = base.ProvideCommandsForKey(key).ToList();
            if (key == Key.Return)
            {
                // If no cell is current, or the cell is not being edited, the default Enter
                // commands are kept.
                if (parentGrid.CurrentCell != null && parentGrid.CurrentCell.IsInEditMode)
                {
                    commandsCopy.Clear();
                    commandsCopy.Add(RadGridViewCommands.MoveRight);
                }
            }

            return commandsCopy;
        }
    }
}
