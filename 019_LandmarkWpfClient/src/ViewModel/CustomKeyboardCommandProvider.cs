/*
 * Grid keyboard provider that passes through the default commands for each key but returns none
 * for F while left Ctrl is down, so Ctrl+F does nothing in the grid.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Telerik.Windows.Controls.GridView;

namespace Landmark.Wpf.Client.ViewModel
{
    public class CustomKeyboardCommandProvider : DefaultKeyboardCommandProvider
    {
        private GridViewDataControl parentGrid;

        private DefaultKeyboardCommandProvider defaultKeyboardProvider;
        private CustomKeyboardCommandProvider customKeyboardProvider;

        public CustomKeyboardCommandProvider(GridViewDataControl grid)
            : base(grid)
        {
            this.parentGrid = grid;
        }

        public override IEnumerable<ICommand> ProvideCommandsForKey(Key key)
        {
            // Copied into a list so the result can be emptied below.
            var commands = base.ProvideCommandsForKey(key).ToList();

            // Only the left Ctrl key is checked; right Ctrl with F keeps the default commands.
            if (key == Key.F && Keyboard.IsKeyDown(Key.LeftCtrl))
            {
                commands.Clear();
            }

            return commands;
        }
    }
}
