using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Keys = System.Windows.Forms.Keys;

namespace Landmark.Wpf.Client.Helper
{
    /// <summary>
    /// A system-wide hotkey tied to a window handle. The constructor registers it and throws if the
    /// combination is already taken. Dispose or the finalizer unregisters it.
    /// </summary>
    public sealed class GlobalHotKey : IDisposable
    {
        private readonly int _id;
        private bool _isKeyRegistered;
        private readonly IntPtr _handle;

        /// <summary>
        /// Raised when the HotKey is pressed
        /// </summary>
        public event Action<GlobalHotKey> HotKeyPressed;

        public GlobalHotKey(ModifierKeys modifierKeys, Keys key, Window window)
            : this(modifierKeys, key, new WindowInteropHelper(window))
        {}

        /// <summary>
        /// Handle is zero until the window has been created. The hotkey is then tied to the calling
        /// thread instead of a window.
        /// </summary>
        public GlobalHotKey(ModifierKeys modifierKeys, Keys key, WindowInteropHelper window)
            : this(modifierKeys, key, window.Handle)
        {
        }

        public GlobalHotKey(ModifierKeys modifierKeys, Keys key, IntPtr windowHandle)
        {
            Key = key;
            KeyModifier = modifierKeys;
            // The hash code serves as the hotkey id. WM_HOTKEY returns it in wParam, and
            // ThreadPreprocessMessageMethod matches on it.
            _id = GetHashCode();
            _handle = windowHandle;
            RegisterHotKey();
            // Subscribes only after registration succeeded, so a throwing constructor leaves no
            // handler attached.
            ComponentDispatcher.ThreadPreprocessMessage += ThreadPreprocessMessageMethod;
        }

        private bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Dispose(bool disposing) 
        { 
             if(disposed) 
                return;

             if (disposing)
             {
                 ComponentDispatcher.ThreadPreprocessMessage -= ThreadPreprocessMessageMethod;
             }
             
             // Runs on the finalizer path too, because the hotkey must be released even when the
             // event was not detached.
             UnregisterHotKey();

            disposed = true;
        } 

        ~GlobalHotKey() 
        { 
            Dispose(false);
        }

        /// <summary>
        /// The Key of the HotKey
        /// </summary>
        public Keys Key { get; private set; }

        /// <summary>
        /// The Modifier of the HotKey, example ModifierKeys.Alt
        /// </summary>
        public ModifierKeys KeyModifier { get; private set; }

        public void RegisterHotKey()
        {
            // Keys.None means no hotkey: nothing is registered and nothing throws.
            if (Key == Keys.None) return;
            // when key is registered, first unregister it
            if (_isKeyRegistered) UnregisterHotKey();
            _isKeyRegistered = HotKeyWinApi.RegisterHotKey(_handle, _id, KeyModifier, Key);
            if (!_isKeyRegistered)
                throw new ApplicationException("Hotkey already in use");
        }

        public void UnregisterHotKey()
        {
            // The key stays marked as registered only when the unregister call fails.
            _isKeyRegistered = !HotKeyWinApi.UnregisterHotKey(_handle, _id);
        } 

        /// <summary>
        /// Convert the Forms.Key to a Input.Key for using with the FocusedElement
        /// </summary>
        private Key InputKey { get {return KeyInterop.KeyFromVirtualKey((int) Key);}}

        /// <summary>
        /// Preproccess the message looking for WM_HOTKEY
        /// </summary>
        /// <param name="msg">The MSG in the queue</param>
        /// <param name="handled">Indicates whether or not this was handled, 
        /// if it is handled, it will not be forwarded to wnd proc!</param>
        private void ThreadPreprocessMessageMethod(ref MSG msg, ref bool handled)
        {
            // Ignores messages that another handler has already consumed.
            if (handled) return;
            if (msg.message == HotKeyWinApi.WmHotKey && (int) msg.wParam == _id)
            {
                OnHotKeyPressed();

                // Simulate a keyboard KeyDown event on the current focused inputControl
                // This is not normally how to do this but this case is special since we 
                // want to focus an input control and pass on the keypress
                var focus = Keyboard.FocusedElement;
                // Replays the key as the tunnelling PreviewKeyDown followed by the bubbling
                // KeyDown, with timestamp 0.
                if (focus != null)
                {
                    //Both KeyDown events required
                    focus.RaiseEvent(new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, InputKey) { RoutedEvent = Keyboard.PreviewKeyDownEvent });
                    focus.RaiseEvent(new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, InputKey) { RoutedEvent = Keyboard.KeyDownEvent });
                }
                // Marking the message handled keeps it from being dispatched any further.
                handled = true;
            }
        }

        private void OnHotKeyPressed()
        {
            if (HotKeyPressed != null) HotKeyPressed(this);
        }
    }

    internal class HotKeyWinApi
    {
        public const int WmHotKey = 0x0312;

        /// <summary>
        /// WPF ModifierKeys values (Alt 1, Control 2, Shift 4, Windows 8) equal the Win32 MOD_
        /// flags, so they pass through unconverted, and Keys carries the virtual-key code.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, ModifierKeys fsModifiers, System.Windows.Forms.Keys vk);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);
    }
}
