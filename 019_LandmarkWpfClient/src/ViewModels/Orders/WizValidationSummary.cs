/*
 * Collects WizValidationEntry rules and answers per-step questions for the order wizard: the first
 * failing rule, whether there are errors, a joined error text, and whether a step may be entered.
 * Named properties map fixed step numbers to steps: 0 agent details, 1 documents, 2 image quality,
 * 3 balance, 4 done, 5 check request, 6 ledger entry. Every query reads IsValid on the rules it
 * touches, which either runs the rule's check or takes its one-second cached result, so answers
 * follow current data without an explicit refresh. The caller must keep CurrentWizardStep on the
 * step shown, because StepEnabled and several HasErrors flags read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class WizValidationSummary
    {
        public List<WizValidationEntry> ValidationRules;

        public WizValidationSummary()
        {
            ValidationRules = new List<WizValidationEntry>();
            CurrentWizardStep = 0;
        }

        public string AgentDetailsNextDescription
        {
            // Gives an empty string rather than null when step 0 has no failing rule; the other
            // Description properties follow the same pattern.
            get { return AgentDetailsNextEntry == null ? "" : AgentDetailsNextEntry.Description; }
        }

        public WizValidationEntry AgentDetailsNextEntry
        {
            get { return NextEntry(0); }
        }

        public bool AgentDetailsStepEnabled
        {
            get { return StepEnabled(0); }
        }

        public string BalanceNextDescription
        {
            get { return BalanceNextEntry == null ? "" : BalanceNextEntry.Description; }
        }

        public WizValidationEntry BalanceNextEntry
        {
            get { return NextEntry(3); }
        }

        public bool BalanceStepEnabled
        {
            get { return StepEnabled(3); }
        }

        public WizValidationEntry CurrentStepNextEntry
        {
            get { return NextEntry(CurrentWizardStep); }
        }

        public int CurrentWizardStep { get; set; }

        public string CurrentWizardStepNextDescription
        {
            get { return CurrentStepNextEntry == null ? "" : CurrentStepNextEntry.Description; }
        }

        public string DocumentsAllErrorsDescription
        {
            get { return ListAllErrorsInStep(1); }
        }

        public string DocumentsNextDescription
        {
            get { return DocumentsNextEntry == null ? "" : DocumentsNextEntry.Description; }
        }

        public WizValidationEntry DocumentsNextEntry
        {
            get { return NextEntry(1); }
        }

        public bool DocumentsStepEnabled
        {
            get { return StepEnabled(1); }
        }

        public string DoneNextDescription
        {
            get { return DoneNextEntry == null ? "" : DoneNextEntry.Description; }
        }

        public WizValidationEntry DoneNextEntry
        {
            get { return NextEntry(4); }
        }

        public bool DoneStepEnabled
        {
            get { return StepEnabled(4); }
        }

        public string CheckRequestDescription
        {
            get { return CheckRequestEntry == null ? "" : CheckRequestEntry.Description; }
        }

        public WizValidationEntry CheckRequestEntry
        {
            get { return NextEntry(5); }
        }

        public bool CheckRequestEnabled
        {
            get { return StepEnabled(5); }
        }

        public string LedgerEntryDescription
        {
            get { return LedgerEntry == null ? "" : LedgerEntry.Description; }
        }

        public WizValidationEntry LedgerEntry
        {
            get { return NextEntry(6); }
        }

        public bool LedgerEntryEnabled
        {
            get { return StepEnabled(6); }
        }


        public WizValidationEntry FirstError
        {
            // Searches all steps in the order the rules were added.
            get { return ValidationRules.FirstOrDefault(x => !x.IsValid); }
        }

        public bool HasErrors
        {
            get { return ValidationRules.Any(x => !x.IsValid); }
        }

        public bool HasErrorsAgentDetails
        {
            // True only while step 0 is the current step; HasErrorsDocuments and
            // HasErrorsCurrentWizardStep do not have this condition.
            get { return CurrentWizardStep == 0 && HasErrorsInStep(0); }
        }

        public bool HasErrorsBalance
        {
            get { return CurrentWizardStep == 3 && HasErrorsInStep(3); }
        }

        public bool HasErrorsCurrentWizardStep
        {
            get { return HasErrorsInStep(CurrentWizardStep); }
        }

        public bool HasErrorsDocuments
        {
            get { return HasErrorsInStep(1); }
        }

        public bool HasErrorsDone
        {
            get { return CurrentWizardStep == 4 && HasErrorsInStep(4); }
        }

        public bool HasErrorsImageQuality
        {
            get { return CurrentWizardStep == 2 && HasErrorsInStep(2); }
        }

        public string ImageQualityNextDescription
        {
            get { return ImageQualityNextEntry == null ? "" : ImageQualityNextEntry.Description; }
        }

        public WizValidationEntry ImageQualityNextEntry
        {
            get { return NextEntry(2); }
        }

        public bool ImageQualityStepEnabled
        {
            get { return StepEnabled(2); }
        }

        public void AddValidation(WizValidationEntry entry)
        {
            // Adding an entry already in the list does nothing, so re-registering a rule does not
            // make it count twice.
            if (!ValidationRules.Contains(entry))
                ValidationRules.Add(entry);
        }

        public void ClearValidations()
        {
            ValidationRules.Clear();
        }

        public WizValidationEntry FirstErrorInTab(int step)
        {
            return ValidationRules.FirstOrDefault(x => x.WizardStep == step && !x.IsValid);
        }

        public bool NextStepEnabled()
        {
            // Step 4 gets false; otherwise the following number is checked, so current step 2 asks
            // StepEnabled(3).
            if (CurrentWizardStep == 4)
                return false;
            else
                return StepEnabled(CurrentWizardStep + 1);
        }

        private bool HasErrorsInStep(int step)
        {
            var count = ValidationRules.Where(x => x.WizardStep == step && !x.IsValid).Count();
            return count > 0;
        }

        private string ListAllErrorsInStep(int step)
        {
            // Ends every failing description with a newline, so two failing rules A and B give
            // "A", newline, "B", newline; if none fail, the result is an empty string.
            string result = "";
            var resultTxt = ValidationRules.Where(x => x.WizardStep == step && !x.IsValid);
            foreach (var item in resultTxt)
                result += item.Description + Environment.NewLine;

            return result;
        }

        private WizValidationEntry NextEntry(int step)
        {
            return ValidationRules.Where(x => x.WizardStep == step && !x.IsValid).FirstOrDefault();
        }

        public bool StepEnabled(int step)
        {
            // Only failing rules of the current step can block. For example, with current step 1
            // and a failing rule listing steps 2 and 3, StepEnabled(3) is false and StepEnabled(4)
            // is true. Passing rules and rules of other steps never block.
            var currentStepChecks = ValidationRules.Where(x => x.WizardStep == CurrentWizardStep && !x.IsValid);
            foreach (var item in currentStepChecks)
            {
                foreach (int tabStep in item.DisabledWizardSteps)
                {
                    if (tabStep == step)
                        return false;
                }
            }

            return true;
        }
    }
}
