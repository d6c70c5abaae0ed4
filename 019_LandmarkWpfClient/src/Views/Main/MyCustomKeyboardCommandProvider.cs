/*
 * Grid keyboard provider that keeps the grid's default commands for every key except Enter, for
 * which it returns an empty list; the lookup dialogs install it so Enter goes to their own key
 * handlers, which accept and close.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.Views.Main
{
    public class MyCustomKeyboardCommandProvider : DefaultKeyboardCommandProvider
    {
        private GridViewDataControl parentGrid;

        public MyCustomKeyboardCommandProvider(GridViewDataControl grid)
            : base(grid)
        {
            this.parentGrid = grid;
        }

        public override IEnumerable<ICommand> ProvideCommandsForKey(Key key)
        {
            var commands = base.ProvideCommandsForKey(key).ToList();

            if (key == Key.Return)
            {
                commands.Clear();
            }
            return commands;
        }
    }
}
