/*
 * Supplies the button-assignment data for one family of handheld keypads: the key names a user may
 * pick for a button, and the default mapping of physical keys to button IDs in two modes, normal
 * and function. The product ID is fixed at construction. The keypad type must be set through
 * SetKeypadType before LoadDefaultButtons runs, because that method switches on it to choose
 * between a numeric and a QWERTY table. Each default entry pairs a mode, a scan-key string, a
 * button ID and an image, and is appended through ButtonAssignamentIndexHelper in table order.
 * Lookup, classification and the conversions between a ButtonInfo and system info are passed on to
 * CP60MapHelper. Device reading and writing are virtual members whose base versions throw.
 */
using System;
using System.Collections.Generic;
using ButtonAssignment.Setting;
using ButtonAssignment.ButtonControl.Default;
using Helper.Platform;
using ButtonAssignment.ButtonControl.Button;
using ButtonAssignment.ButtonControl.Helper;
using ButtonAssignment.Properties;

namespace ButtonAssignment.ButtonControl.Hardware
{
    /// <summary>
    /// Implements IButtonAssignamentHub with fixed answers for broadcast, mode count and lock
    /// state, a hard-coded option list and two hard-coded default tables. The product ID and keypad
    /// type are its only state, so one instance can serve repeated loads as long as the keypad type
    /// is set correctly before each one.
    /// </summary>
    public class CP60InfoPCImpl : IButtonAssignamentHub
    {
        /// <summary>
        /// Set once in the constructor and only read back by GetProductID; nothing in this class
        /// branches on it.
        /// </summary>
        protected ETalvavelProductID m_TalvavelProductID;
        /// <summary>
        /// Drives the switch in LoadDefaultButtons through GetKeypadType. Until SetKeypadType runs
        /// it holds the enum's default value, and any value other than Numeric or QWERTY makes that
        /// method return null.
        /// </summary>
        protected EKeypadType m_KeypadType;

        /// <summary>
        /// Only the product ID is taken here, not the keypad type, so callers need a separate
        /// SetKeypadType call before asking for defaults.
        /// </summary>
        public CP60InfoPCImpl(ETalvavelProductID talvavelProductID)
        {
            m_TalvavelProductID = talvavelProductID;
        }

        /// <summary>
        /// Returns the value given to the constructor; the class has no way to change it
        /// afterwards.
        /// </summary>
        public ETalvavelProductID GetProductID()
        {
            return m_TalvavelProductID;
        }

        /// <summary>
        /// Virtual, and LoadDefaultButtons reads the type through this method rather than the
        /// field. A derived class that overrides it therefore changes which default table is built,
        /// whether or not SetKeypadType was ever called.
        /// </summary>
        public virtual EKeypadType GetKeypadType()
        {
            return m_KeypadType;
        }

        /// <summary>
        /// Plain setter with no validation; an unsupported value is accepted here and only shows up
        /// later as a null result from LoadDefaultButtons.
        /// </summary>
        public void SetKeypadType(EKeypadType keypadType)
        {
            m_KeypadType = keypadType;
        }

        /// <summary>
        /// Constant true for every instance; no state or argument affects it.
        /// </summary>
        public bool EnableBroadcastEvent()
        {
            return true;
        }

        /// <summary>
        /// Fixed at two, matching the two modes this class builds defaults for, EKeyMode.NormalMode
        /// and EKeyMode.FunctionMode.
        /// </summary>
        public int GetKeypadModeCount()
        {
            return 2;
        }

        /// <summary>
        /// Constant true; it does not consult the keypad type, the product ID or any button.
        /// </summary>
        public bool IsSameLockedState()
        {
            return true;
        }

        /// <summary>
        /// Builds a new array on every call, so a caller may change the result without affecting
        /// later calls. The arguments only decide whether Camera and PushToTalk are offered;
        /// everything else is the same fixed list in a fixed order, whatever the keypad type.
        /// </summary>
        public string[] GetCustomOptionItems(EKeyMode keypadMode, EButtonID buttonID)
        {
            // The order of the Add calls is the order the caller receives, so inserting a key
            // anywhere shifts the index of every entry after it.
            List<string> customKeyNames = new List<string>();

            // The first twelve options, phone, start screen, OK and navigation keys, take indices
            // 0 to 11 ahead of the optional pair.
            customKeyNames.Add(ButtonKey.PhoneSend);
            customKeyNames.Add(ButtonKey.PhoneEnd);
            customKeyNames.Add(ButtonKey.StartScreen);
            customKeyNames.Add(ButtonKey.OK);
            customKeyNames.Add(ButtonKey.Home);
            customKeyNames.Add(ButtonKey.End);
            customKeyNames.Add(ButtonKey.Left);
            customKeyNames.Add(ButtonKey.Right);
            customKeyNames.Add(ButtonKey.Up);
            customKeyNames.Add(ButtonKey.Down);
            customKeyNames.Add(ButtonKey.PageUp);
            customKeyNames.Add(ButtonKey.PageDown);

            // Camera and PushToTalk are offered only in normal mode, and only for the three scan
            // buttons, the push-to-talk button or the camera button. Example: NormalMode with
            // ScanLeft yields 71 entries with Camera at index 12 and PushToTalk at 13.
            // FunctionMode with ScanLeft, or NormalMode with Up, yields 69 entries with VolumeUp
            // at index 12.
            if (keypadMode == EKeyMode.NormalMode && (buttonID == EButtonID.Scan || buttonID == EButtonID.ScanLeft || buttonID == EButtonID.ScanRight || buttonID == EButtonID.PushToTalk || buttonID == EButtonID.Camera))
            {
                customKeyNames.Add(ButtonKey.Camera);
                customKeyNames.Add(ButtonKey.PushToTalk);
            }

            // Everything from here to the end is added for every mode and button, after the
            // optional pair.
            customKeyNames.Add(ButtonKey.VolumeUp);
            customKeyNames.Add(ButtonKey.VolumeDown);
            customKeyNames.Add(ButtonKey.BacklightUp);
            customKeyNames.Add(ButtonKey.BacklightDown);

            customKeyNames.Add(ButtonKey.Backspace);
            customKeyNames.Add(ButtonKey.Enter);
            customKeyNames.Add(ButtonKey.Esc);
            customKeyNames.Add(ButtonKey.Tab);
            customKeyNames.Add(ButtonKey.Shift);

            customKeyNames.Add(ButtonKey.Dash);
            customKeyNames.Add(ButtonKey.Dot);
            customKeyNames.Add(ButtonKey.Comma);
            customKeyNames.Add(ButtonKey.Asterisk);
            customKeyNames.Add(ButtonKey.Pound);

            customKeyNames.Add(ButtonKey.ExclamationMark);
            customKeyNames.Add(ButtonKey.At);
            customKeyNames.Add(ButtonKey.Dollar);
            customKeyNames.Add(ButtonKey.Percent);
            customKeyNames.Add(ButtonKey.ASCIICaret);
            customKeyNames.Add(ButtonKey.Ampersand);
            customKeyNames.Add(ButtonKey.LeftParenthesis);
            customKeyNames.Add(ButtonKey.RightParenthesis);

            customKeyNames.Add(ButtonKey.N1);
            customKeyNames.Add(ButtonKey.N2);
            customKeyNames.Add(ButtonKey.N3);
            customKeyNames.Add(ButtonKey.N4);
            customKeyNames.Add(ButtonKey.N5);
            customKeyNames.Add(ButtonKey.N6);
            customKeyNames.Add(ButtonKey.N7);
            customKeyNames.Add(ButtonKey.N8);
            customKeyNames.Add(ButtonKey.N9);
            customKeyNames.Add(ButtonKey.N0);

            customKeyNames.Add(ButtonKey.F1);
            customKeyNames.Add(ButtonKey.F2);
            customKeyNames.Add(ButtonKey.F3);
            customKeyNames.Add(ButtonKey.F4);
            customKeyNames.Add(ButtonKey.F5);
            customKeyNames.Add(ButtonKey.F6);
            customKeyNames.Add(ButtonKey.F7);
            customKeyNames.Add(ButtonKey.F8);
            customKeyNames.Add(ButtonKey.F9);
            customKeyNames.Add(ButtonKey.F10);
            customKeyNames.Add(ButtonKey.F11);
            customKeyNames.Add(ButtonKey.F12);
            customKeyNames.Add(ButtonKey.F13);
            customKeyNames.Add(ButtonKey.F14);
            customKeyNames.Add(ButtonKey.F15);
            customKeyNames.Add(ButtonKey.F16);
            customKeyNames.Add(ButtonKey.F17);
            customKeyNames.Add(ButtonKey.F18);
            customKeyNames.Add(ButtonKey.F19);
            customKeyNames.Add(ButtonKey.F20);
            customKeyNames.Add(ButtonKey.F21);
            customKeyNames.Add(ButtonKey.F22);
            customKeyNames.Add(ButtonKey.F23);
            customKeyNames.Add(ButtonKey.F24);
            // UserDefine is always the last entry, at index 68 or 70, depending on whether the
            // Camera and PushToTalk pair was added.
            customKeyNames.Add(ButtonKey.UserDefine);

            // ToArray copies the entries into a fresh array of exactly the size added, 69 or 71.
            return customKeyNames.ToArray();
        }

        /// <summary>
        /// Builds the default key table for the current keypad type. Each AppendDefaultButton call
        /// adds one entry pairing a mode, a scan-key string, a button ID and an image. Most scan
        /// keys appear once per mode, so one physical key can carry two defaults: on both keypad
        /// types "0A" is Up in normal mode and PageUp in function mode. Unsupported types give null
        /// rather than an empty list.
        /// </summary>
        public List<ButtonInfo> LoadDefaultButtons()
        {
            // Runs before the switch, so it happens even when the keypad type is unsupported and
            // the method returns null.
            ButtonInfoHelper.ClearDefaultButtonImage();

            // A new list for each call; nothing from an earlier load is kept in this object.
            List<ButtonInfo> list = new List<ButtonInfo>();

            // Read through the virtual getter, so an override in a derived class decides which
            // table follows.
            EKeypadType keypadType = GetKeypadType();

            switch (keypadType)
            {
                // Numeric table: 30 normal-mode entries (20 named keys plus ten digits), then 24
                // function-mode entries, 54 in all. The digit button IDs do not follow scan-key
                // order: N1 sits on "11", N7 on "21" and N0 on "2A".
                case EKeypadType.Numeric:
                    #region Normal Mapping

                    #region CP60/CP70/CK30/CK31/CN30/CN31
                    //"Alt + 7->Send",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "01", EButtonID.PhoneSend, Resources.phone_send_taurus);
                    //"Alt + 8->End",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "02", EButtonID.PhoneEnd, Resources.phone_end_taurus);
                    //"GroupA Off",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "FE", EButtonID.Scan, Resources.scan_taurus);
                    //"F1",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "03", EButtonID.ScanLeft, Resources.scan_left_taurus);
                    //"F2",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "0D", EButtonID.ScanRight, Resources.scan_right_taurus);
                    //"Alt + 1->Application",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "15", EButtonID.PushToTalk, Resources.application_taurus);
                    //"Alt + U->VolumeUp",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "04", EButtonID.VolumeUp, Resources.volume_up_taurus);
                    //"Alt + D->VolumeDown",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "05", EButtonID.VolumeDown, Resources.volume_down_taurus);
                    //"Alt + L->ArrowLeft",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "09", EButtonID.Left, Resources.arrow_left_taurus);
                    //"Alt + I->ArrowUp",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "0A", EButtonID.Up, Resources.arrow_up_taurus);
                    //"Alt + K->ArrowDown",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "0B", EButtonID.Down, Resources.arrow_down_taurus);
                    //"Alt + R->ArrowRight",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "0C", EButtonID.Right, Resources.arrow_right_taurus);
                    //"Alt + Z->Esc",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "10", EButtonID.Esc, Resources.esc_taurus);
                    //"Alt + H->Backspace",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "1C", EButtonID.Backspace, Resources.backspace_taurus);
                    //"Alt + T-> Tab",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "18", EButtonID.Tab, Resources.tab_taurus);
                    //"Alt + Q-> Enter",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "24", EButtonID.Enter, Resources.enter_taurus);
                    //"Alt + 8->Asterisk(*)",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "28", EButtonID.Asterisk, Resources.asterisk_taurus);
                    //"Alt + 9->-",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "29", EButtonID.Dash, Resources.dash_taurus);
                    //"Alt + M->.",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "2B", EButtonID.Dot, Resources.dot_taurus);
                    //"Alt + N->#",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "2C", EButtonID.Pound, Resources.pound_taurus);

                    //"7",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "11", EButtonID.N1, Resources.num_1_taurus);
                    //"8",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "12", EButtonID.N2, Resources.num_2_taurus);
                    //"9",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "13", EButtonID.N3, Resources.num_3_taurus);
                    //"4",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "19", EButtonID.N4, Resources.num_4_taurus);
                    //"5",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "1A", EButtonID.N5, Resources.num_5_taurus);
                    //"6",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "1B", EButtonID.N6, Resources.num_6_taurus);
                    //"1",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "21", EButtonID.N7, Resources.num_7_taurus);
                    //"2",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "22", EButtonID.N8, Resources.num_8_taurus);
                    //"3",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "23", EButtonID.N9, Resources.num_9_taurus);
                    //"0",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "2A", EButtonID.N0, Resources.num_0_taurus);
                    #endregion
                    #endregion

                    #region Function Mapping

                    #region CP60/CP70/CK30/CK31/CN30/CN31
                    // Function-mode entries reuse the normal-mode scan keys and images, so a key
                    // keeps its picture while gaining a second meaning; here the key drawn as
                    // phone send becomes StartScreen. The keys used for Scan, ScanLeft, ScanRight,
                    // PushToTalk, VolumeUp and VolumeDown in normal mode ("FE", "03", "0D", "15",
                    // "04", "05") get no function-mode entry on this keypad.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "01", EButtonID.StartScreen, Resources.phone_send_taurus);
                    // "02", PhoneEnd in normal mode, becomes OK in function mode and keeps the
                    // phone end image.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "02", EButtonID.OK, Resources.phone_end_taurus);
                    //"→Home"
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "09", EButtonID.Home, Resources.arrow_left_taurus);
                    //"→PageUp",            
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "0A", EButtonID.PageUp, Resources.arrow_up_taurus);
                    //"→PageDown",            
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "0B", EButtonID.PageDown, Resources.arrow_down_taurus);
                    //"→End"
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "0C", EButtonID.End, Resources.arrow_right_taurus);
                    //"→Esc",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "10", EButtonID.Esc, Resources.esc_taurus);
                    // "1C" is Backspace in normal mode and KeypadLock in function mode, still
                    // shown with the backspace image.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "1C", EButtonID.KeypadLock, Resources.backspace_taurus);
                    //"→Tab",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "18", EButtonID.Tab, Resources.tab_taurus);
                    //"→CarriageReturn",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "24", EButtonID.Enter, Resources.enter_taurus);
                    //"Alt + Up",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "28", EButtonID.BacklightUp, Resources.asterisk_taurus);
                    //"Alt + Down",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "2C", EButtonID.BacklightDown, Resources.pound_taurus);

                    //"→F1",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "11", EButtonID.F1, Resources.num_1_taurus);
                    //"→F2",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "12", EButtonID.F2, Resources.num_2_taurus);
                    //"→F3",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "13", EButtonID.F3, Resources.num_3_taurus);
                    //"→F4",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "19", EButtonID.F4, Resources.num_4_taurus);
                    //"→F5",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "1A", EButtonID.F5, Resources.num_5_taurus);
                    //"→F6",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "1B", EButtonID.F6, Resources.num_6_taurus);
                    //"→F7",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "21", EButtonID.F7, Resources.num_7_taurus);
                    //"→F8",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "22", EButtonID.F8, Resources.num_8_taurus);
                    //"→F9",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "23", EButtonID.F9, Resources.num_9_taurus);
                    //"→F10",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "29", EButtonID.F10, Resources.dash_taurus);
                    //"→F11",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "2A", EButtonID.F11, Resources.num_0_taurus);
                    //"→F12",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "2B", EButtonID.F12, Resources.dot_taurus);
                    #endregion
                    #endregion
                    // Leaves the switch holding the 54 numeric entries, which the final return
                    // hands back.
                    break;
                // QWERTY table: 47 normal-mode entries (21 named keys plus A to Z) and 37
                // function-mode entries, 84 in all. The scan keys are shared with the numeric
                // table but their meanings are not: "11" is N1 on the numeric keypad and Space
                // here, and "2A" is N0 there and E here. Loading with the wrong keypad type
                // therefore gives wrong labels rather than an error.
                case EKeypadType.QWERTY:
                    #region Normal Mapping

                    #region TigerP1/TigerP2
                    //"Alt + i->Send",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "01", EButtonID.PhoneSend, Resources.phone_send_taurus);
                    //"Alt + o->End",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "02", EButtonID.PhoneEnd, Resources.phone_end_taurus);
                    //"GroupA Off",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "FE", EButtonID.Scan, Resources.scan_taurus);
                    //"F1",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "03", EButtonID.ScanLeft, Resources.scan_left_taurus);
                    //"F2",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "0D", EButtonID.ScanRight, Resources.scan_right_taurus);
                    //"Alt + d->Application",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "15", EButtonID.PushToTalk, Resources.application_taurus);
                    //"Alt + y->VolumeUp",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "04", EButtonID.VolumeUp, Resources.volume_up_taurus);
                    // Like each entry from PhoneSend through Right in this block, VolumeDown on
                    // "05" uses the same scan key and button ID as the numeric table.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "05", EButtonID.VolumeDown, Resources.volume_down_taurus);
                    // "09" is Left here and Home in function mode below, the same pairing as on
                    // the numeric keypad.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "09", EButtonID.Left, Resources.arrow_left_taurus);
                    //"Alt + j->ArrowUp",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "0A", EButtonID.Up, Resources.arrow_up_taurus);
                    //"Alt + m->ArrowDown",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "0B", EButtonID.Down, Resources.arrow_down_taurus);
                    //"Alt + n->ArrowRight",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "0C", EButtonID.Right, Resources.arrow_right_taurus);
                    //"Alt + Tab",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "18", EButtonID.Tab, Resources.tab_taurus);
                    //"Alt + BackSpace",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "1C", EButtonID.Backspace, Resources.backspace_taurus);
                    //"Alt + Esc",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "10", EButtonID.Esc, Resources.esc_taurus);
                    //"Alt + Space",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "11", EButtonID.Space, Resources.space_taurus);
                    //"Alt + Enter",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "24", EButtonID.Enter, Resources.enter_taurus);
                    //"Alt + @",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "3F", EButtonID.At, Resources.at_taurus);
                    //"Alt + &",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "21", EButtonID.Ampersand, Resources.ampersand_taurus);
                    //"Alt + .",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "22", EButtonID.Dot, Resources.dot_taurus);
                    //"Alt + ,",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "23", EButtonID.Comma, Resources.comma_taurus);
                    //"Alt + a",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "30", EButtonID.A, Resources.letter_a_taurus);
                    //"Alt + b",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "3C", EButtonID.B, Resources.letter_b_taurus);
                    //"Alt + c",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "3A", EButtonID.C, Resources.letter_c_taurus);
                    //"Alt + d",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "32", EButtonID.D, Resources.letter_d_taurus);
                    //"Alt + e",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "2A", EButtonID.E, Resources.letter_e_taurus);
                    //"Alt + f",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "33", EButtonID.F, Resources.letter_f_taurus);
                    //"Alt + g",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "34", EButtonID.G, Resources.letter_g_taurus);
                    //"Alt + h",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "35", EButtonID.H, Resources.letter_h_taurus);
                    //"Alt + i",                                                                                                        
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "2F", EButtonID.I, Resources.letter_i_taurus);
                    //"Alt + j",                                                                                                        
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "36", EButtonID.J, Resources.letter_j_taurus);
                    //"Alt + k",                                                                                                        
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "37", EButtonID.K, Resources.letter_k_taurus);
                    //"Alt + l",                                                                                                        
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "27", EButtonID.L, Resources.letter_l_taurus);
                    //"Alt + m",                                                                                                        
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "3E", EButtonID.M, Resources.letter_m_taurus);
                    //"Alt + n",                                                                                                        
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "3D", EButtonID.N, Resources.letter_n_taurus);
                    //"Alt + o",                                                                                                        
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "25", EButtonID.O, Resources.letter_o_taurus);
                    //"Alt + p",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "26", EButtonID.P, Resources.letter_p_taurus);
                    //"Alt + q",                                                                                                        
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "28", EButtonID.Q, Resources.letter_q_taurus);
                    //"Alt + r",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "2B", EButtonID.R, Resources.letter_r_taurus);
                    //"Alt + s",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "31", EButtonID.S, Resources.letter_s_taurus);
                    //"Alt + t",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "2C", EButtonID.T, Resources.letter_t_taurus);
                    //"Alt + u",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "2E", EButtonID.U, Resources.letter_u_taurus);
                    //"Alt + v",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "3B", EButtonID.V, Resources.letter_v_taurus);
                    //"Alt + w",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "29", EButtonID.W, Resources.letter_w_taurus);
                    //"Alt + x",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "39", EButtonID.X, Resources.letter_x_taurus);
                    //"Alt + y",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "2D", EButtonID.Y, Resources.letter_y_taurus);
                    //"Alt + z",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.NormalMode, "38", EButtonID.Z, Resources.letter_z_taurus);
                    #endregion

                    #endregion

                    #region Function Mapping

                    #region TigerP1/TigerP2
                    //"→INS",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "01", EButtonID.StartScreen, Resources.phone_send_taurus);
                    //"→DEL",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "02", EButtonID.OK, Resources.phone_end_taurus);
                    //"→Home"
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "09", EButtonID.Home, Resources.arrow_left_taurus);
                    //"→PgUp",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "0A", EButtonID.PageUp, Resources.arrow_up_taurus);
                    //"→PgDn",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "0B", EButtonID.PageDown, Resources.arrow_down_taurus);
                    //"→End"
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "0C", EButtonID.End, Resources.arrow_right_taurus);
                    //"→Tab",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "18", EButtonID.Tab, Resources.tab_taurus);
                    //"→Backspace",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "1C", EButtonID.Backspace, Resources.backspace_taurus);
                    //"→Esc",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "10", EButtonID.Esc, Resources.esc_taurus);
                    //"→Space",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "11", EButtonID.Space, Resources.space_taurus);
                    //"→Enter",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "24", EButtonID.Enter, Resources.enter_taurus);
                    //"→F11",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "22", EButtonID.BacklightUp, Resources.dot_taurus);
                    //"→F12",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "23", EButtonID.BacklightDown, Resources.comma_taurus);

                    //"→q",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "28", EButtonID.F1, Resources.letter_q_taurus);
                    //"→w",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "29", EButtonID.F2, Resources.letter_w_taurus);
                    //"→e",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "2A", EButtonID.F3, Resources.letter_e_taurus);
                    //"→r",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "2B", EButtonID.F4, Resources.letter_r_taurus);
                    //"→t",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "2C", EButtonID.F5, Resources.letter_t_taurus);
                    //"→y",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "2D", EButtonID.F6, Resources.letter_y_taurus);
                    //"→u",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "2E", EButtonID.F7, Resources.letter_u_taurus);
                    //"→i",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "2F", EButtonID.F8, Resources.letter_i_taurus);
                    //"→o",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "25", EButtonID.F9, Resources.letter_o_taurus);
                    //"→p",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "26", EButtonID.F10, Resources.letter_p_taurus);
                    //"→a",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "30", EButtonID.F11, Resources.letter_a_taurus);
                    //"→s",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "31", EButtonID.F12, Resources.letter_s_taurus);
                    //"→d",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "32", EButtonID.F13, Resources.letter_d_taurus);
                    //"→f",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "33", EButtonID.F14, Resources.letter_f_taurus);
                    //"→g",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "34", EButtonID.F15, Resources.letter_g_taurus);
                    //"→h",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "35", EButtonID.F16, Resources.letter_h_taurus);
                    //"→j",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "36", EButtonID.F17, Resources.letter_j_taurus);
                    //"→k",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "37", EButtonID.F18, Resources.letter_k_taurus);
                    //"→l",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "27", EButtonID.F19, Resources.letter_l_taurus);
                    //"→z",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "38", EButtonID.F20, Resources.letter_z_taurus);
                    //"→x",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "39", EButtonID.F21, Resources.letter_x_taurus);
                    //"→c",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "3A", EButtonID.F22, Resources.letter_c_taurus);
                    //"→v",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "3B", EButtonID.F23, Resources.letter_v_taurus);
                    //"→b",
                    ButtonAssignamentIndexHelper.AppendDefaultButton(list, EKeyMode.FunctionMode, "3C", EButtonID.F24, Resources.letter_b_taurus);
                    #endregion

                    #endregion
                    // In the function-mode part above, the 24 letters other than n and m ("3D",
                    // "3E") become F1 to F24 in keyboard-row order from q to b. "22" and "23", Dot
                    // and Comma in normal mode, become BacklightUp and BacklightDown. "3F" At,
                    // "21" Ampersand and the scan and volume keys have no function-mode entry.
                    break;
                // Any keypad type besides Numeric and QWERTY lands here, including the field's
                // default value if SetKeypadType was never called and that value is neither.
                default:
                    // Null, not an empty list, so callers must check before iterating; the empty
                    // list created above is dropped.
                    return null;
            }

            // Entries come back in append order: all normal-mode entries of the chosen table
            // first, then all function-mode ones.
            return list;
        }

        /// <summary>
        /// Virtual; this base version throws System.Exception on every call, so reading from a
        /// device works only through a derived class that overrides it.
        /// </summary>
        public virtual List<ButtonInfo> ReadButtonsFromDevice()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Like ReadButtonsFromDevice: virtual, and the base version throws before looking at the
        /// list, so it never returns a count here.
        /// </summary>
        public virtual int WriteButtons2Device(List<ButtonInfo> list)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Passes all three arguments unchanged to CP60MapHelper; this instance's keypad type and
        /// product ID play no part in the lookup.
        /// </summary>
        public ButtonInfo GetDefaultButton(EKeyMode keypadMode, string scanKey, EButtonID buttonID)
        {
            return CP60MapHelper.GetDefaultButton(keypadMode, scanKey, buttonID);
        }

        /// <summary>
        /// The classification comes from CP60MapHelper alone, for the given button.
        /// </summary>
        public EButtonType GetButtonType(ButtonInfo button)
        {
            return CP60MapHelper.GetButtonType(button);
        }

        /// <summary>
        /// Returns whatever CP60MapHelper.GetCustomName gives for this button, with no change.
        /// </summary>
        public string GetCustomName(ButtonInfo button)
        {
            return CP60MapHelper.GetCustomName(button);
        }

        /// <summary>
        /// Each of the three Update methods forwards to a CP60MapHelper counterpart and returns its
        /// bool unchanged; this class adds no checks of its own.
        /// </summary>
        public bool UpdateToSystemInfo(ButtonInfo button)
        {
            return CP60MapHelper.UpdateButtonInfoToSystemInfo(button);
        }

        /// <summary>
        /// Maps to UpdateButtonInfoByCustomName; the helper's method names differ from this
        /// class's.
        /// </summary>
        public bool UpdateByCustomName(ButtonInfo button)
        {
            return CP60MapHelper.UpdateButtonInfoByCustomName(button);
        }

        /// <summary>
        /// Forwards to UpdateButtonInfoFromSystemInfo, the counterpart of the call in
        /// UpdateToSystemInfo.
        /// </summary>
        public bool UpdateFromSystemInfo(ButtonInfo button)
        {
            return CP60MapHelper.UpdateButtonInfoFromSystemInfo(button);
        }

        /// <summary>
        /// Virtual with an empty body, so calling it on this class does nothing unless a derived
        /// class overrides it.
        /// </summary>
        public virtual void StopGSensorRotate()
        {
        }
        /// <summary>
        /// Also an empty virtual body; calling it here has no effect.
        /// </summary>
        public virtual void ResetGSensorRotate()
        {
        }

        /// <summary>
        /// Returns null rather than a list, so callers must handle the null case.
        /// </summary>
        public List<ButtonOEMCodeInfo> LoadDefaultButtonOEMCodes()
        {
            return null;
        }

        /// <summary>
        /// Ignores its argument and returns 0 without writing anything.
        /// </summary>
        public int WriteButtonOEMCodes(List<ButtonOEMCodeInfo> buttonOEMCodes)
        {
            return 0;
        }

        /// <summary>
        /// Returns null, like LoadDefaultButtonOEMCodes, so a read gives no list either.
        /// </summary>
        public List<ButtonOEMCodeInfo> ReadButtonOEMCodes()
        {
            return null;
        }
    }
}
