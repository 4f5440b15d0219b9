// Stand-in for SlimDX (namespace SlimDX.DirectInput): a keyboard read from the game's own window
// instead of from the DirectInput driver. Keyboard.SetCooperativeLevel attaches to a Control (a
// Form gets KeyPreview = true) and follows its KeyDown/KeyUp events; GetCurrentState returns a
// snapshot of the keys held down. Only the keys listed in Key are known; losing focus does not
// release keys. Exclusive and background modes are not emulated. This namespace defines no name
// that clashes with SlimDX.Direct3D9 or System.Drawing (no Device, Color, Usage, Pool, ...).
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SlimDX.DirectInput
{
    [Flags]
    public enum CooperativeLevel
    {
        Exclusive = 1,
        Nonexclusive = 2,
        Foreground = 4,
        Background = 8,
    }

    /// <summary>Key names in DirectInput's manner (values are its scan codes).</summary>
    public enum Key
    {
        Escape = 0x01,
        D1 = 0x02, D2 = 0x03, D3 = 0x04, D4 = 0x05, D5 = 0x06,
        D6 = 0x07, D7 = 0x08, D8 = 0x09, D9 = 0x0A, D0 = 0x0B,
        Backspace = 0x0E,
        Tab = 0x0F,
        Q = 0x10, W = 0x11, E = 0x12, R = 0x13, T = 0x14, Y = 0x15, U = 0x16, I = 0x17, O = 0x18, P = 0x19,
        Return = 0x1C,
        LeftControl = 0x1D,
        A = 0x1E, S = 0x1F, D = 0x20, F = 0x21, G = 0x22, H = 0x23, J = 0x24, K = 0x25, L = 0x26,
        LeftShift = 0x2A,
        Z = 0x2C, X = 0x2D, C = 0x2E, V = 0x2F, B = 0x30, N = 0x31, M = 0x32,
        RightShift = 0x36,
        Space = 0x39,
        RightControl = 0x9D,
        UpArrow = 0xC8,
        LeftArrow = 0xCB,
        RightArrow = 0xCD,
        DownArrow = 0xD0,
    }

    /// <summary>Stand-in for the DirectInput object; holds nothing.</summary>
    public class DirectInput : IDisposable
    {
        public DirectInput() { }

        public void Dispose() { }
    }

    /// <summary>A snapshot of the keys held down.</summary>
    public class KeyboardState
    {
        private readonly HashSet<Key> pressed;

        internal KeyboardState(IEnumerable<Key> keys)
        {
            pressed = new HashSet<Key>(keys);
        }

        public bool IsPressed(Key key) => pressed.Contains(key);
    }

    /// <summary>The keyboard of one window: the keys pressed and not yet released there.</summary>
    public class Keyboard : IDisposable
    {
        private readonly HashSet<Key> down = new HashSet<Key>();
        private Control control;

        public Keyboard(DirectInput directInput)
        {
            if (directInput == null) throw new ArgumentNullException(nameof(directInput));
        }

        /// <summary>Follows the key events of <paramref name="control"/> (a Form also gets KeyPreview).</summary>
        public void SetCooperativeLevel(Control control, CooperativeLevel flags)
        {
            if (control == null) throw new ArgumentNullException(nameof(control));
            Detach();
            this.control = control;
            if (control is Form form) form.KeyPreview = true;
            control.PreviewKeyDown += OnPreviewKeyDown;
            control.KeyDown += OnKeyDown;
            control.KeyUp += OnKeyUp;
        }

        public void Acquire() { }

        public KeyboardState GetCurrentState() => new KeyboardState(down);

        public void Dispose()
        {
            Detach();
            down.Clear();
        }

        private void Detach()
        {
            if (control == null) return;
            control.PreviewKeyDown -= OnPreviewKeyDown;
            control.KeyDown -= OnKeyDown;
            control.KeyUp -= OnKeyUp;
            control = null;
        }

        // Arrow keys would otherwise be taken for dialog navigation and raise no KeyDown.
        private void OnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (Map(e.KeyCode).HasValue) e.IsInputKey = true;
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            Key? key = Map(e.KeyCode);
            if (key.HasValue) down.Add(key.Value);
        }

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            Key? key = Map(e.KeyCode);
            if (key.HasValue) down.Remove(key.Value);
        }

        private static readonly Dictionary<Keys, Key> KeyMap = BuildKeyMap();

        /// <summary>Maps a Windows Forms key code to a Key (null when it has none).</summary>
        internal static Key? Map(Keys keyCode)
        {
            return KeyMap.TryGetValue(keyCode, out Key key) ? key : (Key?)null;
        }

        // Mono reports ControlKey and ShiftKey for either side; Windows may report the sided codes.
        private static Dictionary<Keys, Key> BuildKeyMap()
        {
            var map = new Dictionary<Keys, Key>
            {
                { Keys.Escape, Key.Escape },
                { Keys.Enter, Key.Return },
                { Keys.Space, Key.Space },
                { Keys.Tab, Key.Tab },
                { Keys.Back, Key.Backspace },
                { Keys.ControlKey, Key.LeftControl },
                { Keys.LControlKey, Key.LeftControl },
                { Keys.RControlKey, Key.RightControl },
                { Keys.ShiftKey, Key.LeftShift },
                { Keys.LShiftKey, Key.LeftShift },
                { Keys.RShiftKey, Key.RightShift },
                { Keys.Up, Key.UpArrow },
                { Keys.Down, Key.DownArrow },
                { Keys.Left, Key.LeftArrow },
                { Keys.Right, Key.RightArrow },
            };
            for (Keys k = Keys.A; k <= Keys.Z; k++)
                map[k] = (Key)Enum.Parse(typeof(Key), k.ToString());
            for (Keys k = Keys.D0; k <= Keys.D9; k++)
                map[k] = (Key)Enum.Parse(typeof(Key), k.ToString());
            return map;
        }
    }
}
