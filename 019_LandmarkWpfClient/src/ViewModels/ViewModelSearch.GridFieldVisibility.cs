/*
 * Sends a property-changed notification through the base class's RaisePropertyChanged for every
 * property that decides which columns and labels the search grid shows. The single private method
 * takes no arguments and reads and sets no state; it only names properties. The values a listener
 * then sees come from those properties' own getters, not from this method. The list covers a group
 * of mode and column flags, the direct and reverse name columns, two multi-text columns, 80
 * numbered text fields, 20 each of date, bit and numeric fields, and 20 numeric grid formats.
 */
using System.Windows;
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.ViewModels
{
    public partial class ViewModelSearch : ViewModelBase
    {
        /// <summary>
        /// The method is private and parameterless, so it works as a batch refresh that can run at
        /// any time. It has no guard or change check: calling it twice sends every notification
        /// twice, and it never compares old and new values. Each call passes a lambda rather than a
        /// string, so every property named here must exist on ViewModelSearch, and a rename or
        /// removal breaks the build instead of silently sending a stale name. A new column property
        /// added to the class is skipped by this refresh until a matching call is added here.
        /// </summary>
        private void UpdateGridFieldVisiblity()
        {
            // ChronicleMode/NotChronicleMode and IsChronicleTypeSearch/IsNotChronicleTypeSearch
            // are two pairs of separate properties. Both members of each pair are raised one after
            // the other, so a binding to either side is announced in the same pass. Dropping one
            // half would leave the bindings on that side un-notified by this method.
            RaisePropertyChanged(() => ChronicleMode);
            RaisePropertyChanged(() => NotChronicleMode);
            RaisePropertyChanged(() => IsChronicleTypeSearch);
            RaisePropertyChanged(() => IsNotChronicleTypeSearch);
            // DocLegalSearch is raised once, among the mode flags, before any of the per-field
            // pairs.
            RaisePropertyChanged(() => DocLegalSearch);
            // IntrumentNumberVisible and InstrumentNumberVisibility are distinct members, and each
            // gets its own call. Removing either line stops this method from announcing that
            // member, even though the other is still raised.
            RaisePropertyChanged(() => IntrumentNumberVisible);
            RaisePropertyChanged(() => InstrumentNumberVisibility);
            // The Show-prefixed properties, from ShowDocLinksInSearchSummary through
            // ShowLocationCol, are each raised exactly once here. None of them is paired with a
            // Label or Exists property, unlike the field groups below.
            RaisePropertyChanged(() => ShowDocLinksInSearchSummary);
            RaisePropertyChanged(() => ShowLegalCommentinSeparateColumn);
            // ShowConsiderationCols1 and ShowConsiderationCols2 are separate properties, so both
            // are named. Raising only the first would not announce the second.
            RaisePropertyChanged(() => ShowConsiderationCols1);
            RaisePropertyChanged(() => ShowConsiderationCols2);
            RaisePropertyChanged(() => ShowAcknowledgementDateCol);
            RaisePropertyChanged(() => ShowTown);
            RaisePropertyChanged(() => ShowLocationCol);          
            // From here on, the properties come in pairs: a Label and an Exists flag for the same
            // column. The order inside a pair is not uniform. The direct-name, reverse-name and
            // MultiText1 pairs raise Label first; MultiText2 and every numbered field raise Exists
            // first. All pairs are announced before the method returns.
            RaisePropertyChanged(() => DirectNamesLabel);
            RaisePropertyChanged(() => DirectNamesExists);

            // The reverse-name pair mirrors the direct-name pair above, with Label raised before
            // Exists.
            RaisePropertyChanged(() => ReverseNamesLabel);
            RaisePropertyChanged(() => ReverseNamesExists);

            // MultiText1 and MultiText2 are the only multi-text columns named. Each has one Label
            // and one Exists notification, making six calls in total for the name and multi-text
            // block.
            RaisePropertyChanged(() => MultiText1Label);
            RaisePropertyChanged(() => MultiText1Exists);

            RaisePropertyChanged(() => MultiText2Exists);
            RaisePropertyChanged(() => MultiText2Label);

            // TextField1 through TextField80 follow, with one Exists call and one Label call per
            // index, 160 calls in all. The numbering has no gaps. The field with index k is
            // therefore always handled by the adjacent pair TextFieldkExists and TextFieldkLabel;
            // for example, index 27 is the pair just after TextField26.
            RaisePropertyChanged(() => TextField1Exists);
            RaisePropertyChanged(() => TextField1Label);

            RaisePropertyChanged(() => TextField2Exists);
            RaisePropertyChanged(() => TextField2Label);

            RaisePropertyChanged(() => TextField3Exists);
            RaisePropertyChanged(() => TextField3Label);

            RaisePropertyChanged(() => TextField4Exists);
            RaisePropertyChanged(() => TextField4Label);

            RaisePropertyChanged(() => TextField5Exists);
            RaisePropertyChanged(() => TextField5Label);

            RaisePropertyChanged(() => TextField6Exists);
            RaisePropertyChanged(() => TextField6Label);

            RaisePropertyChanged(() => TextField7Exists);
            RaisePropertyChanged(() => TextField7Label);

            RaisePropertyChanged(() => TextField8Exists);
            RaisePropertyChanged(() => TextField8Label);

            RaisePropertyChanged(() => TextField9Exists);
            RaisePropertyChanged(() => TextField9Label);

            RaisePropertyChanged(() => TextField10Exists);
            RaisePropertyChanged(() => TextField10Label);

            RaisePropertyChanged(() => TextField11Exists);
            RaisePropertyChanged(() => TextField11Label);

            RaisePropertyChanged(() => TextField12Exists);
            RaisePropertyChanged(() => TextField12Label);

            RaisePropertyChanged(() => TextField13Exists);
            RaisePropertyChanged(() => TextField13Label);

            RaisePropertyChanged(() => TextField14Exists);
            RaisePropertyChanged(() => TextField14Label);

            RaisePropertyChanged(() => TextField15Exists);
            RaisePropertyChanged(() => TextField15Label);

            RaisePropertyChanged(() => TextField16Exists);
            RaisePropertyChanged(() => TextField16Label);

            RaisePropertyChanged(() => TextField17Exists);
            RaisePropertyChanged(() => TextField17Label);

            RaisePropertyChanged(() => TextField18Exists);
            RaisePropertyChanged(() => TextField18Label);

            RaisePropertyChanged(() => TextField19Exists);
            RaisePropertyChanged(() => TextField19Label);

            RaisePropertyChanged(() => TextField20Exists);
            RaisePropertyChanged(() => TextField20Label);

            RaisePropertyChanged(() => TextField21Exists);
            RaisePropertyChanged(() => TextField21Label);

            RaisePropertyChanged(() => TextField22Exists);
            RaisePropertyChanged(() => TextField22Label);

            RaisePropertyChanged(() => TextField23Exists);
            RaisePropertyChanged(() => TextField23Label);

            RaisePropertyChanged(() => TextField24Exists);
            RaisePropertyChanged(() => TextField24Label);

            RaisePropertyChanged(() => TextField25Exists);
            RaisePropertyChanged(() => TextField25Label);

            RaisePropertyChanged(() => TextField26Exists);
            RaisePropertyChanged(() => TextField26Label);
            
            RaisePropertyChanged(() => TextField27Exists);
            RaisePropertyChanged(() => TextField27Label);

            RaisePropertyChanged(() => TextField28Exists);
            RaisePropertyChanged(() => TextField28Label);

            RaisePropertyChanged(() => TextField29Exists);
            RaisePropertyChanged(() => TextField29Label);

            RaisePropertyChanged(() => TextField30Exists);
            RaisePropertyChanged(() => TextField30Label);

            RaisePropertyChanged(() => TextField31Exists);
            RaisePropertyChanged(() => TextField31Label);

            RaisePropertyChanged(() => TextField32Exists);
            RaisePropertyChanged(() => TextField32Label);

            RaisePropertyChanged(() => TextField33Exists);
            RaisePropertyChanged(() => TextField33Label);

            RaisePropertyChanged(() => TextField34Exists);
            RaisePropertyChanged(() => TextField34Label);

            RaisePropertyChanged(() => TextField35Exists);
            RaisePropertyChanged(() => TextField35Label);

            RaisePropertyChanged(() => TextField36Exists);
            RaisePropertyChanged(() => TextField36Label);

            RaisePropertyChanged(() => TextField37Exists);
            RaisePropertyChanged(() => TextField37Label);

            RaisePropertyChanged(() => TextField38Exists);
            RaisePropertyChanged(() => TextField38Label);

            RaisePropertyChanged(() => TextField39Exists);
            RaisePropertyChanged(() => TextField39Label);

            // TextField40 is the midpoint of the text range. The same two-call shape continues
            // unchanged up to index 80.
            RaisePropertyChanged(() => TextField40Exists);
            RaisePropertyChanged(() => TextField40Label);

            RaisePropertyChanged(() => TextField41Exists);
            RaisePropertyChanged(() => TextField41Label);

            RaisePropertyChanged(() => TextField42Exists);
            RaisePropertyChanged(() => TextField42Label);

            RaisePropertyChanged(() => TextField43Exists);
            RaisePropertyChanged(() => TextField43Label);

            RaisePropertyChanged(() => TextField44Exists);
            RaisePropertyChanged(() => TextField44Label);

            RaisePropertyChanged(() => TextField45Exists);
            RaisePropertyChanged(() => TextField45Label);

            RaisePropertyChanged(() => TextField46Exists);
            RaisePropertyChanged(() => TextField46Label);

            RaisePropertyChanged(() => TextField47Exists);
            RaisePropertyChanged(() => TextField47Label);

            RaisePropertyChanged(() => TextField48Exists);
            RaisePropertyChanged(() => TextField48Label);

            RaisePropertyChanged(() => TextField49Exists);
            RaisePropertyChanged(() => TextField49Label);

            RaisePropertyChanged(() => TextField50Exists);
            RaisePropertyChanged(() => TextField50Label);

            RaisePropertyChanged(() => TextField51Exists);
            RaisePropertyChanged(() => TextField51Label);

            RaisePropertyChanged(() => TextField52Exists);
            RaisePropertyChanged(() => TextField52Label);

            RaisePropertyChanged(() => TextField53Exists);
            RaisePropertyChanged(() => TextField53Label);

            RaisePropertyChanged(() => TextField54Exists);
            RaisePropertyChanged(() => TextField54Label);

            RaisePropertyChanged(() => TextField55Exists);
            RaisePropertyChanged(() => TextField55Label);

            RaisePropertyChanged(() => TextField56Exists);
            RaisePropertyChanged(() => TextField56Label);

            RaisePropertyChanged(() => TextField57Exists);
            RaisePropertyChanged(() => TextField57Label);

            RaisePropertyChanged(() => TextField58Exists);
            RaisePropertyChanged(() => TextField58Label);

            RaisePropertyChanged(() => TextField59Exists);
            RaisePropertyChanged(() => TextField59Label);

            RaisePropertyChanged(() => TextField60Exists);
            RaisePropertyChanged(() => TextField60Label);

            RaisePropertyChanged(() => TextField61Exists);
            RaisePropertyChanged(() => TextField61Label);

            RaisePropertyChanged(() => TextField62Exists);
            RaisePropertyChanged(() => TextField62Label);

            RaisePropertyChanged(() => TextField63Exists);
            RaisePropertyChanged(() => TextField63Label);

            RaisePropertyChanged(() => TextField64Exists);
            RaisePropertyChanged(() => TextField64Label);

            RaisePropertyChanged(() => TextField65Exists);
            RaisePropertyChanged(() => TextField65Label);

            RaisePropertyChanged(() => TextField66Exists);
            RaisePropertyChanged(() => TextField66Label);

            RaisePropertyChanged(() => TextField67Exists);
            RaisePropertyChanged(() => TextField67Label);

            RaisePropertyChanged(() => TextField68Exists);
            RaisePropertyChanged(() => TextField68Label);

            RaisePropertyChanged(() => TextField69Exists);
            RaisePropertyChanged(() => TextField69Label);

            RaisePropertyChanged(() => TextField70Exists);
            RaisePropertyChanged(() => TextField70Label);

            RaisePropertyChanged(() => TextField71Exists);
            RaisePropertyChanged(() => TextField71Label);

            RaisePropertyChanged(() => TextField72Exists);
            RaisePropertyChanged(() => TextField72Label);

            RaisePropertyChanged(() => TextField73Exists);
            RaisePropertyChanged(() => TextField73Label);

            RaisePropertyChanged(() => TextField74Exists);
            RaisePropertyChanged(() => TextField74Label);

            RaisePropertyChanged(() => TextField75Exists);
            RaisePropertyChanged(() => TextField75Label);

            RaisePropertyChanged(() => TextField76Exists);
            RaisePropertyChanged(() => TextField76Label);

            RaisePropertyChanged(() => TextField77Exists);
            RaisePropertyChanged(() => TextField77Label);

            RaisePropertyChanged(() => TextField78Exists);
            RaisePropertyChanged(() => TextField78Label);

            RaisePropertyChanged(() => TextField79Exists);
            RaisePropertyChanged(() => TextField79Label);

            // TextField80 is the highest text index raised. A property with a higher index, if one
            // existed, would get no notification from this method.
            RaisePropertyChanged(() => TextField80Exists);
            RaisePropertyChanged(() => TextField80Label);

            // DateField1 through DateField20 use the same Exists-then-Label pattern as the text
            // fields, adding 40 calls. Their numbering is independent of the text fields, so
            // DateField1 and TextField1 are unrelated indices.
            RaisePropertyChanged(() => DateField1Exists);
            RaisePropertyChanged(() => DateField1Label);

            RaisePropertyChanged(() => DateField2Exists);
            RaisePropertyChanged(() => DateField2Label);

            RaisePropertyChanged(() => DateField3Exists);
            RaisePropertyChanged(() => DateField3Label);

            RaisePropertyChanged(() => DateField4Exists);
            RaisePropertyChanged(() => DateField4Label);

            RaisePropertyChanged(() => DateField5Exists);
            RaisePropertyChanged(() => DateField5Label);

            RaisePropertyChanged(() => DateField6Exists);
            RaisePropertyChanged(() => DateField6Label);

            RaisePropertyChanged(() => DateField7Exists);
            RaisePropertyChanged(() => DateField7Label);

            RaisePropertyChanged(() => DateField8Exists);
            RaisePropertyChanged(() => DateField8Label);

            RaisePropertyChanged(() => DateField9Exists);
            RaisePropertyChanged(() => DateField9Label);

            RaisePropertyChanged(() => DateField10Exists);
            RaisePropertyChanged(() => DateField10Label);

            RaisePropertyChanged(() => DateField11Exists);
            RaisePropertyChanged(() => DateField11Label);

            RaisePropertyChanged(() => DateField12Exists);
            RaisePropertyChanged(() => DateField12Label);

            RaisePropertyChanged(() => DateField13Exists);
            RaisePropertyChanged(() => DateField13Label);

            RaisePropertyChanged(() => DateField14Exists);
            RaisePropertyChanged(() => DateField14Label);

            RaisePropertyChanged(() => DateField15Exists);
            RaisePropertyChanged(() => DateField15Label);

            RaisePropertyChanged(() => DateField16Exists);
            RaisePropertyChanged(() => DateField16Label);

            RaisePropertyChanged(() => DateField17Exists);
            RaisePropertyChanged(() => DateField17Label);

            RaisePropertyChanged(() => DateField18Exists);
            RaisePropertyChanged(() => DateField18Label);

            RaisePropertyChanged(() => DateField19Exists);
            RaisePropertyChanged(() => DateField19Label);

            RaisePropertyChanged(() => DateField20Exists);
            RaisePropertyChanged(() => DateField20Label);

            // BitField1 through BitField20 repeat the pattern for another 40 calls, again numbered
            // from 1 with no gaps.
            RaisePropertyChanged(() => BitField1Exists);
            RaisePropertyChanged(() => BitField1Label);

            RaisePropertyChanged(() => BitField2Exists);
            RaisePropertyChanged(() => BitField2Label);

            RaisePropertyChanged(() => BitField3Exists);
            RaisePropertyChanged(() => BitField3Label);

            RaisePropertyChanged(() => BitField4Exists);
            RaisePropertyChanged(() => BitField4Label);

            RaisePropertyChanged(() => BitField5Exists);
            RaisePropertyChanged(() => BitField5Label);

            RaisePropertyChanged(() => BitField6Exists);
            RaisePropertyChanged(() => BitField6Label);

            RaisePropertyChanged(() => BitField7Exists);
            RaisePropertyChanged(() => BitField7Label);

            RaisePropertyChanged(() => BitField8Exists);
            RaisePropertyChanged(() => BitField8Label);

            RaisePropertyChanged(() => BitField9Exists);
            RaisePropertyChanged(() => BitField9Label);

            RaisePropertyChanged(() => BitField10Exists);
            RaisePropertyChanged(() => BitField10Label);

            RaisePropertyChanged(() => BitField11Exists);
            RaisePropertyChanged(() => BitField11Label);

            RaisePropertyChanged(() => BitField12Exists);
            RaisePropertyChanged(() => BitField12Label);

            RaisePropertyChanged(() => BitField13Exists);
            RaisePropertyChanged(() => BitField13Label);

            RaisePropertyChanged(() => BitField14Exists);
            RaisePropertyChanged(() => BitField14Label);

            RaisePropertyChanged(() => BitField15Exists);
            RaisePropertyChanged(() => BitField15Label);

            RaisePropertyChanged(() => BitField16Exists);
            RaisePropertyChanged(() => BitField16Label);

            RaisePropertyChanged(() => BitField17Exists);
            RaisePropertyChanged(() => BitField17Label);

            RaisePropertyChanged(() => BitField18Exists);
            RaisePropertyChanged(() => BitField18Label);

            RaisePropertyChanged(() => BitField19Exists);
            RaisePropertyChanged(() => BitField19Label);

            RaisePropertyChanged(() => BitField20Exists);
            RaisePropertyChanged(() => BitField20Label);

            // NumericField1 through NumericField20 raise only Exists and Label here, 40 calls.
            // Their grid formats are raised in a separate block after the last pair, not beside
            // each pair.
            RaisePropertyChanged(() => NumericField1Exists);
            RaisePropertyChanged(() => NumericField1Label);

            RaisePropertyChanged(() => NumericField2Exists);
            RaisePropertyChanged(() => NumericField2Label);

            RaisePropertyChanged(() => NumericField3Exists);
            RaisePropertyChanged(() => NumericField3Label);

            RaisePropertyChanged(() => NumericField4Exists);
            RaisePropertyChanged(() => NumericField4Label);

            RaisePropertyChanged(() => NumericField5Exists);
            RaisePropertyChanged(() => NumericField5Label);

            RaisePropertyChanged(() => NumericField6Exists);
            RaisePropertyChanged(() => NumericField6Label);

            RaisePropertyChanged(() => NumericField7Exists);
            RaisePropertyChanged(() => NumericField7Label);

            RaisePropertyChanged(() => NumericField8Exists);
            RaisePropertyChanged(() => NumericField8Label);

            RaisePropertyChanged(() => NumericField9Exists);
            RaisePropertyChanged(() => NumericField9Label);

            RaisePropertyChanged(() => NumericField10Exists);
            RaisePropertyChanged(() => NumericField10Label);

            RaisePropertyChanged(() => NumericField11Exists);
            RaisePropertyChanged(() => NumericField11Label);

            RaisePropertyChanged(() => NumericField12Exists);
            RaisePropertyChanged(() => NumericField12Label);

            RaisePropertyChanged(() => NumericField13Exists);
            RaisePropertyChanged(() => NumericField13Label);

            RaisePropertyChanged(() => NumericField14Exists);
            RaisePropertyChanged(() => NumericField14Label);

            RaisePropertyChanged(() => NumericField15Exists);
            RaisePropertyChanged(() => NumericField15Label);

            RaisePropertyChanged(() => NumericField16Exists);
            RaisePropertyChanged(() => NumericField16Label);

            RaisePropertyChanged(() => NumericField17Exists);
            RaisePropertyChanged(() => NumericField17Label);

            RaisePropertyChanged(() => NumericField18Exists);
            RaisePropertyChanged(() => NumericField18Label);

            RaisePropertyChanged(() => NumericField19Exists);
            RaisePropertyChanged(() => NumericField19Label);

            RaisePropertyChanged(() => NumericField20Exists);
            RaisePropertyChanged(() => NumericField20Label);

            // The twenty GridFormat properties share the indices 1 to 20 of the numeric pairs
            // above. Every numeric field k therefore receives three notifications per call:
            // Exists, Label and GridFormat. Text, date and bit fields receive only two.
            RaisePropertyChanged(() => NumericField1GridFormat);
            RaisePropertyChanged(() => NumericField2GridFormat);
            RaisePropertyChanged(() => NumericField3GridFormat);
            RaisePropertyChanged(() => NumericField4GridFormat);
            RaisePropertyChanged(() => NumericField5GridFormat);
            RaisePropertyChanged(() => NumericField6GridFormat);
            RaisePropertyChanged(() => NumericField7GridFormat);
            RaisePropertyChanged(() => NumericField8GridFormat);
            RaisePropertyChanged(() => NumericField9GridFormat);
            RaisePropertyChanged(() => NumericField10GridFormat);
            RaisePropertyChanged(() => NumericField11GridFormat);
            RaisePropertyChanged(() => NumericField12GridFormat);
            RaisePropertyChanged(() => NumericField13GridFormat);
            RaisePropertyChanged(() => NumericField14GridFormat);
            RaisePropertyChanged(() => NumericField15GridFormat);
            RaisePropertyChanged(() => NumericField16GridFormat);
            RaisePropertyChanged(() => NumericField17GridFormat);
            RaisePropertyChanged(() => NumericField18GridFormat);
            RaisePropertyChanged(() => NumericField19GridFormat);
            // This is the last notification, so one call to the method raises 16 + 6 + 160 + 40 +
            // 40 + 40 + 20 = 322 notifications in total, in the fixed order written here.
            RaisePropertyChanged(() => NumericField20GridFormat);
        }
    }
}
