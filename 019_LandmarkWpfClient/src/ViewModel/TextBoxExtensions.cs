/*
 * Restricts a TextBox's text to an input mask. MaskedTextProvider decides where each typed, pasted
 * or deleted character may go, and the provider's display string is written back into Text. Two
 * variants do the same editing. One is a set of attached properties switched on by IsEnabled,
 * whose handlers rebuild a provider from the TextBox's current Text on every event and so keep no
 * state beyond the TextBox. The other is a Behavior that builds one provider when the TextBox
 * loads and keeps it in Provider. In both, handled events stop the TextBox's own editing, and the
 * caret is moved to the next editable mask position; masks may use dd, MM, yy and yyyy, which
 * become digit placeholders.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Landmark.Wpf.Client.ViewModel
{
    /// <summary>
    /// Provides attached properties so a TextBox's input masks can be applied to cells in a grid.
    /// </summary>
    public static class TextBoxInputMaskWithToggleBehavior
    {
        /// <summary>
        /// Mask is applied only when true.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(TextBoxInputMaskWithToggleBehavior),
        new PropertyMetadata(false, OnChanged));

        /// <summary>
        /// The mask applied to the TextBox.
        /// </summary>
        public static readonly DependencyProperty InputMaskProperty =
            DependencyProperty.RegisterAttached("InputMask", typeof(string), typeof(TextBoxInputMaskWithToggleBehavior),
            new PropertyMetadata("", OnChanged));

        /// <summary>
        /// The character used to delineate missing input.
        /// </summary>
        public static readonly DependencyProperty PromptCharProperty =
            DependencyProperty.RegisterAttached("PromptChar", typeof(char), typeof(TextBoxInputMaskWithToggleBehavior),
            new PropertyMetadata('_', OnChanged));

        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEnabledProperty);
        }

        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabledProperty, value);
        }

        /// <summary>
        /// The stored mask is rewritten on every read, so "dd/MM/yyyy" is returned as "00/00/0000",
        /// where each 0 requires a digit. A null mask is returned unchanged.
        /// </summary>
        public static string GetInputMask(DependencyObject obj)
        {
            string inputMask = (string)obj.GetValue(InputMaskProperty);
            return inputMask != null ? inputMask.Replace("dd", "00").
                                                  Replace("MM", "00").
                                                  Replace("yyyy", "0000").
                                                  Replace("yy", "00") : inputMask;
        }

        public static void SetInputMask(DependencyObject obj, string value)
        {
            obj.SetValue(InputMaskProperty, value);
        }

        public static char GetPromptChar(DependencyObject obj)
        {
            return (char)obj.GetValue(PromptCharProperty);
        }

        public static void SetPromptChar(DependencyObject obj, char value)
        {
            obj.SetValue(PromptCharProperty, value);
        }

        /// <summary>
        /// Detaches every handler that AddEventHandlers attaches, including the Text value-changed
        /// callback. Removing a handler that was never added has no effect, which is what lets
        /// RemoveAndAddEventHandlers call this first.
        /// </summary>
        private static void RemoveEventHandlers(TextBox textBox)
        {
            if (textBox != null)
            {
                textBox.Loaded -= AssociatedObjectLoaded;
                textBox.PreviewTextInput -= AssociatedObjectPreviewTextInput;
                textBox.PreviewKeyDown -= AssociatedObjectPreviewKeyDown;
                var dpd = DependencyPropertyDescriptor.FromProperty(TextBox.TextProperty, typeof(TextBox));
                if (dpd != null)
                {
                    dpd.RemoveValueChanged(textBox, TextBoxValueChanged);
                }

                DataObject.RemovePastingHandler(textBox, Pasting);
            }
        }

        /// <summary>
        /// Hooks the TextBox into loading, typing, key presses, paste and every Text change.
        /// Calling it twice without RemoveEventHandlers in between would run each handler twice per
        /// event.
        /// </summary>
        private static void AddEventHandlers(TextBox textBox)
        {
            if (textBox != null)
            {
                textBox.Loaded += AssociatedObjectLoaded;
                textBox.PreviewTextInput += AssociatedObjectPreviewTextInput;
                textBox.PreviewKeyDown += AssociatedObjectPreviewKeyDown;
                var dpd = DependencyPropertyDescriptor.FromProperty(TextBox.TextProperty, typeof(TextBox));
                if (dpd != null)
                {
                    dpd.AddValueChanged(textBox, TextBoxValueChanged);
                }

                DataObject.AddPastingHandler(textBox, Pasting);
            }
        }

        /// <summary>
        /// Runs after every Text change, including those made by these handlers and by bindings.
        /// When the new text fits the mask, UpdateText rewrites it as the display string; that
        /// write raises this callback again, which then finds the text already formatted and stops.
        /// Text that does not fit gives a null provider and is left untouched.
        /// </summary>
        private static void TextBoxValueChanged(object source, EventArgs args)
        {
            var tb = source as TextBox;
            string inputMask = GetInputMask(tb);
            char promptChar = GetPromptChar(tb);
            var provider = GetProvider(inputMask, promptChar, tb.Text);
            if (provider != null)
                UpdateText(tb, provider);
        }

        private static void RemoveAndAddEventHandlers(TextBox textBox)
        {
            //Prevent multiple event handlers from being added and triggered multiple times
            RemoveEventHandlers(textBox);
            AddEventHandlers(textBox);
        }

        /// <summary>
        /// This is the shared change callback for all three attached properties, so changing the
        /// mask or prompt character on an enabled TextBox also re-applies the formatting, with the
        /// caret put back at 0. Setting IsEnabled to false removes the handlers but leaves the
        /// current text as it is.
        /// </summary>
        private static void OnChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var tb = (TextBox)sender;
            if (tb != null)
            {
                string inputMask = GetInputMask(tb);
                char promptChar = GetPromptChar(tb);
                var isEnabled = GetIsEnabled(tb);
                if (isEnabled)
                {
                    //Prevent multiple event handlers from being added and triggered multiple times
                    RemoveAndAddEventHandlers(tb);

                    MaskedTextProvider provider = null;
                    if (!string.IsNullOrWhiteSpace(inputMask))
                    {
                        provider = GetProvider(inputMask, promptChar, tb.Text);
                    }

                    // Returns without reformatting when the mask is blank or the current text does
                    // not fit it. The handlers stay attached in that case.
                    if (provider == null) return;
                    RefreshText(tb, 0, provider);
                }
                else
                {
                    RemoveEventHandlers(tb);
                }
            }
        }


        /// <summary>
        /// Attaches or detaches the same handlers as AddEventHandlers and RemoveEventHandlers,
        /// apart from the Text value-changed callback. When switched on, it also formats the
        /// current text with the caret at 0.
        /// </summary>
        private static void OnIsEnabledChanged(object sender,
                                      DependencyPropertyChangedEventArgs e)
        {
            var tb = (TextBox)sender;
            var isEnabled = (bool)e.NewValue;

            if (isEnabled)
            {
                tb.Loaded += AssociatedObjectLoaded;
                tb.PreviewTextInput += AssociatedObjectPreviewTextInput;
                tb.PreviewKeyDown += AssociatedObjectPreviewKeyDown;

                DataObject.AddPastingHandler(tb, Pasting);
                string inputMask = GetInputMask(tb);
                char promptChar = GetPromptChar(tb);
                var provider = GetProvider(inputMask, promptChar, tb.Text);
                if (provider == null) return;
                RefreshText(tb, 0, provider);
            }
            else
            {
                tb.Loaded -= AssociatedObjectLoaded;
                tb.PreviewTextInput -= AssociatedObjectPreviewTextInput;
                tb.PreviewKeyDown -= AssociatedObjectPreviewKeyDown;
                DataObject.RemovePastingHandler(tb, Pasting);
            }
        }

        /// <summary>
        /// Marks the input handled, which rejects it, when any character of the composed text is
        /// not a digit. "12" passes, while "1a" is blocked as a whole.
        /// </summary>
        private static void BlockNonDigitCharacters(object sender, TextCompositionEventArgs e)
        {
            //Allow digits only
            e.Handled = e.Text.Any(ch => !Char.IsDigit(ch));
        }

        /// <summary>
        /// Builds a fresh provider for the mask, using the current culture for culture-dependent
        /// mask characters, and loads setText into it. Returns null for a blank mask or when Set
        /// rejects the text, e.g. "12a" against "000". Callers treat null as leaving the event to
        /// the TextBox.
        /// </summary>
        private static MaskedTextProvider GetProvider(string inputMask, char promptChar, string setText)
        {
            if (inputMask == null || inputMask.Trim() == "")
                return null;
            var provider = new MaskedTextProvider(inputMask, CultureInfo.CurrentCulture);
            // The prompt character is set before Set so that prompt characters already in the
            // text, such as '_' in "12/__", are read as empty positions.
            provider.PromptChar = promptChar;
            if (!provider.Set(setText))
                provider = null;
            return provider;
        }

        /// <summary>
        /// Formats the text once the TextBox has loaded, so a value bound before load is shown
        /// through the mask. Text that does not fit the mask is left as it is.
        /// </summary>
        private static void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            var tb = (TextBox)sender;
            string inputMask = GetInputMask(tb);
            char promptChar = GetPromptChar(tb);

            // if the inputMask property is null or empty, return

            if (string.IsNullOrWhiteSpace(inputMask))
            {
                return;
            }

            //create a MaskedTextProvider with the defined inputMask
            //and try to set it with the current value of the TextBox
            var provider = GetProvider(inputMask, promptChar, tb.Text);
            if (provider == null) return;

            //set the formatted value into the TextBox.Text property
            tb.Text = provider.ToDisplayString();
        }

        /// <summary>
        /// Rebuilds the provider from the current text, removes any selection, and puts the typed
        /// text at the next editable position. With mask "00/00", text "1_/__" and the caret at 1,
        /// typing 2 gives "12/__" with the caret moved past the literal to 3. The event is always
        /// handled once a provider exists, so characters the mask rejects are dropped.
        /// </summary>
        private static void AssociatedObjectPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var tb = (TextBox)sender;
            string inputMask = GetInputMask(tb);
            char promptChar = GetPromptChar(tb);
            var provider = GetProvider(inputMask, promptChar, tb.Text);
            if (provider == null) return;

            TreatSelectedText(tb, provider);
            int position = GetNextCharacterPosition(tb.SelectionStart, provider);

            // With Insert toggled on, Replace overwrites the character at the position; otherwise
            // InsertAt shifts the following characters right. The position advances only when the
            // provider accepted the text.
            if (Keyboard.IsKeyToggled(Key.Insert))
            {
                //remove the next char (overwritemode)
                if (provider.Replace(e.Text, position)) position++;
            }
            else
            {
                if (provider.InsertAt(e.Text, position)) position++;
            }

            position = GetNextCharacterPosition(position, provider);

            RefreshText(tb, position, provider);
            e.Handled = true;
        }

        /// <summary>
        /// Only Space, Back and Delete are taken over, and other keys such as the arrows fall
        /// through to the TextBox. Each of the three is always marked handled, even when the
        /// provider changes nothing, e.g. Back with the caret at 0.
        /// </summary>
        private static void AssociatedObjectPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var tb = (TextBox)sender;
            string inputMask = GetInputMask(tb);
            char promptChar = GetPromptChar(tb);

            var provider = GetProvider(inputMask, promptChar, tb.Text);
            if (provider == null) return;

            //Space gets replaced by initial text char
            if (e.Key == Key.Space)
            {
                // A selection is removed first, so Space replaces it. The space is then inserted
                // at the next editable position, which only succeeds where the mask character
                // accepts a space.
                TreatSelectedText(tb, provider);
                int position = GetNextCharacterPosition(tb.SelectionStart, provider);
                if (provider.InsertAt(" ", position)) RefreshText(tb, position, provider);
                e.Handled = true;
            }
            if (e.Key == Key.Back)
            {
                // A selection is deleted as a block and the caret stays at its start. Without a
                // selection, the character before the caret is removed, later characters shift
                // left, and the caret moves back one.
                if (TreatSelectedText(tb, provider))
                {
                    RefreshText(tb, tb.SelectionStart, provider);
                }
                else
                {
                    if (tb.SelectionStart != 0)
                    {
                        if (provider.RemoveAt(tb.SelectionStart - 1)) RefreshText(tb, tb.SelectionStart - 1, provider);
                    }
                }

                e.Handled = true;
            }
            if (e.Key == Key.Delete)
            {
                if (TreatSelectedText(tb, provider))
                {
                    //after treating selected text, we refresh it and remain the 
                    //position from SelectionStart (position after deleting text)
                    RefreshText(tb, tb.SelectionStart, provider);
                }
                else
                {
                    // With no selection, Delete removes the character at the caret and the caret
                    // stays where it is.
                    if (provider.RemoveAt(tb.SelectionStart)) RefreshText(tb, tb.SelectionStart, provider);
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Routes pasted text through the mask instead of the TextBox's own paste. The text
        /// replaces any selection, is inserted at the next editable position, and leaves the caret
        /// at the start of the inserted text. When InsertAt rejects the text, nothing changes.
        /// </summary>
        private static void Pasting(object sender, DataObjectPastingEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string inputMask = GetInputMask(tb);
            char promptChar = GetPromptChar(tb);
            var provider = GetProvider(inputMask, promptChar, tb.Text);
            if (provider == null) return;

            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                String pastedText = (String)e.DataObject.GetData(typeof(String));
                TreatSelectedText(tb, provider);
                int position = GetNextCharacterPosition(tb.SelectionStart, provider);
                if (provider.InsertAt(pastedText, position))
                {
                    RefreshText(tb, position, provider);
                }
            }

            // The paste command is cancelled whenever a provider exists, so non-text data and
            // rejected text are dropped. Only when the current text does not fit the mask does the
            // early return above let the normal paste run.
            e.CancelCommand();
        }

        /// <summary>
        /// Rewrites Text as the display string when the two differ. If the text cannot be set into
        /// the mask, it is written back unchanged, except that SetText turns blank text into an
        /// empty string.
        /// </summary>
        private static void UpdateText(TextBox tb, MaskedTextProvider provider)
        {
            if (provider.ToDisplayString().Equals(tb.Text)) return;
            bool isSet = provider.Set(tb.Text);
            SetText(tb, isSet ? provider.ToDisplayString() : tb.Text);
        }

        /// <summary>
        /// Removes the selected range from the provider; for SelectionStart 2 and SelectionLength 3
        /// that is positions 2 through 4 inclusive. Returns false with no selection or when
        /// RemoveAt fails, and callers then fall back to the single-character case.
        /// </summary>
        private static bool TreatSelectedText(TextBox tb, MaskedTextProvider provider)
        {
            if (tb.SelectionLength > 0)
            {
                //Remove selected chars and returns true if any removed.
                return provider.RemoveAt(tb.SelectionStart, tb.SelectionStart + tb.SelectionLength - 1);
            }
            return false;
        }

        /// <summary>
        /// Text is written first so that the caret position is then applied to the new text.
        /// </summary>
        private static void RefreshText(TextBox tb, int position, MaskedTextProvider provider)
        {
            SetText(tb, provider.ToDisplayString());
            tb.SelectionStart = position;
        }

        /// <summary>
        /// A display string that is only whitespace, e.g. mask "00 00" with PromptChar ' ' and no
        /// input, is stored as an empty string.
        /// </summary>
        private static void SetText(TextBox tb, string text)
        {
            tb.Text = string.IsNullOrWhiteSpace(text) ? string.Empty : text;
        }

        /// <summary>
        /// Finds the first editable mask position at or after startPosition, skipping literals: in
        /// "00/00", 2 maps to 3. When none remains, e.g. past the end, startPosition is returned
        /// unchanged.
        /// </summary>
        private static int GetNextCharacterPosition(int startPosition, MaskedTextProvider provider)
        {
            var position = provider.FindEditPositionFrom(startPosition, true);
            if (position == -1) return startPosition;
            return position;
        }
    }

    /// <summary>
    /// This Behavior form does the same masking: the TextBox is hooked up in OnAttached, but
    /// Provider is only created in AssociatedObjectLoaded. The input handlers work on that single
    /// instance rather than rebuilding it from Text. If the mask is blank or the text does not fit
    /// it at load, the handlers are removed and the TextBox stays unmasked.
    /// </summary>
    public class TextBoxInputMaskBehavior : Behavior<TextBox>
    {
        /// <summary>
        /// This Text value-changed callback is registered only after a successful load. It keeps
        /// Provider in step with text set from outside, e.g. by a binding.
        /// </summary>
        private void AssociatedObjectTextChanged(object s, EventArgs args) => UpdateText();
        public static readonly DependencyProperty InputMaskProperty =
            DependencyProperty.Register("InputMask", typeof(string), typeof(TextBoxInputMaskBehavior), null);

        public static readonly DependencyProperty PromptCharProperty =
            DependencyProperty.Register("PromptChar", typeof(Char), typeof(TextBoxInputMaskBehavior),
            new PropertyMetadata('_'));

        /// <summary>
        /// Applies the same date-token rewrite as the attached GetInputMask, so "MM/yy" is read as
        /// "00/00".
        /// </summary>
        public string InputMask
        {
            get
            {
                string inputMask = (string)GetValue(InputMaskProperty);
                return inputMask != null ? inputMask.Replace("dd", "00").
                                                      Replace("MM", "00").
                                                      Replace("yyyy", "0000").
                                                      Replace("yy", "00") : inputMask;
            }
            set { SetValue(InputMaskProperty, value); }
        }

        public char PromptChar
        {
            get { return (char)GetValue(PromptCharProperty); }
            set { SetValue(PromptCharProperty, value); }
        }

        /// <summary>
        /// Null until AssociatedObjectLoaded succeeds. After that it holds the current masked
        /// content, and every edit changes it before Text is refreshed from it.
        /// </summary>
        public MaskedTextProvider Provider { get; private set; }

        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.Loaded += AssociatedObjectLoaded;
            AssociatedObject.PreviewTextInput += AssociatedObjectPreviewTextInput;
            AssociatedObject.PreviewKeyDown += AssociatedObjectPreviewKeyDown;

            DataObject.AddPastingHandler(AssociatedObject, Pasting);
        }

        /// <summary>
        /// Undoes OnAttached and also removes the Text value-changed callback.
        /// AssociatedObjectLoaded calls it directly when masking cannot start, which removes the
        /// handlers while the behavior itself stays in place.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.Loaded -= AssociatedObjectLoaded;
            AssociatedObject.PreviewTextInput -= AssociatedObjectPreviewTextInput;
            AssociatedObject.PreviewKeyDown -= AssociatedObjectPreviewKeyDown;

            DataObject.RemovePastingHandler(AssociatedObject, Pasting);

            var dpd = DependencyPropertyDescriptor.FromProperty(TextBox.TextProperty, typeof(TextBox));
            dpd?.RemoveValueChanged(AssociatedObject, AssociatedObjectTextChanged);
        }

        private void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            //if the inputMask property is null or empty, detach and return
            if (InputMask == null ||
                InputMask.Trim().Length == 0)
            {
                // The Loaded handler is removed too, so a later Loaded event does not retry for
                // this attachment.
                OnDetaching();
                return;
            }

            //create a MaskedTextProvider with the defined inputMask
            //and try to set it with the current value of the TextBox
            Provider = new MaskedTextProvider(InputMask, CultureInfo.CurrentCulture);
            // The text is loaded before PromptChar is applied; ToDisplayString below then shows
            // unfilled positions with PromptChar.
            bool isSet = Provider.Set(AssociatedObject.Text);

            //if fails (textBox value doesn't fit the inputMask)
            //detach and return
            if (!isSet)
            {
                OnDetaching();
                return;
            }

            //set the promptChar property with the defined value
            Provider.PromptChar = PromptChar;

            //set the formatted value into the TextBox.Text property
            AssociatedObject.Text = Provider.ToDisplayString();

            var dpd = DependencyPropertyDescriptor.FromProperty(TextBox.TextProperty, typeof(TextBox));
            if (dpd != null)
            {
                // Removed first so a repeated Loaded event attaches the handler only once.
                dpd.RemoveValueChanged(AssociatedObject, AssociatedObjectTextChanged);
                dpd.AddValueChanged(AssociatedObject, AssociatedObjectTextChanged);
            }
        }

        /// <summary>
        /// Uses the same insert-or-overwrite logic as the attached version, but on the stored
        /// Provider. The event is always handled, so rejected characters are dropped.
        /// </summary>
        private void AssociatedObjectPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TreatSelectedText();
            int position = GetNextCharacterPosition(AssociatedObject.SelectionStart);

            if (Keyboard.IsKeyToggled(Key.Insert))
            {
                //remove the next char (overwritemode)
                if (Provider.Replace(e.Text, position)) position++;
            }
            else
            {
                if (Provider.InsertAt(e.Text, position)) position++;
            }

            position = GetNextCharacterPosition(position);

            RefreshText(position);
            e.Handled = true;
        }

        /// <summary>
        /// Space, Back and Delete are handled exactly as in the attached version, each always
        /// marked handled. Every other key reaches the TextBox.
        /// </summary>
        private void AssociatedObjectPreviewKeyDown(object sender, KeyEventArgs e)
        {
            //Space gets replaced by initial text char
            if (e.Key == Key.Space)
            {
                TreatSelectedText();
                int position = GetNextCharacterPosition(AssociatedObject.SelectionStart);
                if (Provider.InsertAt(" ", position)) RefreshText(position);
                e.Handled = true;
            }
            if (e.Key == Key.Back)
            {
                if (TreatSelectedText())
                {
                    RefreshText(AssociatedObject.SelectionStart);
                }
                else
                {
                    if (AssociatedObject.SelectionStart != 0)
                    {
                        if (Provider.RemoveAt(AssociatedObject.SelectionStart - 1)) RefreshText(AssociatedObject.SelectionStart - 1);
                    }
                }

                e.Handled = true;
            }
            if (e.Key == Key.Delete)
            {
                if (TreatSelectedText())
                {
                    //after treating selected text, we refresh it and remain the 
                    //position from SelectionStart (position after deleting text)
                    RefreshText(AssociatedObject.SelectionStart);
                }
                else
                {
                    if (Provider.RemoveAt(AssociatedObject.SelectionStart)) RefreshText(AssociatedObject.SelectionStart);
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Pasted text goes through Provider, and the command is always cancelled, so non-text data
        /// and text the mask rejects are discarded.
        /// </summary>
        private void Pasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                String pastedText = (String)e.DataObject.GetData(typeof(String));
                TreatSelectedText();
                int position = GetNextCharacterPosition(AssociatedObject.SelectionStart);
                if (Provider.InsertAt(pastedText, position))
                {
                    RefreshText(position);
                }
            }

            e.CancelCommand();
        }

        /// <summary>
        /// Called after every Text change, including those RefreshText makes; those already equal
        /// the display string and return at once. Other text is loaded into Provider when it fits
        /// the mask, and otherwise written back as it is.
        /// </summary>
        private void UpdateText()
        {
            if (Provider.ToDisplayString().Equals(AssociatedObject.Text)) return;
            bool isSet = Provider.Set(AssociatedObject.Text);
            SetText(isSet ? Provider.ToDisplayString() : AssociatedObject.Text);
        }

        /// <summary>
        /// Removes the inclusive range from SelectionStart to SelectionStart + SelectionLength - 1
        /// and reports whether anything was removed.
        /// </summary>
        private bool TreatSelectedText()
        {
            if (AssociatedObject.SelectionLength > 0)
            {
                //Remove selected chars and returns true if any removed.
                return Provider.RemoveAt(AssociatedObject.SelectionStart, AssociatedObject.SelectionStart + AssociatedObject.SelectionLength - 1);
            }
            return false;
        }

        private void RefreshText(int position)
        {
            SetText(Provider.ToDisplayString());
            AssociatedObject.SelectionStart = position;
        }

        private void SetText(string text)
        {
            AssociatedObject.Text = string.IsNullOrWhiteSpace(text)
                ? string.Empty
                : text;
        }

        /// <summary>
        /// Maps a caret position to the next editable position, or keeps it when none is left.
        /// </summary>
        private int GetNextCharacterPosition(int startPosition)
        {
            var position = Provider.FindEditPositionFrom(startPosition, true);
            if (position == -1) return startPosition;
            return position;
        }
    }
}
