/*
 * Refresh copies one DirectInput keyboard snapshot into static flags that the game states read for
 * the rest of the frame. Movement, slow, shoot and bomb are looked up through the names in KeyMap,
 * while Escape, Control and Right Shift are fixed keys.
 */
using System;
using SlimDX.DirectInput;

namespace Shooting
{
    /// <summary>
    /// キー入力の状態。毎フレーム、状態の処理の前に更新される。
    /// </summary>
    public static class KClass
    {
        public static bool Key_Up, Key_Down, Key_Left, Key_Right;
        public static bool Key_Z, Key_X, Key_ESC, Key_Ctrl, Key_Shift;

        /// <summary>
        /// The player's keys by action; the names are DirectInput key names.
        /// </summary>
        public static MapKey KeyMap = new MapKey
        {
            Left = "LeftArrow",
            Right = "RightArrow",
            Up = "UpArrow",
            Down = "DownArrow",
            Slow = "LeftShift",
            Shoot = "Z",
            Bomb = "X"
        };

        public static void Refresh(KeyboardState state)
        {
            Key_Up = Pressed(state, KeyMap.Up);
            Key_Down = Pressed(state, KeyMap.Down);
            Key_Left = Pressed(state, KeyMap.Left);
            Key_Right = Pressed(state, KeyMap.Right);
            // Right Shift also counts as slow, whatever KeyMap.Slow names.
            Key_Shift = Pressed(state, KeyMap.Slow) || state.IsPressed(Key.RightShift);
            Key_Z = Pressed(state, KeyMap.Shoot);
            Key_X = Pressed(state, KeyMap.Bomb);
            Key_ESC = state.IsPressed(Key.Escape);
            Key_Ctrl = state.IsPressed(Key.LeftControl) || state.IsPressed(Key.RightControl);
        }

        private static bool Pressed(KeyboardState state, string keyName)
        {
            // Enum.Parse is case-sensitive and throws on a name that is not a Key member, so each
            // KeyMap entry must match a member exactly.
            return state.IsPressed((Key)Enum.Parse(typeof(Key), keyName));
        }

        /// <summary>
        /// The key whose code is hex.
        /// </summary>
        public static Key Hex2Key(int hex)
        {
            // A plain cast: an int with no named Key member still converts without error.
            return (Key)hex;
        }
    }
}
