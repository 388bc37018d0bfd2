/*
 * Turns a stored button assignment, given as six integer fields, into a display name string taken
 * from the ButtonKey names. The lock field is checked first and overrides everything else.
 * Otherwise the flag field picks a category, and in two categories the key code then picks the
 * exact name. The single static method keeps no state and needs no call order, so each assignment
 * can be converted on its own.
 */
using ButtonAssignment.ButtonControl;
using System;
using System.IO.Ports;
using System.Windows;
using ButtonKey = ButtonAssignment.ButtonControl.Button.ButtonKey;

namespace RAPI_EXE
{
    partial class GetSettings
    {
        #region "Enum value to String"

        #region "Get Custom ButtonKey Name (Button Yang Customize)"

            /// <summary>
            /// Builds the name in three tiers: the lock check, then the keyFlag category, then (for
            /// flags 0 and 3 only) the keyCode. Of the six inputs, only keyLock, keyFlag and
            /// keyCode are read by the body. For example, keyLock 0, keyFlag 0, keyCode 65 returns
            /// ButtonKey.A, while keyLock 1 with those same values returns "None".
            /// </summary>
            static string GetCustomName(int keyMode, int keyFlag, int keyCode, int keyshift, int keyLock, int keyExt)
            {
                // Starting empty matters: any keyFlag that no case below matches, such as -1 or
                // 14, reaches the return with this value unchanged, so the caller gets an empty
                // string rather than an exception.
                string customName = string.Empty;                                              
                // Only the exact value 1 counts as locked; 0, 2 or any other value falls through
                // to the flag switch.
                if (keyLock == 1)
                {
                    // This literal is used instead of a ButtonKey member, so a locked button shows
                    // the same text whatever its flag or code.
                    customName = "None";
                    return customName;
                }
                // keyFlag values 0 to 13 each have a case; there is no default, so the empty start
                // value covers every other flag.
                switch (keyFlag)
                {
                    // Flag 0 is the only category where a large keyCode table is consulted; every
                    // code not listed lands on UserDefine.
                    case 0:
                        switch (keyCode)
                        {
                            // Code 237 maps to Backlight here, and flag 13 below also yields
                            // Backlight, so two different stored forms show the same name.
                            case 237:
                                customName = ButtonKey.Backlight;
                                break;
                            // The four arrow names use codes 37 to 40, but not in name order: 37
                            // is Left, 38 Up, 39 Right, 40 Down.
                            case 37:
                                customName = ButtonKey.Left;
                                break;
                            case 38:
                                customName = ButtonKey.Up;
                                break;
                            case 40:
                                customName = ButtonKey.Down;
                                break;
                            case 39:
                                customName = ButtonKey.Right;
                                break;
                            case 27:
                                customName = ButtonKey.Esc;
                                break;
                            // The digits 1 to 9 use codes 49 to 57 in order, and 0 follows at 48;
                            // for example, code 53 gives N5.
                            case 49:
                                customName = ButtonKey.N1;
                                break;
                            case 50:
                                customName = ButtonKey.N2;
                                break;
                            case 51:
                                customName = ButtonKey.N3;
                                break;
                            case 52:
                                customName = ButtonKey.N4;
                                break;
                            case 53:
                                customName = ButtonKey.N5;
                                break;
                            case 54:
                                customName = ButtonKey.N6;
                                break;
                            case 55:
                                customName = ButtonKey.N7;
                                break;
                            case 56:
                                customName = ButtonKey.N8;
                                break;
                            case 57:
                                customName = ButtonKey.N9;
                                break;
                            case 48:
                                customName = ButtonKey.N0;
                                break;
                            // Tab, Enter and Backspace use the small codes 9, 13 and 8.
                            case 9:
                                customName = ButtonKey.Tab;
                                break;
                            case 13:
                                customName = ButtonKey.Enter;
                                break;
                            case 8:
                                customName = ButtonKey.Backspace;
                                break;
                            // These punctuation names come from codes spread above the letter
                            // range: 106 Asterisk, 188 Comma, 189 Dash, 190 Dot.
                            case 106:
                                customName = ButtonKey.Asterisk;
                                break;
                            case 189:
                                customName = ButtonKey.Dash;
                                break;
                            case 190:
                                customName = ButtonKey.Dot;
                                break;
                            case 91:
                                customName = ButtonKey.StartScreen;
                                break;
                            // Code 117 lies between F5 (116) and F7 (118) in this table, yet it
                            // returns OK, so no keyCode here produces an F6 name.
                            case 117:
                                customName = ButtonKey.OK;
                                break;
                            // Home and End sit at 36 and 35, with PageUp 33 and PageDown 34
                            // between them.
                            case 36:
                                customName = ButtonKey.Home;
                                break;
                            case 33:
                                customName = ButtonKey.PageUp;
                                break;
                            case 34:
                                customName = ButtonKey.PageDown;
                                break;
                            case 35:
                                customName = ButtonKey.End;
                                break;
                            // F1 to F5 take codes 112 to 116, one per step; for example, 114 gives
                            // F3.
                            case 112:
                                customName = ButtonKey.F1;
                                break;
                            case 113:
                                customName = ButtonKey.F2;
                                break;
                            case 114:
                                customName = ButtonKey.F3;
                                break;
                            case 115:
                                customName = ButtonKey.F4;
                                break;
                            case 116:
                                customName = ButtonKey.F5;
                                break;
                            // From F7 onward the mapping resumes one code per key up to F12 at
                            // 123.
                            case 118:
                                customName = ButtonKey.F7;
                                break;
                            case 119:
                                customName = ButtonKey.F8;
                                break;
                            case 120:
                                customName = ButtonKey.F9;
                                break;
                            case 121:
                                customName = ButtonKey.F10;
                                break;
                            case 122:
                                customName = ButtonKey.F11;
                                break;
                            case 123:
                                customName = ButtonKey.F12;
                                break;
                            // Space is code 32, so it sits below the digit codes.
                            case 32:
                                customName = ButtonKey.Space;
                                break;
                            case 188:
                                customName = ButtonKey.Comma;
                                break;
                            // The letters run from 65 (A) to 90 (Z), one code per letter, and are
                            // listed in keyboard-row order, not alphabetical order; for example,
                            // 81 gives Q and 77 gives M.
                            case 79:
                                customName = ButtonKey.O;
                                break;
                            case 80:
                                customName = ButtonKey.P;
                                break;
                            case 76:
                                customName = ButtonKey.L;
                                break;
                            case 81:
                                customName = ButtonKey.Q;
                                break;
                            case 87:
                                customName = ButtonKey.W;
                                break;
                            case 69:
                                customName = ButtonKey.E;
                                break;
                            case 82:
                                customName = ButtonKey.R;
                                break;
                            case 84:
                                customName = ButtonKey.T;
                                break;
                            case 89:
                                customName = ButtonKey.Y;
                                break;
                            case 85:
                                customName = ButtonKey.U;
                                break;
                            case 73:
                                customName = ButtonKey.I;
                                break;
                            case 65:
                                customName = ButtonKey.A;
                                break;
                            case 83:
                                customName = ButtonKey.S;
                                break;
                            case 68:
                                customName = ButtonKey.D;
                                break;
                            case 70:
                                customName = ButtonKey.F;
                                break;
                            case 71:
                                customName = ButtonKey.G;
                                break;
                            case 72:
                                customName = ButtonKey.H;
                                break;
                            case 74:
                                customName = ButtonKey.J;
                                break;
                            case 75:
                                customName = ButtonKey.K;
                                break;
                            case 90:
                                customName = ButtonKey.Z;
                                break;
                            case 88:
                                customName = ButtonKey.X;
                                break;
                            case 67:
                                customName = ButtonKey.C;
                                break;
                            case 86:
                                customName = ButtonKey.V;
                                break;
                            case 66:
                                customName = ButtonKey.B;
                                break;
                            case 78:
                                customName = ButtonKey.N;
                                break;
                            case 77:
                                customName = ButtonKey.M;
                                break;
                            // F13 to F24 continue straight after F12, taking codes 124 to 135; for
                            // example, 130 gives F19.
                            case 124:
                                customName = ButtonKey.F13;
                                break;
                            case 125:
                                customName = ButtonKey.F14;
                                break;
                            case 126:
                                customName = ButtonKey.F15;
                                break;
                            case 127:
                                customName = ButtonKey.F16;
                                break;
                            case 128:
                                customName = ButtonKey.F17;
                                break;
                            case 129:
                                customName = ButtonKey.F18;
                                break;
                            case 130:
                                customName = ButtonKey.F19;
                                break;
                            case 131:
                                customName = ButtonKey.F20;
                                break;
                            case 132:
                                customName = ButtonKey.F21;
                                break;
                            case 133:
                                customName = ButtonKey.F22;
                                break;
                            case 134:
                                customName = ButtonKey.F23;
                                break;
                            case 135:
                                customName = ButtonKey.F24;
                                break;
                            // Any flag-0 code outside the listed set, for example 200 or a
                            // negative value, is named UserDefine instead of being left empty.
                            default:
                                customName = ButtonKey.UserDefine;
                                break;
                        }

                        // This break leaves the outer switch as well, since the inner switch has
                        // already set the name.
                        break;
                    // Flags 1 and 2 both return an empty string on purpose, the same result an
                    // unknown flag gives; a caller cannot tell these three apart by the return
                    // value alone.
                    case 1:
                        customName = string.Empty;

                        break;
                    case 2:
                        customName = string.Empty;

                        break;
                    // Flag 3 is the second category that reads keyCode, and unlike flag 0 its
                    // fallback is a real name (Scan) rather than UserDefine.
                    case 3:
                        switch (keyCode)
                        {
                            // Two codes lead to each side: 252 and 13 both give ScanRight, 253 and
                            // 3 both give ScanLeft, and 254 gives plain Scan.
                            case 254:
                                customName = ButtonKey.Scan;
                                break;
                            case 252:
                                customName = ButtonKey.ScanRight;
                                break;
                            case 253:
                                customName = ButtonKey.ScanLeft;
                                break;
                            // Code 3 here is read only under flag 3; under flag 0 the same number
                            // has no entry and would give UserDefine.
                            case 3:
                                customName = ButtonKey.ScanLeft;
                                break;
                            // Code 13 is Enter under flag 0 but ScanRight under flag 3, so the
                            // flag must be checked before the code is interpreted.
                            case 13:
                                customName = ButtonKey.ScanRight;
                                break;
                            // Every other flag-3 code, including 0, shows as plain Scan, so this
                            // category never returns an empty string.
                            default:
                                customName = ButtonKey.Scan;
                                break;
                        }

                        break;
                    // Flags 4 to 13 each name one fixed key by themselves; keyCode is ignored, so
                    // flag 4 with code 0 or with code 65 both give VolumeDown.
                    case 4:
                        customName = ButtonKey.VolumeDown;
                        break;

                    case 5:
                        customName = ButtonKey.VolumeUp;
                        break;

                    // Camera, like the volume keys, depends on the flag value alone.
                    case 6:
                        customName = ButtonKey.Camera;
                        break;

                    // The two backlight-step names take adjacent flags 7 and 8.
                    case 7:
                        customName = ButtonKey.BacklightUp;
                        break;

                    case 8:
                        customName = ButtonKey.BacklightDown;
                        break;

                    // KeypadLock comes from flag 9 and is separate from keyLock: a keyLock of 1
                    // returns "None" before this flag is ever read.
                    case 9:
                        customName = ButtonKey.KeypadLock;
                        break;

                    // The phone-related names follow in order: flag 10 PushToTalk, 11 PhoneSend,
                    // 12 PhoneEnd.
                    case 10:
                        customName = ButtonKey.PushToTalk;
                        break;

                    case 11:
                        customName = ButtonKey.PhoneSend;
                        break;

                    case 12:
                        customName = ButtonKey.PhoneEnd;
                        break;

                    // Flag 13 repeats the Backlight name that flag 0 gives for code 237.
                    case 13:
                        customName = ButtonKey.Backlight;
                        break;
                }
                // Reached from every path except the lock check; the value is a ButtonKey name, or
                // an empty string for flags 1, 2 and any unmatched flag.
                return customName;
            }

        
        #endregion
        #endregion
    }
}
