/*
 * Turns a list of CustomStamp objects into bindable buttons that share one callback and one parent
 * StampButtons, which tracks the currently selected stamp.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Models.Document;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Landmark.Wpf.Client.Models.Image
{
    public class StampButton
    {
        public string Description { get; set; }
        public string Code { get; set; }
        public Endorsement Endorsement { get; set; }
        public bool CustomWidth { get; set; }
        public CustomStamp Stamp { get; set; }
        public StampButtons Parent { get; set; }

        public ICommand Command
        {
            get
            {
                // A new command is built on each read; it runs the callback before updating
                // SelectedStamp, so the callback still sees the previous selection.
                return new DelegateCommand(() =>
                {
                    ExcuteCommand(Stamp);
                    Parent.SelectedStamp = Stamp;
                });
            }
        }

        public Action<CustomStamp> ExcuteCommand { get; set; }
    }

    public class StampButtons : List<StampButton>
    {
        public CustomStamp SelectedStamp { get; set; }
        public string Code { get; set; }

        public StampButtons(IEnumerable<CustomStamp> stamps, Action<CustomStamp> command, string code = null)
        {
            AddRange(stamps.Select(stamp => new StampButton
            {
                Parent = this,
                Endorsement = stamp.Endorsement,
                CustomWidth = stamp.CustomWidth,
                Code = stamp.Code,
                Description = stamp.Description,
                Stamp = stamp,
                ExcuteCommand = command
            }));
            // The first stamp is selected by default, and an empty stamps sequence makes First
            // throw InvalidOperationException.
            SelectedStamp = this.First().Stamp;
            Code = code;
        }
    }
}
