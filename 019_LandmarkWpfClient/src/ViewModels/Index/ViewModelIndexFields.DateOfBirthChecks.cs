/*
 * Implements the date-of-birth checks and some document-refresh commands for the index-fields view
 * model. A passport date-of-birth edit puts the applicant in an age band (under 16, under 18, 18
 * or over, 65 or over) and shows at most one alert. It then resets and disables adult or minor
 * passport options that do not fit that age, and recalculates fees. Bride and groom date edits
 * show fade messages based on configured marriage ages. When the document type changes, fields
 * that the new type does not carry are reset by reflection, and separate re-entrancy flags guard
 * the Doc change notifications.
 */
using Landmark.Wpf.Client.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Telerik.Windows.Data;
using System.Windows.Input;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.ServiceAgents;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Chat;
using System.Linq.Expressions;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    public partial class ViewModelIndexFields : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// These flags, together with the under-16 flag, record which age-band alert was last
        /// shown. PassportDOBUpdated sets the flag for the band the date lands in and clears the
        /// others, so an alert appears only when the band changes, not on every edit within the
        /// same band.
        /// </summary>
        private bool _hasPassportDOBUnder18BeenAcknowledged { get; set; }
        private bool _hasPassportDOBOver65BeenAcknowledged { get; set; }
        private bool _hasPassportDOBOver18BeenAcknowledged { get; set; }

        /// <summary>
        /// Each read builds a new command with no can-execute check. PassportDOBUpdated itself
        /// skips the alerts when there is no order or the order is posted or suspended.
        /// </summary>
        public ICommand PassportDOBUpdatedCommand
        {
            get { return new SimpleDelegateCommand(PassportDOBUpdated); }
        }

        /// <summary>
        /// Checks the minor bands first and the adult bands only if no minor alert is pending. It
        /// shows at most one message box, then updates the passport options and recalculates fees.
        /// </summary>
        private void PassportDOBUpdated()
        {
            if (OrderVM != null && !OrderVM.IsPostedOrSuspended)
            {
                // If the global service returns no date, GetValueOrDefault gives
                // DateTime.MinValue. Every stored date of birth then counts as under 16 in the
                // checks below.
                DateTime currentDate = Main.Instance().GlobalService.GetCurrentDateTime().GetValueOrDefault().Date;
                string alertTitle = null;
                string alertMessage = null;

                string passportSeniorAlert = Main.Instance().GetSettingValue.PassportSeniorAlert;
                bool passportAlertUnder18 = Main.Instance().GetSettingValue.PassportAlertUnder18;
                bool passportAlertOver18 = Main.Instance().GetSettingValue.PassportAlertOver18;
                bool passportAlertOver65 = Main.Instance().GetSettingValue.PassportAlertOver65;

                bool alert = false;

                // The under-16 branch runs whatever the PassportAlertUnder18 setting is. Only the
                // plain under-18 alert depends on that setting.
                if (PassportApplicantUnder18(currentDate))
                {
                    if (PassportApplicantUnder16(currentDate))
                    {
                        alertTitle = "Recipient under 16";
                        alertMessage = "The passport recipient is under 16. Both parents must be present at the time of application.";
                        // The message is always prepared but shown only if this band was not the
                        // last one alerted. For example, editing to ages 10 then 12 shows one
                        // alert, while 10, 17, then 10 shows three.
                        if (!_hasPassportDOBUnder16BeenAcknowledged) alert = true;
                        _hasPassportDOBUnder16BeenAcknowledged = true;

                        //make sure other flags are not raised
                        _hasPassportDOBUnder18BeenAcknowledged = false;
                        _hasPassportDOBOver18BeenAcknowledged = false;
                        _hasPassportDOBOver65BeenAcknowledged = false;
                    }
                    else if (passportAlertUnder18)
                    {
                        alertTitle = "Recipient under 18";
                        alertMessage = "The passport recipient is under 18.";
                        if (!_hasPassportDOBUnder18BeenAcknowledged) alert = true;
                        _hasPassportDOBUnder16BeenAcknowledged = false;
                        _hasPassportDOBUnder18BeenAcknowledged = true;

                        //make sure other flags are not raised
                        _hasPassportDOBOver18BeenAcknowledged = false;
                        _hasPassportDOBOver65BeenAcknowledged = false;
                    }
                }

                // When a minor alert was already acknowledged, alert stays false and this block
                // still runs. PassportApplicantOver18 is false for a minor, so nothing changes in
                // that case.
                if (!alert && (passportAlertOver18 || passportAlertOver65))
                {
                    //if not 16 or under 18
                    if (PassportApplicantOver18(currentDate))
                    {
                        // The 65-or-over alert wins only when its setting is on. With
                        // PassportAlertOver65 off and PassportAlertOver18 on, a 70-year-old gets
                        // the over-18 alert instead.
                        if (PassportApplicantOver65(currentDate) && passportAlertOver65)
                        {
                            alertTitle = "Recipient over 65";
                            // A configured PassportSeniorAlert text replaces the default wording
                            // unless it is null, empty or whitespace.
                            alertMessage = !string.IsNullOrWhiteSpace(passportSeniorAlert) ? passportSeniorAlert : "The passport recipient is over 65.";


                            if (!_hasPassportDOBOver65BeenAcknowledged) alert = true;
                            _hasPassportDOBUnder16BeenAcknowledged = false;
                            _hasPassportDOBUnder18BeenAcknowledged = false;
                            _hasPassportDOBOver18BeenAcknowledged = false;
                            _hasPassportDOBOver65BeenAcknowledged = true;
                        }
                        else if (passportAlertOver18)
                        {
                            alertTitle = "Recipient over 18";
                            alertMessage = "The passport recipient is over 18.";
                            if (!_hasPassportDOBOver18BeenAcknowledged) alert = true;
                            _hasPassportDOBUnder16BeenAcknowledged = false;
                            _hasPassportDOBUnder18BeenAcknowledged = false;
                            _hasPassportDOBOver18BeenAcknowledged = true;
                            _hasPassportDOBOver65BeenAcknowledged = false;
                        }
                    }
                }
                // The box is shown after all branches, so one call never shows more than one
                // alert.
                if (alert) new MessageBoxService().Show(alertMessage, alertTitle);
                // This runs even when no alert was shown, so the option checkboxes follow every
                // date change on an open order.
                PassportCheckToDisableOptions(currentDate);
            }
            // Fees are recalculated on every call, including when there is no order or it is
            // posted or suspended.
            RecalcFees();
        }

        /// <summary>
        /// Keeps the passport product selections consistent with the age: it unticks options for
        /// the wrong age group, then asks the UI to re-read the four enabled states.
        /// </summary>
        private void PassportCheckToDisableOptions(DateTime currentDate)
        {
            // clear the things that shouldn't be checked
            if (PassportDisallowOptionsBasedOnDob) // if either of the dob settings are on
            {
                // An applicant of 18 or over (from the 18th birthday itself) loses any minor
                // selection. An applicant under 18 loses any adult selection. With no date of
                // birth, neither branch matches and nothing is cleared.
                if (PassportApplicantOver18(currentDate) && (Doc.PassportMinorBook || Doc.PassportMinorCard))
                {
                    Doc.PassportMinorBook = false;
                    Doc.PassportMinorCard = false;

                    // Doc is told by name about each reset so its bindings show the unticked
                    // values.
                    Doc.RaisePropertyChange("PassportMinorBook");
                    Doc.RaisePropertyChange("PassportMinorCard");
                }
                else if (PassportApplicantUnder18(currentDate) && (Doc.PassportAdultBook || Doc.PassportAdultCard))
                {
                    Doc.PassportAdultBook = false;
                    Doc.PassportAdultCard = false;

                    Doc.RaisePropertyChange("PassportAdultBook");
                    Doc.RaisePropertyChange("PassportAdultCard");
                }
                // These are raised whenever the setting is on, even if nothing was cleared, so the
                // enabled states are recomputed after each date change.
                RaisePropertyChanged(() => PassportAdultBookEnabled);
                RaisePropertyChanged(() => PassportAdultCardEnabled);
                RaisePropertyChanged(() => PassportMinorBookEnabled);
                RaisePropertyChanged(() => PassportMinorCardEnabled);
            }
        }

        /// <summary>
        /// Finds the field configuration for the current document type by case-insensitive name
        /// under the current culture.
        /// </summary>
        private bool IsFieldEnabled(string fieldName)
        {
            var field = AllDocFields.FirstOrDefault(x => x.DocumentTypeId == Doc.DocumentTypeID && string.Equals(x.FieldName, fieldName, StringComparison.CurrentCultureIgnoreCase));

            // A field is enabled when the view model is enabled and one of these holds: it has no
            // configuration, verifying mode is off, or it is not VerifyReadOnly (a null value
            // counts as false). For example, a VerifyReadOnly field is enabled while entering but
            // disabled while verifying.
            return this.IsEnabled && (field == null || !VerifyingMode || !field.VerifyReadOnly.GetValueOrDefault());
        }

        /// <summary>
        /// Only the under-18 and over-18 settings turn on DOB-based option blocking;
        /// PassportAlertOver65 alone does not.
        /// </summary>
        private bool PassportDisallowOptionsBasedOnDob
        {
            get
            {
                return Main.Instance().GetSettingValue.PassportAlertUnder18 || Main.Instance().GetSettingValue.PassportAlertOver18;
            }
        }

        /// <summary>
        /// After setting check against DOB for empty/view only. This will block the user from having the option to choose it.
        /// </summary>
        public bool PassportAdultBookEnabled
        {
            // This stays true when blocking is off or no date of birth is set. Otherwise it needs
            // an applicant of 18 or over and a field that IsFieldEnabled allows. The current date
            // is read again on every property read.
            get
            {
                var enabled = true;
                if (PassportDisallowOptionsBasedOnDob && Doc.PassportDOB.HasValue)
                {
                    enabled = PassportApplicantOver18(Main.Instance().GlobalService.GetCurrentDateTime().GetValueOrDefault().Date) &&
                                IsFieldEnabled("PassportAdultBook");
                }
                return enabled;
            }
        }

        /// <summary>
        /// After setting check against DOB for empty/view only. This will block the user from having the option to choose it.
        /// </summary>
        public bool PassportAdultCardEnabled
        {
            // Same rule as PassportAdultBookEnabled, checked against the PassportAdultCard field
            // configuration.
            get
            {
                var enabled = true;
                if (PassportDisallowOptionsBasedOnDob && Doc.PassportDOB.HasValue)
                {
                    enabled = PassportApplicantOver18(Main.Instance().GlobalService.GetCurrentDateTime().GetValueOrDefault().Date) &&
                                IsFieldEnabled("PassportAdultCard");
                }
                return enabled;
            }
        }

        /// <summary>
        /// After setting check against DOB for empty/view only. This will block the user from having the option to choose it.
        /// </summary>
        public bool PassportMinorBookEnabled
        {
            // The mirror of the adult rule: with blocking on and a date set, the option is
            // available only under 18 and when IsFieldEnabled allows the field.
            get
            {
                var enabled = true;
                if (PassportDisallowOptionsBasedOnDob && Doc.PassportDOB.HasValue)
                {
                    enabled = PassportApplicantUnder18(Main.Instance().GlobalService.GetCurrentDateTime().GetValueOrDefault().Date) &&
                                IsFieldEnabled("PassportMinorBook");
                }
                return enabled;
            }
        }

        /// <summary>
        /// After setting check against DOB for empty/view only. This will block the user from having the option to choose it.
        /// </summary>
        public bool PassportMinorCardEnabled
        {
            // Same rule as PassportMinorBookEnabled, checked against the PassportMinorCard field
            // configuration.
            get
            {
                var enabled = true;
                if (PassportDisallowOptionsBasedOnDob && Doc.PassportDOB.HasValue)
                {
                    enabled = PassportApplicantUnder18(Main.Instance().GlobalService.GetCurrentDateTime().GetValueOrDefault().Date) &&
                                IsFieldEnabled("PassportMinorCard");
                }
                return enabled;
            }
        }

        /// <summary>
        /// Strictly greater, so on the 16th birthday the applicant is no longer under 16. A missing
        /// date of birth gives false.
        /// </summary>
        private bool PassportApplicantUnder16(DateTime currentDate)
        {
            return Doc.PassportDOB.HasValue && Doc.PassportDOB.Value.AddYears(16) > currentDate;
        }

        /// <summary>
        /// With a date of birth set, this is the exact opposite of PassportApplicantOver18. With
        /// none set, both give false.
        /// </summary>
        private bool PassportApplicantUnder18(DateTime currentDate)
        {
            return Doc.PassportDOB.HasValue && Doc.PassportDOB.Value.AddYears(18) > currentDate;
        }

        /// <summary>
        /// DateTime.AddYears clamps a 29 February birth to 28 February in a non-leap year, so such
        /// an applicant turns 18 on 28 February here.
        /// </summary>
        private bool PassportApplicantOver18(DateTime currentDate)
        {
            //if one date (18y) reaches today date, that becomes 18 (can be before or equal)
            return Doc.PassportDOB.HasValue && Doc.PassportDOB.Value.AddYears(18) <= currentDate;
        }

        /// <summary>
        /// Inclusive like the over-18 check: an applicant counts as over 65 on the 65th birthday.
        /// </summary>
        private bool PassportApplicantOver65(DateTime currentDate)
        {
            return Doc.PassportDOB.HasValue && Doc.PassportDOB.Value.AddYears(65) <= currentDate;
        }

        /// <summary>
        /// These flags gate the bride and groom messages. The updates below only ever set them back
        /// to false once a party reaches the minimum marriage age, or when the date or document is
        /// missing.
        /// </summary>
        private bool hasBrideDOBBeenAcknowledged { get; set; }
        private bool hasGroomDOBBeenAcknowledged { get; set; }
        /// <summary>
        /// This is the can-execute check for the marriage commands. It is false without an order or
        /// for a posted or suspended order, and true only for the order type with Id 4.
        /// </summary>
        private bool IsMarriageTS()
        {
            return OrderVM != null && !OrderVM.IsPostedOrSuspended && OrderVM.SelectedOrderType.Id == 4;
        }

        /// <summary>
        /// DelegateCommand pairs the action with IsMarriageTS, so the command is disabled outside
        /// that order type.
        /// </summary>
        public ICommand BrideDOBUpdatedCommand
        {
            get { return new DelegateCommand(BrideDOBUpdated, IsMarriageTS); }
        }

        /// <summary>
        /// Tries the checks in a fixed order and shows at most one fade message: under the legal
        /// marriage age, then an age gap judged by IndexField, then under the no-guardian age.
        /// Otherwise it clears the acknowledgement.
        /// </summary>
        private void BrideDOBUpdated()
        {
            #region Get Marriage Settings
            // Settings are read on every call, so changed configuration takes effect on the next
            // edit.
            int MinimumAgeStateAllowsMarriage = Main.Instance().GetSettingValue.GetMinimumAgeStateAllowsMarriage();
            int MinimumAgeNotToRequireGuardian = Main.Instance().GetSettingValue.GetMinimumAgeNotToRequireGuardian();
            int MaximumYearAgeDifference = Main.Instance().GetSettingValue.MaximumYearAgeDifference;
            #endregion

            // Ages here are measured against DateTime.Now, not the global service date used for
            // passports. For example, with a marriage age of 16 and a guardian age of 18, a
            // 17-year-old passes this check and gets the guardian message below.
            if (Doc != null && Doc.DateField2 != null && Doc.DateField2.Value.AddYears(MinimumAgeStateAllowsMarriage) > System.DateTime.Now && !hasBrideDOBBeenAcknowledged)
            {
                FadeMessage.ShowFadeMessage("Party is under " + MinimumAgeStateAllowsMarriage.ToString() + ". Please follow the appropriate guidelines to verify validity of this Marriage transaction.", 6000);
            }
            else if (Doc != null && IndexField.DatesGreaterThanYearSpanAndLessThanMinAge(Doc.BrideDOB, Doc.GroomDOB, MaximumYearAgeDifference, MinimumAgeNotToRequireGuardian) && !hasBrideDOBBeenAcknowledged)
            {
                // IndexField.AgeDifference receives the same four arguments as the test above, and
                // its result is placed in the message.
                FadeMessage.ShowFadeMessage("Age Difference between parties is " + IndexField.AgeDifference(Doc.BrideDOB, Doc.GroomDOB, MaximumYearAgeDifference, MinimumAgeNotToRequireGuardian).ToString() + ". Please follow the appropriate guidelines to verify validity of this Marriage transaction.", 6000);
            }
            else if (Doc != null && Doc.DateField2 != null && Doc.DateField2.Value.AddYears(MinimumAgeNotToRequireGuardian) > System.DateTime.Now && !hasBrideDOBBeenAcknowledged)
            {
                // This is reached only when the party is old enough to marry and no age-gap
                // message applied, so it covers the band between the two configured ages.
                FadeMessage.ShowFadeMessage("Party is under " + MinimumAgeNotToRequireGuardian.ToString() + ". Guardian consent is required.", 6000);
            }
            else if (Doc == null || Doc.DateField2 == null || (Doc.DateField2.Value.AddYears(MinimumAgeStateAllowsMarriage) <= System.DateTime.Now))
            {
                // With no document or no date, or once the party reaches the marriage age, the
                // acknowledgement is cleared so later edits can show messages again.
                hasBrideDOBBeenAcknowledged = false;
            }

        }

        public ICommand GroomDOBUpdatedCommand
        {
            get { return new DelegateCommand(GroomDOBUpdated, IsMarriageTS); }
        }

        /// <summary>
        /// Runs the same sequence as BrideDOBUpdated, checking DateField1 and
        /// hasGroomDOBBeenAcknowledged for the age bands.
        /// </summary>
        private void GroomDOBUpdated()
        {
            #region Get Marriage Settings
            int MinimumAgeStateAllowsMarriage = Main.Instance().GetSettingValue.GetMinimumAgeStateAllowsMarriage();
            int MinimumAgeNotToRequireGuardian = Main.Instance().GetSettingValue.GetMinimumAgeNotToRequireGuardian();
            int MaximumYearAgeDifference = Main.Instance().GetSettingValue.MaximumYearAgeDifference;
            #endregion

            if (Doc != null && Doc.DateField1 != null && Doc.DateField1.Value.AddYears(MinimumAgeStateAllowsMarriage) > System.DateTime.Now && !hasGroomDOBBeenAcknowledged)
            {
                FadeMessage.ShowFadeMessage("Party is under " + MinimumAgeStateAllowsMarriage.ToString() + ". Please follow the appropriate guidelines to verify validity of this Marriage transaction.", 6000);
            }
            else if (Doc != null && IndexField.DatesGreaterThanYearSpanAndLessThanMinAge(Doc.BrideDOB, Doc.GroomDOB, MaximumYearAgeDifference, MinimumAgeNotToRequireGuardian) && !hasBrideDOBBeenAcknowledged)
            {
                FadeMessage.ShowFadeMessage("Age Difference between parties is " + IndexField.AgeDifference(Doc.BrideDOB, Doc.GroomDOB, MaximumYearAgeDifference, MinimumAgeNotToRequireGuardian).ToString() + ". Please follow the appropriate guidelines to verify validity of this Marriage transaction.", 6000);
            }
            else if (Doc != null && Doc.DateField1 != null && Doc.DateField1.Value.AddYears(MinimumAgeNotToRequireGuardian) > System.DateTime.Now && !hasGroomDOBBeenAcknowledged)
            {
                FadeMessage.ShowFadeMessage("Party is under " + MinimumAgeNotToRequireGuardian.ToString() + ". Guardian consent is required.", 6000);
            }
            else if (Doc == null || Doc.DateField1 == null || (Doc.DateField1.Value.AddYears(MinimumAgeStateAllowsMarriage) <= System.DateTime.Now))
            {
                hasGroomDOBBeenAcknowledged = false;
            }

        }

        public ICommand TriggerUpdateDocAndCheckExciseFeesCommand
        {
            get { return new SimpleDelegateCommand(TriggerUpdateDocAndCheckExciseFees); }
        }

        /// <summary>
        /// Raises the Doc change, the document-changed event and the excise-fee reset, in that
        /// order.
        /// </summary>
        private void TriggerUpdateDocAndCheckExciseFees()
        {
            // This guard stops handlers of the raised events from re-entering this method.
            if (_triggeringCheckExciseFees) return;

            _triggeringCheckExciseFees = true;
            try
            {
                // triggers a raise of doc only, down through RaisePropertyChanged()
                TriggerUpdateDoc();
                RaiseDocumentChangedEvent();
                ResetLegalExciseFees();
            }
            finally
            {
                // Clearing the flag in finally means an exception in a handler does not block
                // later triggers.
                _triggeringCheckExciseFees = false;
            }
        }

        public ICommand TriggerUpdateDocCommand
        {
            get { return new SimpleDelegateCommand(TriggerUpdateDoc);}
        }

        /// <summary>
        /// Does the same as TriggerUpdateDocAndCheckExciseFees without the re-entrancy flag and
        /// without resetting excise fees.
        /// </summary>
        public ICommand TriggerRaiseUpdateDocCommand
        {
            get { return new SimpleDelegateCommand(() =>
            {
                // triggers an update to doc
                TriggerUpdateDoc();
                RaiseDocumentChangedEvent();

            }
            ); }
        }



        /// <summary>
        /// Raises a change notification for Doc so that bindings and listeners re-read the whole
        /// document.
        /// </summary>
        public void TriggerUpdateDoc()
        {
            // Calls nested inside the notification return at once instead of recursing.
            if (_triggering) return;

            try
            {
                _triggering = true;
                // triggers a propertychanged
                RaisePropertyChanged(() => Doc);
            }
            finally
            {
                _triggering = false;
            }
        }

        public ICommand ShowTransferImageCommand
        {
            get { return new SimpleDelegateCommand(ShowTransferImage); }
        }
        /// <summary>
        /// Passes ProcessImageControlAction an action that sets the viewer image type;
        /// ShowNormalImage does the same with the normal type.
        /// </summary>
        private void ShowTransferImage()
        {
            ProcessImageControlAction(x =>
            {
                x.ImageType = ImageViewer.ViewerImageType.transferform;
            });    
        }

        public ICommand ShowNormalImageCommand
        {
            get { return new SimpleDelegateCommand(ShowNormalImage); }
        }
        private void ShowNormalImage()
        {
            ProcessImageControlAction(x =>
            {
                x.ImageType = ImageViewer.ViewerImageType.normal;
            });
        }

        /// <summary>
        /// Returns the field definitions of the previous document type whose names the new type
        /// lacks. It returns null when either type id is 0 or the type did not change.
        /// </summary>
        private List<DocumentTypeField> GetOldFieldsNotOnNewDocType()
        {
            var newDocumentTypeId = _doc.DocumentTypeID;
            var oldDocumentTypeId = _doc._previousDocumentTypeId;
            if (oldDocumentTypeId == 0 || newDocumentTypeId == 0 || oldDocumentTypeId==newDocumentTypeId )
            {
                return null;
            }
            var oldDocFields = GetDocumentTypeFieldView(oldDocumentTypeId);
            var newDocFields = GetDocumentTypeFieldView(newDocumentTypeId);
            var oldDtFieldsNotOnNewDt = new List<DocumentTypeField>();

            foreach (var oldDtf in oldDocFields)
            {
                // Names are compared after NullSafeTrimToLower on both sides, so case and
                // surrounding spaces do not matter here. Each old field is checked against every
                // new field.
                if (!newDocFields.Any(t => t.FieldName.NullSafeTrimToLower() == oldDtf.FieldName.NullSafeTrimToLower()))
                {
                    oldDtFieldsNotOnNewDt.Add(oldDtf);
                }
            }

            return oldDtFieldsNotOnNewDt;
        }

        /// <summary>
        /// Builds the set of Doc property names to reset after a document-type change, then resets
        /// each one by reflection to a zero, false or null value.
        /// </summary>
        private void ClearFieldsNotAttachedToDocType()
        {
            var dictionary = new Dictionary<string, string>();
            // This part is skipped only for the order type with Id 4. It still runs when OrderVM
            // is null, because null differs from 4.
            if (OrderVM?.SelectedOrderType.Id != 4)
            {
                // add the consideration ones to be cleared
                dictionary.Add("Consideration1", "Consideration1");
                dictionary.Add("Consideration2", "Consideration2");

                // if the new doc id has this value, remove it
                foreach (var df in DocumentTypeFieldView)
                {
                    // This match is exact and case-sensitive. A Consideration field stays set only
                    // if the new type lists it by that exact name.
                    if (dictionary.ContainsKey(df.FieldName))
                        dictionary.Remove(df.FieldName);
                }

                // this is an option
                if (Main.Instance().GetSettingValue.ClearBitFieldsWhenDocTypeChanges)
                {
                    // The bit fields are added after the new-type check, so this setting clears
                    // them even when the new type uses them. No key can clash at this point, so
                    // Add does not throw.
                    dictionary.Add("BitField1", "BitField1");
                    dictionary.Add("BitField2", "BitField2");
                    dictionary.Add("BitField3", "BitField3");
                    dictionary.Add("BitField4", "BitField4");
                    dictionary.Add("BitField5", "BitField5");
                    dictionary.Add("BitField6", "BitField6");
                    dictionary.Add("BitField7", "BitField7");
                    dictionary.Add("BitField8", "BitField8");
                    dictionary.Add("BitField9", "BitField9");
                    dictionary.Add("BitField10", "BitField10");
                }
            }
            // Fields of the previous type that the new type lacks are added too. Because every
            // entry has equal key and value, the Contains test skips names already in the set.
            var oldDocTypeFieldsNotOnNewDocType = GetOldFieldsNotOnNewDocType();
            if (oldDocTypeFieldsNotOnNewDocType != null)
            {
                foreach (var oldDtf in oldDocTypeFieldsNotOnNewDocType)
                {
                    if (!dictionary.Contains(new KeyValuePair<string, string>(oldDtf.FieldName, oldDtf.FieldName)))
                        dictionary.Add(oldDtf.FieldName, oldDtf.FieldName);
                }
            }

            foreach (var field in dictionary)
            {
                // Properties are looked up by exact name on Doc's runtime type; names with no
                // matching property are skipped.
                Type t = this.Doc.GetType();

                System.Reflection.PropertyInfo project = t.GetProperty(field.Value);
                if (project == null)
                    continue;

                // Any name containing Consideration is set to decimal zero, and any containing
                // BitField to false, before the type-based rules apply.
                if (field.Value.Contains("Consideration"))
                {
                    project.SetValue(this.Doc, 0.0m, null);
                    continue;
                }

                if (field.Value.Contains("BitField"))
                {
                    project.SetValue(this.Doc, false, null);
                    continue;
                }

                // All other properties are reset by their declared type. Dates become null,
                // numbers become zero in their own type, and bools become false. Strings become
                // null, and properties of any other type are left unchanged.
                var type = project.PropertyType;
                if (type == TypeExtensions.GetNullableDate() || type == typeof(DateTime))
                    project.SetValue(this.Doc, null, null);
                else if (type == TypeExtensions.GetNullableBool() || type == typeof(bool))
                    project.SetValue(this.Doc, false, null);
                else if (type == TypeExtensions.GetNullableInt() || type == typeof(int))
                    project.SetValue(this.Doc, 0, null);
                else if (type == TypeExtensions.GetNullableLong() || type == typeof(long))
                    project.SetValue(this.Doc, 0L, null);
                else if (type == TypeExtensions.GetNullableInt16() || type == typeof(short))
                    project.SetValue(this.Doc, (short)0, null);
                else if (type == TypeExtensions.GetNullableDecimal() || type == typeof(decimal))
                    project.SetValue(this.Doc, 0.0m, null);
                else if (type == typeof(System.String) || type == typeof(string))
                {
                    // Any exception from setting a string to null is swallowed, so one failing
                    // property does not stop the rest of the reset.
                    try
                    {
                        project.SetValue(this.Doc, null, null);
                    }
                    catch { }
                }
            }

        }
    }
}
