/*
 * Looks up the default key text for a button, given the keypad type and the key mode. Every
 * button, keypad type and mode without an entry gives string.Empty. Only keypad type 1 has
 * entries. Within it, key mode 0 and key mode 1 each have their own switch, so the same button can
 * have a default in one mode and none in the other. The method is static and keeps no state, so
 * calls can come in any order.
 */
using System;

namespace RAPI_EXE
{
    partial class GetSettings
    {
        /// <summary>
        /// Returns the matching ButtonAssignment.ButtonControl.Button.ButtonKey value for btnId
        /// when one is assigned in the selected branch, and string.Empty in every other case. For
        /// example, keypadType 1, keyMode 0 and btnId Scan return ButtonKey.Scan. The same button
        /// with keyMode 1 falls to that switch's default and returns string.Empty. A caller cannot
        /// tell "no default for this button" apart from "unsupported keypad type or mode", because
        /// both give the same empty result.
        /// </summary>
        public static String GetButtonDefault(ButtonAssignment.ButtonControl.Default.EButtonID btnId, int keypadType, int keyMode)
        {
            // Starts as string.Empty so that every path that assigns nothing still returns a
            // non-null string. This covers an unmatched keypad type, an unmatched mode, an
            // unmatched button, and every case that only breaks.
            String strTxt = string.Empty;
            // Any keypadType other than 1, such as 0 or 2, skips both switches and returns
            // string.Empty.
            if (keypadType == 1)
            {
                // Key mode 0 gives defaults for the scan, phone, volume, push-to-talk, arrow,
                // editing and digit keys. Any keyMode other than 0 or 1 matches neither branch and
                // returns string.Empty.
                if (keyMode == 0)
                {
                    // Each case below either assigns one ButtonKey value and breaks, or breaks at
                    // once. Nothing falls through, so only the matched case decides the result.
                    switch (btnId)
                    {
                        // The cases from here through Comma only break. That leaves strTxt empty,
                        // which is the same result an unlisted button gets from the default case.
                        // In mode 0, Home, paging, backlight, keypad lock, modifier, StartScreen,
                        // OK, Camera, Ampersand and Comma have no default text. To give one of
                        // them a default, assign strTxt in its case.
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Space:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Home:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.PageUp:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.PageDown:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.End:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Backlight:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.BacklightUp:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.BacklightDown:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.KeypadLock:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Fn:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Alpha:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Shift:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Ctrl:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Alt:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.StartScreen:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.OK:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Camera:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Ampersand:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Comma:
                            break;
                        // From here on, each mode 0 case copies the ButtonKey value that has the
                        // same name as the button ID into strTxt.
                        case ButtonAssignment.ButtonControl.Default.EButtonID.PhoneSend:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.PhoneSend;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.PhoneEnd:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.PhoneEnd;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Scan:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.Scan;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.ScanLeft:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.ScanLeft;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.ScanRight:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.ScanRight;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.PushToTalk:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.PushToTalk;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.VolumeUp:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.VolumeUp;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.VolumeDown:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.VolumeDown;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Left:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.Left;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Up:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.Up;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Down:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.Down;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Right:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.Right;
                            break;
                        // Esc, Tab and Enter also have their own cases in the mode 1 switch, so
                        // these three give text in both modes.
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Esc:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.Esc;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Backspace:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.Backspace;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Tab:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.Tab;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Enter:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.Enter;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Asterisk:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.Asterisk;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Dash:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.Dash;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Dot:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.Dot;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Pound:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.Pound;
                            break;
                        // The digits N1 to N9 and N0 have defaults only in mode 0. The mode 1
                        // switch has no digit cases, so a digit in mode 1 returns string.Empty.
                        case ButtonAssignment.ButtonControl.Default.EButtonID.N1:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.N1;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.N2:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.N2;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.N3:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.N3;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.N4:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.N4;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.N5:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.N5;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.N6:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.N6;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.N7:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.N7;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.N8:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.N8;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.N9:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.N9;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.N0:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.N0;
                            break;
                        // Any button ID not listed above, such as the function keys F1 to F24,
                        // returns string.Empty in mode 0.
                        default:
                            break;
                    }
                }
                else if (keyMode == 1)
                {
                    // Key mode 1 gives defaults for the navigation keys, the start and OK keys,
                    // keypad lock, backlight up and down, and the function keys. Most of the
                    // buttons that had defaults in mode 0 are empty here.
                    switch (btnId)
                    {
                        // The cases from here through PushToTalk only break, so they return
                        // string.Empty. F13 to F24 have no default in either mode. Backlight and
                        // Camera are empty in both modes. VolumeUp, VolumeDown and PushToTalk had
                        // defaults in mode 0 but return nothing in mode 1.
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F10:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F13:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F14:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F15:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F16:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F17:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F18:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F19:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F20:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F21:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F22:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F23:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F24:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.VolumeUp:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.VolumeDown:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Backlight:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Camera:
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.PushToTalk:
                            break;
                        // StartScreen, OK, Home, PageUp, PageDown, End, KeypadLock, BacklightUp
                        // and BacklightDown get text only in mode 1, because their mode 0 cases
                        // only break.
                        case ButtonAssignment.ButtonControl.Default.EButtonID.StartScreen:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.StartScreen;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.OK:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.OK;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Home:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.Home;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.PageUp:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.PageUp;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.PageDown:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.PageDown;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.End:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.End;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Esc:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.Esc;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.KeypadLock:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.KeypadLock;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Tab:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.Tab;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Enter:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.Enter;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.BacklightUp:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.BacklightUp;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.BacklightDown:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.BacklightDown;
                            break;
                        // Of the low function keys, F1 to F9, F11 and F12 each take the ButtonKey
                        // value with the same name. These have no mode 0 cases, so they give text
                        // only in this mode.
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F1:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.F1;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F2:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.F2;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F3:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.F3;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F4:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.F4;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F5:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.F5;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F6:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.F6;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F7:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.F7;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F8:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.F8;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F9:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.F9;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.Dash:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.F10;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F11:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.F11;
                            break;
                        case ButtonAssignment.ButtonControl.Default.EButtonID.F12:
                            strTxt = ButtonAssignment.ButtonControl.Button.ButtonKey.F12;
                            break;
                        // Any button ID not listed in the mode 1 switch, including every digit and
                        // the scan and phone keys, returns string.Empty.
                        default:
                            break;
                    }
                }
            }
            // Single exit point: every path lands here with either the assigned ButtonKey value or
            // the initial string.Empty.
            return strTxt;
        }
    }
}
