/*
 * One validation rule of the order wizard. IsValidFunc runs the check and returns a WizFocusItem
 * whose Valid, Description and Item drive IsValid, Description and FocusItem. WizardStep and
 * DisabledWizardSteps tell WizValidationSummary which step the rule belongs to and which steps it
 * blocks while it fails. Results are cached in MemoryCache.Default for one second under a key
 * unique to each instance.
 */
using Landmark.Wpf.Client.Views.Orders;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Runtime.Caching;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class WizValidationEntry : NotificationObject
    {
        private string _description;
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
                RaisePropertyChanged(() => Description);
            }
        }

        public List<int> DisabledWizardSteps { get; set; }

        public Action<object> Focus { get; set; }

        public Func<WizFocusItem> IsValidFunc { get; set; }

        private readonly OrderView1 _view;

        public WizValidationEntry(OrderView1 view)
        {
            _view = view;
            DisabledWizardSteps = new List<int>();
        }

        /// <summary>
        /// A per-instance key, so rules never read each other's cached results.
        /// </summary>
        readonly string unique = Guid.NewGuid().ToString();
        WizFocusItem _lastValue;

        public bool IsValid
        {
            get
            {
                return ValidBulk();
            }
        }

        public WizFocusItem Previous { get; set; }

        /// <summary>
        /// While the view is hidden, returns the last result without running the check, and false
        /// before any run. Otherwise a cached result younger than one second wins; failing that,
        /// the check runs now.
        /// </summary>
        private bool ValidBulk()
        {
            // If this piece of paper is not even visible, just return latest
            if (_view?.IsVisible == false)
                return _lastValue?.Valid ?? false;

            var obj = MemoryCache.Default.Get("WizValidation" + unique);
            WizFocusItem result = obj as WizFocusItem;
            if (result != null)
                return result.Valid;

            // This async method contains no await, so it runs to completion before returning and
            // _lastValue is already updated on the next line.
            ValidTask();
            return _lastValue?.Valid ?? false;
        }

        private async void ValidTask()
        {
            try
            {
                _lastValue = IsValidFunc.Invoke();
                // Blank text keeps the previous description. An exception, such as a null
                // IsValidFunc, is swallowed and leaves _lastValue and the cache unchanged.
                Description = !string.IsNullOrWhiteSpace(_lastValue.Description) ? _lastValue.Description : Description; //// if we dont have the null, it wont print some (blank) validations

                MemoryCache.Default.Set("WizValidation" + unique, _lastValue, DateTimeOffset.Now.AddSeconds(1));
            }
            catch
            { }
        }

        public string Name { get; set; }
            public int WizardStep { get; set; }

        public object Item
        {
            get
            {
                // Runs the check on every read without using the cache; FocusItem reads this
                // twice, so the check runs twice per call.
                var result = IsValidFunc.Invoke();
                return result.Item;
            }
        }

        public void FocusItem()
        {
            if (Focus != null && Item != null)
                Focus.Invoke(Item);
        }
    }

}
