/*
 * Gives the search view a display label and a visibility flag for each generic indexed field slot
 * of the currently selected document type: direct and reverse names, two multi-text slots, eighty
 * numbered text slots, twenty date slots and a few bit slots. Every label comes from
 * SelectedDocumentType.GetFieldLabel with a lower-case key, and every flag combines
 * IsNotChronicleTypeSearch with SelectedDocumentType.FieldExists. All members are
 * expression-bodied and recompute on each read, so they hold no state of their own beyond those
 * two inputs. A bound control sees a new value only when a change notification names the property,
 * and none of these getters raises one.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Landmark.Chat;
using Microsoft.Practices.Prism.Events;
using Telerik.Windows;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Events;
using Microsoft.Practices.Prism.Mvvm;
using Unity;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using Telerik.Windows.Documents.Spreadsheet.Expressions.Functions;
using Landmark.Application.MainModule;
using Landmark.Wpf.Client.ViewModel;
using Task = System.Threading.Tasks.Task;

namespace Landmark.Wpf.Client.ViewModels
{
    public partial class ViewModelSearch : ViewModelBase
    {
        #region Indexed Fields
        /// <summary>
        /// Returns null instead of throwing when no document type is selected, because the
        /// null-conditional operator skips the call. A bound text element then shows nothing.
        /// Otherwise the result is whatever GetFieldLabel yields for the key directnames.
        /// </summary>
        public string DirectNamesLabel => SelectedDocumentType?.GetFieldLabel("directnames");

        /// <summary>
        /// The label is looked up even when ReverseNamesExists is false, so a selected type still
        /// yields a label value while the flag hides the field. Nothing here ties the two results
        /// together.
        /// </summary>
        public string ReverseNamesLabel => SelectedDocumentType?.GetFieldLabel("reversenames");

        /// <summary>
        /// The conditional operator binds more loosely than ??, so this parses as
        /// IsNotChronicleTypeSearch ? false : (SelectedDocumentType?.FieldExists(...) ?? false).
        /// Traced: with IsNotChronicleTypeSearch true the result is false whatever type is
        /// selected. With it false and no type selected, ?. yields null and ?? turns that into
        /// false. With it false and a type selected, FieldExists alone decides.
        /// </summary>
        public bool DirectNamesExists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("DirectNames") ?? false;
        /// <summary>
        /// Gives the same three-way result as DirectNamesExists. The key string goes to FieldExists
        /// exactly as written, and the way it is matched is left to FieldExists.
        /// </summary>
        public bool ReverseNamesExists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("reverseNames") ?? false;

        /// <summary>
        /// Each multi-text label is null while SelectedDocumentType is null, so any consumer of
        /// these strings has to accept null as well as text.
        /// </summary>
        public string MultiText1Label => SelectedDocumentType?.GetFieldLabel("multitext1");
        public string MultiText2Label => SelectedDocumentType?.GetFieldLabel("multitext2");
        /// <summary>
        /// Each multi-text flag is true only when IsNotChronicleTypeSearch is false, a document
        /// type is selected, and FieldExists reports the key for that type. For example, a type
        /// that defines multitext1 but not multitext2 gives true here and false on the next line.
        /// </summary>
        public bool MultiText1Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("multitext1") ?? false;
        public bool MultiText2Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("multitext2") ?? false;

        /// <summary>
        /// The numbered text slots run from textfield1 to textfield80. Each slot has a Label and an
        /// Exists member that pass the same key string, so adding or renaming a slot means changing
        /// both members together to keep the label and the flag on one field.
        /// </summary>
        public string TextField1Label => SelectedDocumentType?.GetFieldLabel("textfield1");
        /// <summary>
        /// IsNotChronicleTypeSearch is tested first, so when it is true neither
        /// SelectedDocumentType nor FieldExists is read at all. That saves the lookup and also
        /// skips any side effects the lookup might have.
        /// </summary>
        public bool TextField1Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield1") ?? false;

        /// <summary>
        /// This slot repeats the same shape. Label and flag are separate reads of
        /// SelectedDocumentType, so if the selection changes between them, they can reflect
        /// different types.
        /// </summary>
        public string TextField2Label => SelectedDocumentType?.GetFieldLabel("textfield2");
        public bool TextField2Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield2") ?? false;

        public string TextField3Label => SelectedDocumentType?.GetFieldLabel("textfield3");
        public bool TextField3Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield3") ?? false;

        public string TextField4Label => SelectedDocumentType?.GetFieldLabel("textfield4");
        public bool TextField4Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield4") ?? false;

        public string TextField5Label => SelectedDocumentType?.GetFieldLabel("textfield5");
        public bool TextField5Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield5") ?? false;

        public string TextField6Label => SelectedDocumentType?.GetFieldLabel("textfield6");
        public bool TextField6Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield6") ?? false;

        public string TextField7Label => SelectedDocumentType?.GetFieldLabel("textfield7");
        public bool TextField7Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield7") ?? false;

        public string TextField8Label => SelectedDocumentType?.GetFieldLabel("textfield8");
        public bool TextField8Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield8") ?? false;

        public string TextField9Label => SelectedDocumentType?.GetFieldLabel("textfield9");
        public bool TextField9Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield9") ?? false;

        /// <summary>
        /// Each key is a complete literal, so textfield10 is its own string and is never built from
        /// textfield1 plus a digit. Nothing parses or formats the slot number at run time.
        /// </summary>
        public string TextField10Label => SelectedDocumentType?.GetFieldLabel("textfield10");
        public bool TextField10Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield10") ?? false;

        public string TextField11Label => SelectedDocumentType?.GetFieldLabel("textfield11");
        public bool TextField11Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield11") ?? false;

        public string TextField12Label => SelectedDocumentType?.GetFieldLabel("textfield12");
        public bool TextField12Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield12") ?? false;

        public string TextField13Label => SelectedDocumentType?.GetFieldLabel("textfield13");
        public bool TextField13Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield13") ?? false;

        public string TextField14Label => SelectedDocumentType?.GetFieldLabel("textfield14");
        public bool TextField14Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield14") ?? false;

        public string TextField15Label => SelectedDocumentType?.GetFieldLabel("textfield15");
        public bool TextField15Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield15") ?? false;

        public string TextField16Label => SelectedDocumentType?.GetFieldLabel("textfield16");
        public bool TextField16Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield16") ?? false;

        public string TextField17Label => SelectedDocumentType?.GetFieldLabel("textfield17");
        public bool TextField17Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield17") ?? false;

        public string TextField18Label => SelectedDocumentType?.GetFieldLabel("textfield18");
        public bool TextField18Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield18") ?? false;

        public string TextField19Label => SelectedDocumentType?.GetFieldLabel("textfield19");
        public bool TextField19Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield19") ?? false;

        public string TextField20Label => SelectedDocumentType?.GetFieldLabel("textfield20");
        public bool TextField20Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield20") ?? false;

        public string TextField21Label => SelectedDocumentType?.GetFieldLabel("textfield21");
        public bool TextField21Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield21") ?? false;

        public string TextField22Label => SelectedDocumentType?.GetFieldLabel("textfield22");
        public bool TextField22Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield22") ?? false;

        public string TextField23Label => SelectedDocumentType?.GetFieldLabel("textfield23");
        public bool TextField23Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield23") ?? false;

        public string TextField24Label => SelectedDocumentType?.GetFieldLabel("textfield24");
        public bool TextField24Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield24") ?? false;

        public string TextField25Label => SelectedDocumentType?.GetFieldLabel("textfield25");
        public bool TextField25Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield25") ?? false;

        public string TextField26Label => SelectedDocumentType?.GetFieldLabel("textfield26");
        public bool TextField26Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield26") ?? false;

        public string TextField27Label => SelectedDocumentType?.GetFieldLabel("textfield27");
        public bool TextField27Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield27") ?? false;

        public string TextField28Label => SelectedDocumentType?.GetFieldLabel("textfield28");
        public bool TextField28Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield28") ?? false;

        public string TextField29Label => SelectedDocumentType?.GetFieldLabel("textfield29");
        public bool TextField29Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield29") ?? false;

        public string TextField30Label => SelectedDocumentType?.GetFieldLabel("textfield30");
        /// <summary>
        /// No result is cached. A view that binds all eighty flags makes one FieldExists call per
        /// bound flag every time those bindings refresh, and each call goes back through
        /// SelectedDocumentType.
        /// </summary>
        public bool TextField30Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield30") ?? false;

        public string TextField31Label => SelectedDocumentType?.GetFieldLabel("textfield31");
        public bool TextField31Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield31") ?? false;

        public string TextField32Label => SelectedDocumentType?.GetFieldLabel("textfield32");
        public bool TextField32Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield32") ?? false;

        public string TextField33Label => SelectedDocumentType?.GetFieldLabel("textfield33");
        public bool TextField33Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield33") ?? false;

        public string TextField34Label => SelectedDocumentType?.GetFieldLabel("textfield34");
        public bool TextField34Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield34") ?? false;

        public string TextField35Label => SelectedDocumentType?.GetFieldLabel("textfield35");
        public bool TextField35Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield35") ?? false;

        public string TextField36Label => SelectedDocumentType?.GetFieldLabel("textfield36");
        public bool TextField36Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield36") ?? false;

        public string TextField37Label => SelectedDocumentType?.GetFieldLabel("textfield37");
        public bool TextField37Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield37") ?? false;

        public string TextField38Label => SelectedDocumentType?.GetFieldLabel("textfield38");
        public bool TextField38Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield38") ?? false;

        public string TextField39Label => SelectedDocumentType?.GetFieldLabel("textfield39");
        public bool TextField39Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield39") ?? false;

        /// <summary>
        /// When the selected document type or IsNotChronicleTypeSearch changes, these values change
        /// on the very next read. A bound view still keeps its old value until a change
        /// notification for this property name is raised.
        /// </summary>
        public string TextField40Label => SelectedDocumentType?.GetFieldLabel("textfield40");
        public bool TextField40Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield40") ?? false;

        public string TextField41Label => SelectedDocumentType?.GetFieldLabel("textfield41");
        public bool TextField41Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield41") ?? false;

        public string TextField42Label => SelectedDocumentType?.GetFieldLabel("textfield42");
        public bool TextField42Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield42") ?? false;

        public string TextField43Label => SelectedDocumentType?.GetFieldLabel("textfield43");
        public bool TextField43Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield43") ?? false;

        public string TextField44Label => SelectedDocumentType?.GetFieldLabel("textfield44");
        public bool TextField44Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield44") ?? false;

        public string TextField45Label => SelectedDocumentType?.GetFieldLabel("textfield45");
        public bool TextField45Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield45") ?? false;

        public string TextField46Label => SelectedDocumentType?.GetFieldLabel("textfield46");
        public bool TextField46Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield46") ?? false;

        public string TextField47Label => SelectedDocumentType?.GetFieldLabel("textfield47");
        public bool TextField47Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield47") ?? false;

        public string TextField48Label => SelectedDocumentType?.GetFieldLabel("textfield48");
        public bool TextField48Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield48") ?? false;

        public string TextField49Label => SelectedDocumentType?.GetFieldLabel("textfield49");
        public bool TextField49Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield49") ?? false;

        public string TextField50Label => SelectedDocumentType?.GetFieldLabel("textfield50");
        public bool TextField50Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield50") ?? false;

        public string TextField51Label => SelectedDocumentType?.GetFieldLabel("textfield51");
        public bool TextField51Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield51") ?? false;

        public string TextField52Label => SelectedDocumentType?.GetFieldLabel("textfield52");
        public bool TextField52Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield52") ?? false;

        public string TextField53Label => SelectedDocumentType?.GetFieldLabel("textfield53");
        public bool TextField53Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield53") ?? false;

        public string TextField54Label => SelectedDocumentType?.GetFieldLabel("textfield54");
        public bool TextField54Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield54") ?? false;

        public string TextField55Label => SelectedDocumentType?.GetFieldLabel("textfield55");
        public bool TextField55Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield55") ?? false;

        public string TextField56Label => SelectedDocumentType?.GetFieldLabel("textfield56");
        public bool TextField56Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield56") ?? false;

        public string TextField57Label => SelectedDocumentType?.GetFieldLabel("textfield57");
        public bool TextField57Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield57") ?? false;

        public string TextField58Label => SelectedDocumentType?.GetFieldLabel("textfield58");
        public bool TextField58Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield58") ?? false;

        public string TextField59Label => SelectedDocumentType?.GetFieldLabel("textfield59");
        public bool TextField59Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield59") ?? false;

        public string TextField60Label => SelectedDocumentType?.GetFieldLabel("textfield60");
        /// <summary>
        /// Worked case: with IsNotChronicleTypeSearch false and a selected type whose FieldExists
        /// returns true for textfield60, this flag is true and the paired label is GetFieldLabel's
        /// text. Setting IsNotChronicleTypeSearch to true then flips only the flag to false, and
        /// the label keeps its value.
        /// </summary>
        public bool TextField60Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield60") ?? false;

        public string TextField61Label => SelectedDocumentType?.GetFieldLabel("textfield61");
        public bool TextField61Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield61") ?? false;

        public string TextField62Label => SelectedDocumentType?.GetFieldLabel("textfield62");
        public bool TextField62Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield62") ?? false;

        public string TextField63Label => SelectedDocumentType?.GetFieldLabel("textfield63");
        public bool TextField63Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield63") ?? false;

        public string TextField64Label => SelectedDocumentType?.GetFieldLabel("textfield64");
        public bool TextField64Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield64") ?? false;

        public string TextField65Label => SelectedDocumentType?.GetFieldLabel("textfield65");
        public bool TextField65Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield65") ?? false;

        public string TextField66Label => SelectedDocumentType?.GetFieldLabel("textfield66");
        public bool TextField66Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield66") ?? false;

        public string TextField67Label => SelectedDocumentType?.GetFieldLabel("textfield67");
        public bool TextField67Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield67") ?? false;

        public string TextField68Label => SelectedDocumentType?.GetFieldLabel("textfield68");
        public bool TextField68Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield68") ?? false;

        public string TextField69Label => SelectedDocumentType?.GetFieldLabel("textfield69");
        public bool TextField69Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield69") ?? false;

        public string TextField70Label => SelectedDocumentType?.GetFieldLabel("textfield70");
        public bool TextField70Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield70") ?? false;

        public string TextField71Label => SelectedDocumentType?.GetFieldLabel("textfield71");
        public bool TextField71Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield71") ?? false;

        public string TextField72Label => SelectedDocumentType?.GetFieldLabel("textfield72");
        public bool TextField72Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield72") ?? false;

        public string TextField73Label => SelectedDocumentType?.GetFieldLabel("textfield73");
        public bool TextField73Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield73") ?? false;

        public string TextField74Label => SelectedDocumentType?.GetFieldLabel("textfield74");
        public bool TextField74Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield74") ?? false;

        public string TextField75Label => SelectedDocumentType?.GetFieldLabel("textfield75");
        public bool TextField75Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield75") ?? false;

        public string TextField76Label => SelectedDocumentType?.GetFieldLabel("textfield76");
        public bool TextField76Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield76") ?? false;

        public string TextField77Label => SelectedDocumentType?.GetFieldLabel("textfield77");
        public bool TextField77Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield77") ?? false;

        public string TextField78Label => SelectedDocumentType?.GetFieldLabel("textfield78");
        public bool TextField78Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield78") ?? false;

        public string TextField79Label => SelectedDocumentType?.GetFieldLabel("textfield79");
        public bool TextField79Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield79") ?? false;

        /// <summary>
        /// This is the last numbered text slot. No member covers a key above textfield80, so a type
        /// that reports a higher-numbered text field gets no label or flag from these properties.
        /// </summary>
        public string TextField80Label => SelectedDocumentType?.GetFieldLabel("textfield80");
        public bool TextField80Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("textfield80") ?? false;

        /// <summary>
        /// The date slots datefield1 through datefield20 follow the same Label and Exists pattern
        /// as the text slots, and only the key prefix differs. The kind of value held in the field
        /// is not visible from these members.
        /// </summary>
        public string DateField1Label => SelectedDocumentType?.GetFieldLabel("datefield1");
        /// <summary>
        /// Like every Exists member here, the result is a non-nullable bool built with a ?? false
        /// fallback, so it never carries null into a binding or a converter.
        /// </summary>
        public bool DateField1Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("datefield1") ?? false;

        public string DateField2Label => SelectedDocumentType?.GetFieldLabel("datefield2");
        public bool DateField2Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("datefield2") ?? false;

        public string DateField3Label => SelectedDocumentType?.GetFieldLabel("datefield3");
        public bool DateField3Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("datefield3") ?? false;

        public string DateField4Label => SelectedDocumentType?.GetFieldLabel("datefield4");
        public bool DateField4Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("datefield4") ?? false;

        public string DateField5Label => SelectedDocumentType?.GetFieldLabel("datefield5");
        public bool DateField5Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("datefield5") ?? false;

        public string DateField6Label => SelectedDocumentType?.GetFieldLabel("datefield6");
        public bool DateField6Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("datefield6") ?? false;

        public string DateField7Label => SelectedDocumentType?.GetFieldLabel("datefield7");
        public bool DateField7Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("datefield7") ?? false;

        public string DateField8Label => SelectedDocumentType?.GetFieldLabel("datefield8");
        public bool DateField8Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("datefield8") ?? false;

        public string DateField9Label => SelectedDocumentType?.GetFieldLabel("datefield9");
        public bool DateField9Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("datefield9") ?? false;

        /// <summary>
        /// Date keys use the same lower-case style as the text keys, so this key is datefield10 and
        /// is passed to both calls unchanged.
        /// </summary>
        public string DateField10Label => SelectedDocumentType?.GetFieldLabel("datefield10");
        public bool DateField10Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("datefield10") ?? false;

        public string DateField11Label => SelectedDocumentType?.GetFieldLabel("datefield11");
        public bool DateField11Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("datefield11") ?? false;

        public string DateField12Label => SelectedDocumentType?.GetFieldLabel("datefield12");
        public bool DateField12Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("datefield12") ?? false;

        public string DateField13Label => SelectedDocumentType?.GetFieldLabel("datefield13");
        public bool DateField13Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("datefield13") ?? false;

        public string DateField14Label => SelectedDocumentType?.GetFieldLabel("datefield14");
        public bool DateField14Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("datefield14") ?? false;

        public string DateField15Label => SelectedDocumentType?.GetFieldLabel("datefield15");
        public bool DateField15Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("datefield15") ?? false;

        public string DateField16Label => SelectedDocumentType?.GetFieldLabel("datefield16");
        public bool DateField16Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("datefield16") ?? false;

        public string DateField17Label => SelectedDocumentType?.GetFieldLabel("datefield17");
        public bool DateField17Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("datefield17") ?? false;

        public string DateField18Label => SelectedDocumentType?.GetFieldLabel("datefield18");
        public bool DateField18Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("datefield18") ?? false;

        public string DateField19Label => SelectedDocumentType?.GetFieldLabel("datefield19");
        public bool DateField19Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("datefield19") ?? false;

        public string DateField20Label => SelectedDocumentType?.GetFieldLabel("datefield20");
        /// <summary>
        /// This is the last date slot. The pairing rule still applies: a type reporting datefield20
        /// gets a true flag only when the search is not flagged by IsNotChronicleTypeSearch.
        /// </summary>
        public bool DateField20Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("datefield20") ?? false;

        /// <summary>
        /// The bit slots start here with the same label and flag shape, keyed bitfield1, bitfield2
        /// and so on.
        /// </summary>
        public string BitField1Label => SelectedDocumentType?.GetFieldLabel("bitfield1");
        /// <summary>
        /// The result is false in three cases traced through the expression:
        /// IsNotChronicleTypeSearch is true, no type is selected, or FieldExists returns false for
        /// bitfield1. It is true only when all three checks pass.
        /// </summary>
        public bool BitField1Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("bitfield1") ?? false;

        /// <summary>
        /// When SelectedDocumentType is null, the label and the flag fall back together: the label
        /// becomes null and the flag becomes false. A null selection therefore never pairs a
        /// missing label with a visible field.
        /// </summary>
        public string BitField2Label => SelectedDocumentType?.GetFieldLabel("bitfield2");
        public bool BitField2Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("bitfield2") ?? false;

        /// <summary>
        /// The third bit slot is keyed bitfield3 and read the same way. Its flag short-circuits on
        /// IsNotChronicleTypeSearch before the type is consulted.
        /// </summary>
        public string BitField3Label => SelectedDocumentType?.GetFieldLabel("bitfield3");
        public bool BitField3Exists => IsNotChronicleTypeSearch ? false : SelectedDocumentType?.FieldExists("bitfield3") ?? false;

        /// <summary>
        /// The result is null when no document type is selected. Otherwise it is GetFieldLabel's
        /// text for bitfield4, looked up the same way as every other label in the region.
        /// </summary>
        public string BitField4Label => SelectedDocumentType?.GetFieldLabel("bitfield4");
        #endregion Indexed Fields
    }
}
