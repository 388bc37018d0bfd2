/*
 * Implements IButtonAssignamentHub for one product ID and a keypad type that is set after
 * construction. It supplies the factory default button tables, the list of options offered for
 * custom assignment, and lookups for individual buttons. The keypad type is stored by
 * SetKeypadType and read back through the virtual GetKeypadType. It drives both GetKeypadModeCount
 * and LoadDefaultButtons, so it must be set before either is called, and the two stay in step.
 * Types with two modes get NormalMode and FunctionMode tables, and types with one mode get only
 * NormalMode. Lookups, type and name queries and the ButtonInfo/system-info updates are passed
 * straight to CP60MapHelper, while device reads and writes, OEM-code I/O and G-sensor rotation are
 * virtual members that do no device I/O in this class.
 */
using System;
using System.Collections.Generic;
using Helper.Platform;
using ButtonAssignment.ButtonControl.Helper;
using ButtonAssignment.ButtonControl.Default;
using ButtonAssignment.Setting;


namespace ButtonAssignment.ButtonControl.Hardware
{
    /// <summary>
    /// Holds only two fields, the product ID and the keypad type. Every other answer is either a
    /// fixed table rebuilt on each call or a forward to CP60MapHelper, so instances of this class
    /// differ only through those two fields and any overrides of the virtual members.
    /// </summary>
    public class TaurusInfoPCImpl : IButtonAssignamentHub
    {
        #region Attribute

        /// <summary>
        /// Set by the constructor and returned by GetProductID. Nothing else in this class reads
        /// it, so the default tables and option lists below depend on the keypad type and button ID
        /// alone, never on the product.
        /// </summary>
        protected ETalvavelProductID m_TalvavelProductID;
        /// <summary>
        /// The constructor does not set this, so it holds default(EKeypadType) until SetKeypadType
        /// runs. If that value matches none of the cases below, GetKeypadModeCount returns 0 and
        /// LoadDefaultButtons returns an empty list. It is protected, so a subclass can also write
        /// it directly.
        /// </summary>
        protected EKeypadType m_KeypadType;

        #endregion

        #region Constructor

        /// <summary>
        /// Takes only the product ID. A caller that needs keypad-dependent results must call
        /// SetKeypadType before asking for mode counts or default buttons.
        /// </summary>
        public TaurusInfoPCImpl(ETalvavelProductID talvavelProductID)
        {
            m_TalvavelProductID = talvavelProductID;
        }
        #endregion

        #region IButtonAssignamentHub members

        /// <summary>
        /// Returns the value given to the constructor. This class has no public setter for it.
        /// </summary>
        public ETalvavelProductID GetProductID()
        {
            return m_TalvavelProductID;
        }

        /// <summary>
        /// Virtual, and GetKeypadModeCount and LoadDefaultButtons both call this method rather than
        /// reading the field. An override that works out the type another way therefore changes
        /// both results together, and SetKeypadType then only affects the stored field.
        /// </summary>
        public virtual EKeypadType GetKeypadType()
        {
            return m_KeypadType;
        }

        /// <summary>
        /// A plain assignment with no check and no reload. A list already built by
        /// LoadDefaultButtons is not refreshed, so it has to be fetched again after the type
        /// changes. Any enum value is accepted, including one that has no case in the switches
        /// below.
        /// </summary>
        public void SetKeypadType(EKeypadType keypadType)
        {
            m_KeypadType = keypadType;
        }

        /// <summary>
        /// Constant true for every product ID and keypad type. The method is not virtual, so a
        /// subclass can only hide it, not override it.
        /// </summary>
        public bool EnableBroadcastEvent()
        {
            return true;
        }

        /// <summary>
        /// Returns the number of key modes the keypad type has, matching the blocks
        /// LoadDefaultButtons builds. Key30 and Key38 give 2 (NormalMode plus FunctionMode), the
        /// three Key53 types give 1 (NormalMode only), and any other value gives 0. A new keypad
        /// type has to be added here and in LoadDefaultButtons together, or the count and the table
        /// disagree.
        /// </summary>
        public int GetKeypadModeCount()
        {
            // Switches on GetKeypadType() rather than the field. For example, an override that
            // returns Key53VT yields 1 even if SetKeypadType had stored Key30.
            switch (GetKeypadType())
            {
                case EKeypadType.Key30:
                case EKeypadType.Key38:
                    return 2;
                case EKeypadType.Key53VT:
                case EKeypadType.Key53TN5250:
                case EKeypadType.Key53TN3270:
                    return 1;
                // Unknown or unset types return 0 rather than throwing, so callers see no modes at
                // all, which matches the empty default list.
                default:
                    return 0;
            }

        }
     
        /// <summary>
        /// Constant true regardless of keypad type or product. Like EnableBroadcastEvent, it is not
        /// virtual.
        /// </summary>
        public bool IsSameLockedState()
        {
            return true;
        }
  
        /// <summary>
        /// Builds a new array on every call, so the caller owns it. The result depends only on
        /// buttonID, because keypadMode is not read. The order is fixed: twelve navigation and
        /// phone keys, then PushToTalk only for five button IDs, then volume, backlight, editing
        /// and symbol keys, the digits, F1 to F24, and UserDefine last. For EButtonID.Scan that
        /// gives 70 entries with PushToTalk at index 12. For EButtonID.Enter it gives 69 entries,
        /// and VolumeUp moves up to index 12.
        /// </summary>
        public string[] GetCustomOptionItems( EKeyMode keypadMode, EButtonID buttonID)
        {
            // Entries are collected in a List and turned into an array only at the end, because
            // the optional PushToTalk entry makes the length vary between 69 and 70.
            List<string> list = new List<string>();
            // This first block of twelve navigation and phone keys is the same for every button
            // ID.
            list.Add(ButtonControl.Button.ButtonKey.PhoneSend);
            list.Add(ButtonControl.Button.ButtonKey.PhoneEnd);
            list.Add(ButtonControl.Button.ButtonKey.StartScreen);
            list.Add(ButtonControl.Button.ButtonKey.OK);
            list.Add(ButtonControl.Button.ButtonKey.Home );
            list.Add(ButtonControl.Button.ButtonKey.End);
            list.Add(ButtonControl.Button.ButtonKey.Left);
            list.Add(ButtonControl.Button.ButtonKey.Right);
            list.Add(ButtonControl.Button.ButtonKey.Up);
            list.Add(ButtonControl.Button.ButtonKey.Down);
            list.Add(ButtonControl.Button.ButtonKey.PageUp);
            list.Add(ButtonControl.Button.ButtonKey.PageDown);

            // Only Scan, ScanLeft, ScanRight, PushToTalk and Camera get the extra PushToTalk
            // option; arrows, digits and every other button never see it. Adding it here rather
            // than at the end keeps it directly after PageDown, and it shifts every later entry by
            // one.
            if (buttonID == EButtonID.Scan || buttonID == EButtonID.ScanLeft || buttonID == EButtonID.ScanRight ||
                buttonID == EButtonID.PushToTalk || buttonID == EButtonID.Camera)
            {
                list.Add(ButtonControl.Button.ButtonKey.PushToTalk);
            }

            // From here on, the entries are the same for every button: 22 volume, backlight,
            // editing and symbol keys, then digits, function keys and UserDefine.
            list.Add(ButtonControl.Button.ButtonKey.VolumeUp);
            list.Add(ButtonControl.Button.ButtonKey.VolumeDown);
            list.Add(ButtonControl.Button.ButtonKey.BacklightUp);
            list.Add(ButtonControl.Button.ButtonKey.BacklightDown);     
            list.Add(ButtonControl.Button.ButtonKey.Backspace);
            list.Add(ButtonControl.Button.ButtonKey.Enter);
            list.Add(ButtonControl.Button.ButtonKey.Esc);
            list.Add(ButtonControl.Button.ButtonKey.Tab);
            list.Add(ButtonControl.Button.ButtonKey.Shift);
            list.Add(ButtonControl.Button.ButtonKey.Dash);
            list.Add(ButtonControl.Button.ButtonKey.Dot);
            list.Add(ButtonControl.Button.ButtonKey.Comma);
            list.Add(ButtonControl.Button.ButtonKey.Asterisk);
            list.Add(ButtonControl.Button.ButtonKey.Pound);
            list.Add(ButtonControl.Button.ButtonKey.ExclamationMark);
            list.Add(ButtonControl.Button.ButtonKey.At);
            list.Add(ButtonControl.Button.ButtonKey.Dollar);
            list.Add(ButtonControl.Button.ButtonKey.Percent);
            list.Add(ButtonControl.Button.ButtonKey.ASCIICaret);
            list.Add(ButtonControl.Button.ButtonKey.Ampersand);
            list.Add(ButtonControl.Button.ButtonKey.LeftParenthesis);
            list.Add(ButtonControl.Button.ButtonKey.RightParenthesis);
            // Digits are added from 1 to 9, with 0 last.
            list.Add(ButtonControl.Button.ButtonKey.N1);
            list.Add(ButtonControl.Button.ButtonKey.N2);
            list.Add(ButtonControl.Button.ButtonKey.N3);
            list.Add(ButtonControl.Button.ButtonKey.N4);
            list.Add(ButtonControl.Button.ButtonKey.N5);
            list.Add(ButtonControl.Button.ButtonKey.N6);
            list.Add(ButtonControl.Button.ButtonKey.N7);
            list.Add(ButtonControl.Button.ButtonKey.N8);
            list.Add(ButtonControl.Button.ButtonKey.N9);
            list.Add(ButtonControl.Button.ButtonKey.N0);
            // F1 to F24 are offered whatever keypad type is set, although the default tables below
            // place at most F1 to F15 on physical keys.
            list.Add(ButtonControl.Button.ButtonKey.F1);
            list.Add(ButtonControl.Button.ButtonKey.F2);
            list.Add(ButtonControl.Button.ButtonKey.F3);
            list.Add(ButtonControl.Button.ButtonKey.F4);
            list.Add(ButtonControl.Button.ButtonKey.F5);
            list.Add(ButtonControl.Button.ButtonKey.F6);
            list.Add(ButtonControl.Button.ButtonKey.F7);
            list.Add(ButtonControl.Button.ButtonKey.F8);
            list.Add(ButtonControl.Button.ButtonKey.F9);
            list.Add(ButtonControl.Button.ButtonKey.F10);
            list.Add(ButtonControl.Button.ButtonKey.F11);
            list.Add(ButtonControl.Button.ButtonKey.F12);
            list.Add(ButtonControl.Button.ButtonKey.F13);
            list.Add(ButtonControl.Button.ButtonKey.F14);
            list.Add(ButtonControl.Button.ButtonKey.F15);
            list.Add(ButtonControl.Button.ButtonKey.F16);
            list.Add(ButtonControl.Button.ButtonKey.F17);
            list.Add(ButtonControl.Button.ButtonKey.F18);
            list.Add(ButtonControl.Button.ButtonKey.F19);
            list.Add(ButtonControl.Button.ButtonKey.F20);
            list.Add(ButtonControl.Button.ButtonKey.F21);
            list.Add(ButtonControl.Button.ButtonKey.F22);
            list.Add(ButtonControl.Button.ButtonKey.F23);
            list.Add(ButtonControl.Button.ButtonKey.F24);
            // UserDefine is always the final entry. It sits at index 68, or at index 69 when
            // PushToTalk was added.
            list.Add(ButtonControl.Button.ButtonKey.UserDefine);
            return list.ToArray();
        }

        /// <summary>
        /// Rebuilds the factory default table for the current keypad type on each call and returns
        /// it as a new list; nothing is cached on the instance. Each call to AppendDefaultButton
        /// passes the list, a key mode, a two-character scan-key string, a button ID and a display
        /// image. Key30 makes 28 NormalMode plus 23 FunctionMode calls, Key38 makes 35 plus 18, and
        /// each Key53 type makes 51 NormalMode calls only.
        /// </summary>
        public List<ButtonInfo> LoadDefaultButtons()
        {
            // clear default Button Image
            ButtonInfoHelper.ClearDefaultButtonImage();
            // Handed to every AppendDefaultButton call below. It is still empty when the keypad
            // type has no case.
            List<ButtonInfo> defaultButtons = new List<ButtonInfo>();
            // Read once through the virtual getter, so the whole table is built for a single
            // keypad type.
            EKeypadType keypadType = GetKeypadType();
            // Within each case the NormalMode calls come before the FunctionMode calls, and the
            // order of the calls is the order in which entries are appended.
            switch (keypadType)
            {                               
                // Key30 NormalMode holds arrows, Esc, Space, Backspace, Enter, Dot, digits and F1
                // to F4. Scan keys are specific to each keypad type: "20" is Backspace here but
                // Space on Key38 and Key53, "31" is Dot here but Comma on Key38 and Asterisk on
                // Key53, and N1 is "2C" here but "25" on the others. Entries cannot be copied
                // between cases without checking their keys.
                case EKeypadType.Key30:
                    /*************************** NormalMode ***************************/
                    //F14
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "00", EButtonID.F14, Properties.Resources.greenBar); //F14
                    //F15
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "03", EButtonID.F15, Properties.Resources.redBar); //F15

                    //Scan
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "FE", EButtonID.Scan, Properties.Resources.scan_taurus); //Scan
                    //ScanLeft
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "FD", EButtonID.ScanLeft, Properties.Resources.scan_left_taurus); //ScanLeft
                    // ScanRight
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "FC", EButtonID.ScanRight, Properties.Resources.scan_right_taurus); //ScanRight  

                    //Left
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "05", EButtonID.Left, Properties.Resources.arrow_left_taurus); // 05	Left
                    //Up
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "01", EButtonID.Up, Properties.Resources.arrow_up_taurus); // 01	Up
                    //Down
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "02", EButtonID.Down, Properties.Resources.arrow_down_taurus); // 02	Down
                    //Right
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "06", EButtonID.Right, Properties.Resources.arrow_right_taurus); // 06	Right

                    //Esc
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "33", EButtonID.Esc, Properties.Resources.esc_taurus);
                    //Space
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "07", EButtonID.Space, Properties.Resources.space_taurus);
                    //Backspace
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "20", EButtonID.Backspace, Properties.Resources.backspace_taurus);
                    //Enter
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "32", EButtonID.Enter, Properties.Resources.enter_taurus);
                    //Dot
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "31", EButtonID.Dot, Properties.Resources.dot_taurus);

                    //N1
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "2C", EButtonID.N1, Properties.Resources.num_1_taurus);
                    //N2
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "2D", EButtonID.N2, Properties.Resources.num_2_taurus);
                    //N3
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "2E", EButtonID.N3, Properties.Resources.num_3_taurus);
                    //N4
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "29", EButtonID.N4, Properties.Resources.num_4_taurus);
                    //N5
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "2A", EButtonID.N5, Properties.Resources.num_5_taurus);
                    //N6
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "2B", EButtonID.N6, Properties.Resources.num_6_taurus);
                    //N7
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "25", EButtonID.N7, Properties.Resources.num_7_taurus);
                    //N8
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "26", EButtonID.N8, Properties.Resources.num_8_taurus);
                    //N9
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "27", EButtonID.N9, Properties.Resources.num_9_taurus);
                    //N0
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "30", EButtonID.N0, Properties.Resources.num_0_taurus);

                    //F1
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "35", EButtonID.F1, Properties.Resources.f1_taurus);
                    //F2
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "37", EButtonID.F2, Properties.Resources.f2_taurus);
                    //F3
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "36", EButtonID.F3, Properties.Resources.f3_taurus);
                    //F4
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "38", EButtonID.F4, Properties.Resources.f4_taurus);
                    /*************************** NormalMode ***************************/


                    /*************************** FunctionMode ***************************/
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "00", EButtonID.F14, Properties.Resources.greenBar); //F14
                    // In FunctionMode the physical keys keep their scan keys and images but
                    // several get new button IDs. "05", "01", "02" and "06" become Home, PageUp,
                    // PageDown and End, "07" becomes StartScreen, and "20" becomes KeypadLock. The
                    // digit and F1 to F4 keys become F9 to F12, backlight, volume, Dash and F5 to
                    // F8. Scan, ScanLeft, ScanRight, "30" and "31" have no FunctionMode entry in
                    // Key30.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "03", EButtonID.F15, Properties.Resources.redBar); //F15

                    //Home
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "05", EButtonID.Home, Properties.Resources.arrow_left_taurus); //05	Left->Home
                    //PageUp
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "01", EButtonID.PageUp, Properties.Resources.arrow_up_taurus); //01	Up->PageUp
                    //PageDown
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "02", EButtonID.PageDown, Properties.Resources.arrow_down_taurus); //02	Down->PageDown
                    // End
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "06", EButtonID.End, Properties.Resources.arrow_right_taurus); //06	Right->End

                    //Esc
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "33", EButtonID.Esc, Properties.Resources.esc_taurus);
                    // StartScreen
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "07", EButtonID.StartScreen, Properties.Resources.space_taurus); //07	Space->StartScreen
                    // KeypadLock
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "20", EButtonID.KeypadLock, Properties.Resources.backspace_taurus); //20	Backspace->KeypadLock
                    //Enter
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "32", EButtonID.Enter, Properties.Resources.enter_taurus);

                    //F9
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "2C", EButtonID.F9, Properties.Resources.num_1_taurus); //2C	1->F9
                    //F10
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "2D", EButtonID.F10, Properties.Resources.num_2_taurus); //2D	2->F10
                    //F11
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "2E", EButtonID.F11, Properties.Resources.num_3_taurus); //2E	3->F11
                    //F12
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "29", EButtonID.F12, Properties.Resources.num_4_taurus); //29	4->F12
                    //BackLightUp
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "2A", EButtonID.BacklightUp, Properties.Resources.num_5_taurus); //2A	5->BackLightUp
                    //VolumeUp
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "2B", EButtonID.VolumeUp, Properties.Resources.num_6_taurus); //2B	6->VolumeUp
                    //Dash
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "25", EButtonID.Dash, Properties.Resources.num_7_taurus); //25	7->Dash
                    // BackLightDown
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "26", EButtonID.BacklightDown, Properties.Resources.num_8_taurus); //26	8->BackLightDown
                    // VolumeDown
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "27", EButtonID.VolumeDown, Properties.Resources.num_9_taurus); //27	9->VolumeDown
                    // F5
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "35", EButtonID.F5, Properties.Resources.f1_taurus); //35	F1->F5
                    // F6
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "37", EButtonID.F6, Properties.Resources.f2_taurus); //37	F2->F6
                    // F7
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "36", EButtonID.F7, Properties.Resources.f3_taurus); //36	F3->F7
                    // F8
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "38", EButtonID.F8, Properties.Resources.f4_taurus); //38	F4->F8

                    /*************************** FunctionMode ***************************/                   
                    break;
                    
                // Key38 adds Comma and moves Space and Backspace to "20" and "24". Its digits run
                // 1 to 3 on "25" to "27", skip "28", and continue on "29" to "2E", with 0 on "30".
                // F1 to F10 occupy "35" to "3E", which puts F2 on "36" and F3 on "37", the reverse
                // of Key30, where F2 is "37" and F3 is "36".
                case EKeypadType.Key38:
                    /*************************** NormalMode ***************************/
                    //F14
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "00", EButtonID.F14, Properties.Resources.greenBar); //F14
                    //F15
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "03", EButtonID.F15, Properties.Resources.redBar); //F15

                    //Scan
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "FE", EButtonID.Scan, Properties.Resources.scan_taurus); //Scan
                    //ScanLeft
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "FD", EButtonID.ScanLeft, Properties.Resources.scan_left_taurus); //ScanLeft
                    // ScanRight
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "FC", EButtonID.ScanRight, Properties.Resources.scan_right_taurus); //ScanRight  

                    //Left
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "05", EButtonID.Left, Properties.Resources.arrow_left_taurus); // 05	Left
                    //Up
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "01", EButtonID.Up, Properties.Resources.arrow_up_taurus); // 01	Up
                    //Down
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "02", EButtonID.Down, Properties.Resources.arrow_down_taurus); // 02	Down
                    //Right
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "06", EButtonID.Right, Properties.Resources.arrow_right_taurus); // 06	Right

                    //Esc
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "33", EButtonID.Esc, Properties.Resources.esc_taurus);
                    //Space
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "20", EButtonID.Space, Properties.Resources.space_taurus);
                    //Backspace
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "24", EButtonID.Backspace, Properties.Resources.backspace_taurus);
                    //Enter
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "32", EButtonID.Enter, Properties.Resources.enter_taurus);
                    //Comma
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "31", EButtonID.Comma, Properties.Resources.comma_taurus);
                    //Dot
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "2F", EButtonID.Dot, Properties.Resources.dot_taurus);
                    //N1
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "25", EButtonID.N1, Properties.Resources.num_1_taurus);
                    //N2
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "26", EButtonID.N2, Properties.Resources.num_2_taurus);
                    //N3
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "27", EButtonID.N3, Properties.Resources.num_3_taurus);
                    //N4
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "29", EButtonID.N4, Properties.Resources.num_4_taurus);
                    //N5
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "2A", EButtonID.N5, Properties.Resources.num_5_taurus);
                    //N6
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "2B", EButtonID.N6, Properties.Resources.num_6_taurus);
                    //N7
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "2C", EButtonID.N7, Properties.Resources.num_7_taurus);
                    //N8
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "2D", EButtonID.N8, Properties.Resources.num_8_taurus);
                    //N9
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "2E", EButtonID.N9, Properties.Resources.num_9_taurus);
                    //N0
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "30", EButtonID.N0, Properties.Resources.num_0_taurus);

                    //F1
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "35", EButtonID.F1, Properties.Resources.f1_taurus);
                    //F2
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "36", EButtonID.F2, Properties.Resources.f2_taurus);
                    //F3
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "37", EButtonID.F3, Properties.Resources.f3_taurus);
                    //F4
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "38", EButtonID.F4, Properties.Resources.f4_taurus);
                    //F5
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "39", EButtonID.F5, Properties.Resources.f5_taurus);
                    //F6
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "3A", EButtonID.F6, Properties.Resources.f6_taurus);
                    //F7
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "3B", EButtonID.F7, Properties.Resources.f7_taurus);
                    //F8
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "3C", EButtonID.F8, Properties.Resources.f8_taurus);
                    //F9
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "3D", EButtonID.F9, Properties.Resources.f9_taurus);
                    //F10
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "3E", EButtonID.F10, Properties.Resources.f10_taurus);
                    /*************************** NormalMode ***************************/


                    /*************************** FunctionMode ***************************/
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "00", EButtonID.F14, Properties.Resources.greenBar); //F14
                    // Key38 FunctionMode remaps only some keys. F1 to F4 become F11 to F14, and
                    // F6, F7, F9 and F10 ("3A", "3B", "3D", "3E") become BacklightUp, VolumeUp,
                    // BacklightDown and VolumeDown. Digits, Comma, Dot, "39" and "3C" get no
                    // FunctionMode entry. EButtonID.F14 is bound in this mode both to "00" and to
                    // "38".
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "03", EButtonID.F15, Properties.Resources.redBar); //F15

                    //Home
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "05", EButtonID.Home, Properties.Resources.arrow_left_taurus); //05	Left->Home
                    //PageUp
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "01", EButtonID.PageUp, Properties.Resources.arrow_up_taurus); //01	Up->PageUp
                    //PageDown
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "02", EButtonID.PageDown, Properties.Resources.arrow_down_taurus); //02	Down->PageDown
                    // End
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "06", EButtonID.End, Properties.Resources.arrow_right_taurus); //06	Right->End

                    // StartScreen
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "20", EButtonID.StartScreen, Properties.Resources.space_taurus); //20	Space->StartScreen
                    // KeypadLock
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "24", EButtonID.KeypadLock, Properties.Resources.backspace_taurus); //24	Backspace->KeypadLock
                    //Esc
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "33", EButtonID.Esc, Properties.Resources.esc_taurus);
                    //Enter
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "32", EButtonID.Enter, Properties.Resources.enter_taurus);

                    //F11
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "35", EButtonID.F11, Properties.Resources.f1_taurus); //35	F1 -> F11
                    //F12
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "36", EButtonID.F12, Properties.Resources.f2_taurus); //36	F2 -> F12
                    //F13
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "37", EButtonID.F13, Properties.Resources.f3_taurus); //37	F3 -> F13
                    //F14
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "38", EButtonID.F14, Properties.Resources.f4_taurus); //38	F4 -> F14
                    //F6->BackLightUp
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "3A", EButtonID.BacklightUp, Properties.Resources.f6_taurus); //3A	F6 -> BackLightUp
                    // F7->VolumeUp
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "3B", EButtonID.VolumeUp, Properties.Resources.f7_taurus); //3B	F7 -> VolumeUP
                    // F9->BackLightDown
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "3D", EButtonID.BacklightDown, Properties.Resources.f9_taurus); //3D	F9 -> BackLightDown
                    // F10->VolumeDown
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.FunctionMode, "3E", EButtonID.VolumeDown, Properties.Resources.f10_taurus); //3E	F10 -> VolumeDown

                    /*************************** FunctionMode ***************************/                   
                    break;
                    
                
                // The three Key53 types share one table that holds only NormalMode entries, which
                // matches GetKeypadModeCount returning 1 for them. The table adds the letters A to
                // Z on "08" to "23", skipping "0B" and "20". Esc is on "04" instead of the "33"
                // used by Key30 and Key38, and "31" is Asterisk.
                case EKeypadType.Key53VT:
                case EKeypadType.Key53TN5250:
                case EKeypadType.Key53TN3270:
                    /*************************** NormalMode ***************************/                   
                    //F14
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "00", EButtonID.F14, Properties.Resources.greenBar); //F14
                    //F15
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "03", EButtonID.F15, Properties.Resources.redBar); //F15

                    //Scan
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "FE", EButtonID.Scan, Properties.Resources.scan_taurus); //Scan
                    //ScanLeft
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "FD", EButtonID.ScanLeft, Properties.Resources.scan_left_taurus); //ScanLeft
                    // ScanRight
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "FC", EButtonID.ScanRight, Properties.Resources.scan_right_taurus); //ScanRight  

                    //Left
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "05", EButtonID.Left, Properties.Resources.arrow_left_taurus); // 05	Left
                    //Up
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "01", EButtonID.Up, Properties.Resources.arrow_up_taurus); // 01	Up
                    //Down
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "02", EButtonID.Down, Properties.Resources.arrow_down_taurus); // 02	Down
                    //Right
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "06", EButtonID.Right, Properties.Resources.arrow_right_taurus); // 06	Right

                    //Esc
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "04", EButtonID.Esc, Properties.Resources.esc_taurus);

                    //Space
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "20", EButtonID.Space, Properties.Resources.space_taurus);
                    //Backspace
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "24", EButtonID.Backspace, Properties.Resources.backspace_taurus);
                    //Enter
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "32", EButtonID.Enter, Properties.Resources.enter_taurus);
                    //Asterisk
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "31", EButtonID.Asterisk, Properties.Resources.asterisk_taurus);
                    //Dot
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "2F", EButtonID.Dot, Properties.Resources.dot_taurus);

                    //A
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "08", EButtonID.A, Properties.Resources.letter_a_taurus);
                    //B
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "09", EButtonID.B, Properties.Resources.letter_b_taurus);
                    //C
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "0A", EButtonID.C, Properties.Resources.letter_c_taurus);
                    //D
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "0C", EButtonID.D, Properties.Resources.letter_d_taurus);
                    //E
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "0D", EButtonID.E, Properties.Resources.letter_e_taurus);
                    //F
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "0E", EButtonID.F, Properties.Resources.letter_f_taurus);
                    //G
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "0F", EButtonID.G, Properties.Resources.letter_g_taurus);
                    //H
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "10", EButtonID.H, Properties.Resources.letter_h_taurus);
                    //I
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "11", EButtonID.I, Properties.Resources.letter_i_taurus);
                    //J
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "12", EButtonID.J, Properties.Resources.letter_j_taurus);
                    //K
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "13", EButtonID.K, Properties.Resources.letter_k_taurus);
                    //L
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "14", EButtonID.L, Properties.Resources.letter_l_taurus);
                    //M
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "15", EButtonID.M, Properties.Resources.letter_m_taurus);
                    //N
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "16", EButtonID.N, Properties.Resources.letter_n_taurus);
                    //O
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "17", EButtonID.O, Properties.Resources.letter_o_taurus);
                    //P
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "18", EButtonID.P, Properties.Resources.letter_p_taurus);
                    //Q
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "19", EButtonID.Q, Properties.Resources.letter_q_taurus);
                    //R
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "1A", EButtonID.R, Properties.Resources.letter_r_taurus);
                    //S
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "1B", EButtonID.S, Properties.Resources.letter_s_taurus);
                    //T
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "1C", EButtonID.T, Properties.Resources.letter_t_taurus);
                    //U
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "1D", EButtonID.U, Properties.Resources.letter_u_taurus);
                    //V
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "1E", EButtonID.V, Properties.Resources.letter_v_taurus);
                    //W
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "1F", EButtonID.W, Properties.Resources.letter_w_taurus);
                    //X
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "21", EButtonID.X, Properties.Resources.letter_x_taurus);
                    //Y
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "22", EButtonID.Y, Properties.Resources.letter_y_taurus);
                    //Z
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "23", EButtonID.Z, Properties.Resources.letter_z_taurus);

                    //N1
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "25", EButtonID.N1, Properties.Resources.num_1_taurus);
                    //N2
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "26", EButtonID.N2, Properties.Resources.num_2_taurus);
                    //N3
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "27", EButtonID.N3, Properties.Resources.num_3_taurus);
                    //N4
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "29", EButtonID.N4, Properties.Resources.num_4_taurus);
                    //N5
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "2A", EButtonID.N5, Properties.Resources.num_5_taurus);
                    //N6
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "2B", EButtonID.N6, Properties.Resources.num_6_taurus);
                    //N7
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "2C", EButtonID.N7, Properties.Resources.num_7_taurus);
                    //N8
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "2D", EButtonID.N8, Properties.Resources.num_8_taurus);
                    //N9
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "2E", EButtonID.N9, Properties.Resources.num_9_taurus);
                    //N0
                    ButtonAssignamentIndexHelper.AppendDefaultButton(defaultButtons, EKeyMode.NormalMode, "30", EButtonID.N0, Properties.Resources.num_0_taurus);                    
                    /*************************** NormalMode ***************************/
                    break;
                    
                // Any keypad type not listed above leaves the list empty, but the default-image
                // clearing at the start of the method has already run.
                default:
                    break;
            }
            // A new list on every call, so changes made by the caller don't affect later calls.
            return defaultButtons;         
        }

        public virtual List<ButtonInfo> ReadButtonsFromDevice()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public virtual int WriteButtons2Device(List<ButtonInfo> list)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// This method and the five below pass their arguments straight to CP60MapHelper and return
        /// its result. Neither the product ID nor the keypad type is passed along, so SetKeypadType
        /// doesn't feed into these calls.
        /// </summary>
        public ButtonInfo GetDefaultButton(EKeyMode keypadMode, string scanKey, EButtonID buttonID)
        {
            return CP60MapHelper.GetDefaultButton(keypadMode, scanKey, buttonID);
        }

        public EButtonType GetButtonType(ButtonInfo button)
        {
            return CP60MapHelper.GetButtonType(button);
        }

        public string GetCustomName(ButtonInfo button)
        {
            return CP60MapHelper.GetCustomName(button);
        }

        /// <summary>
        /// The bool returned is exactly what CP60MapHelper.UpdateButtonInfoToSystemInfo reports;
        /// nothing here inspects or retries it.
        /// </summary>
        public bool UpdateToSystemInfo(ButtonInfo button)
        {
            return CP60MapHelper.UpdateButtonInfoToSystemInfo(button);
        }

        public bool UpdateByCustomName(ButtonInfo button)
        {            
            // Like the other update methods, this passes the ButtonInfo instance itself to the
            // helper, so any change the helper makes applies to the caller's object.
            return CP60MapHelper.UpdateButtonInfoByCustomName(button);  
        }

        public bool UpdateFromSystemInfo(ButtonInfo button)
        {
            return CP60MapHelper.UpdateButtonInfoFromSystemInfo(button);
        }

        /// <summary>
        /// This method and ResetGSensorRotate are virtual and have empty bodies in this class, so
        /// calling either one here returns at once and changes no state.
        /// </summary>
        public virtual void StopGSensorRotate()
        {

        }

        public virtual void ResetGSensorRotate()
        {

        }
       
        /// <summary>
        /// Returns a new two-entry list on each call: BlueKey first, then OrangeKey, both with Mode
        /// set to Enabled. The entries are identified by their Key values, and the enum values are
        /// cast to int, so Key and Mode receive integers rather than enum instances.
        /// </summary>
        public List<ButtonOEMCodeInfo> LoadDefaultButtonOEMCodes()
        {
            ButtonOEMCodeInfo oemCodeInfo_F9 = new ButtonOEMCodeInfo();
            oemCodeInfo_F9.Key = (int)EButtonOEMCodeInfoKey.BlueKey;
            oemCodeInfo_F9.Mode = (int)EButtonOEMCodeInfoMode.Enabled;

            ButtonOEMCodeInfo oemCodeInfo_OK = new ButtonOEMCodeInfo();
            oemCodeInfo_OK.Key = (int)EButtonOEMCodeInfoKey.OrangeKey;
            oemCodeInfo_OK.Mode = (int)EButtonOEMCodeInfoMode.Enabled;     
       
            List<ButtonOEMCodeInfo> list = new List<ButtonOEMCodeInfo>();
            list.Add(oemCodeInfo_F9);
            list.Add(oemCodeInfo_OK);
            return list;
        }

        /// <summary>
        /// Returns 0 without reading or changing the given list.
        /// </summary>
        public virtual int WriteButtonOEMCodes(List<ButtonOEMCodeInfo> buttonOEMCodes)
        {
            return 0;
        }

        /// <summary>
        /// Returns null rather than an empty list, so callers must check for null before iterating.
        /// LoadDefaultButtonOEMCodes is the method here that returns a filled list.
        /// </summary>
        public virtual List<ButtonOEMCodeInfo> ReadButtonOEMCodes()
        {
            return null;
        }
        #endregion
    }
}
