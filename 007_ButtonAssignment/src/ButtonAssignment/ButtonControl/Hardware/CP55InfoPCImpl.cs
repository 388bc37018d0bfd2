/*
 * Supplies one product's button-assignment data without a connected device: fixed capability
 * answers, a list of key items a button may be assigned, and hard-coded default button tables for
 * the Numeric and QWERTY keypad layouts. The keypad type is the only state that changes after
 * construction. SetKeypadType stores it, and LoadDefaultButtons reads it back through the virtual
 * GetKeypadType, so the type must be set before defaults are loaded. Each default entry ties a key
 * mode (NormalMode or FunctionMode), a scanKey string, an EButtonID and an image resource.
 * Per-button queries and updates are forwarded unchanged to CP60MapHelper, and the device and
 * OEM-code methods return fixed values or raise an exception.
 */
using System;
using System.Collections.Generic;
using ButtonAssignment.ButtonControl.Default;
using ButtonAssignment.ButtonControl.Helper;
using ButtonAssignment.Setting;
using ButtonAssignment.ButtonControl.Button;
using ButtonAssignment.Properties;
using Helper.Platform;
using Helper;

namespace ButtonAssignment.ButtonControl.Hardware
{
    /// <summary>
    /// Support info for CP55 is transfered from info of CP60.
    /// CP55InfoPCImpl is the concrete implements for CP55 on PC.
    /// Button lookups are delegated to CP60MapHelper.
    /// </summary>
    public class CP55InfoPCImpl:IButtonAssignamentHub
    {
        /// <summary>
        /// represent product id.
        /// </summary>
        protected ETalvavelProductID m_TalvavelProductID;

        /// <summary>
        /// Get keypadtype.
        /// </summary>
        protected EKeypadType m_KeypadType;

        /// <summary>
        /// constructor of CP55InfoPCImpl.
        /// </summary>
        /// <param name="talvavelProductID">product id.</param>
        public CP55InfoPCImpl(ETalvavelProductID talvavelProductID)
        {
            // Only the product ID is stored here. m_KeypadType keeps its enum default until
            // SetKeypadType runs, so call SetKeypadType before LoadDefaultButtons. If the stored
            // value is neither Numeric nor QWERTY, LoadDefaultButtons falls to its default branch
            // and returns null.
            m_TalvavelProductID = talvavelProductID;
        }

        /// <summary>
        /// get product id.
        /// </summary>
        public ETalvavelProductID GetProductID()
        {
            // Returns the value captured by the constructor. Nothing in this class assigns
            // m_TalvavelProductID again, so it stays the same for the life of the instance.
            return m_TalvavelProductID;
        }

        /// <summary>
        /// get keypadtype of one specific hardware.
        /// </summary>
        /// <returns>keypadtype</returns>
        public virtual EKeypadType GetKeypadType()
        {
            // LoadDefaultButtons reads the layout through this virtual getter, not the field. A
            // subclass that overrides it therefore decides which default table is built, whatever
            // was passed to SetKeypadType.
            return m_KeypadType;
        }

        /// <summary>
        /// Set keypad type.
        /// </summary>
        /// <param name="keypadType"></param>
        public void SetKeypadType(EKeypadType keypadType)
        {

            // The value is stored without validation. Only Numeric and QWERTY lead to a button
            // list in LoadDefaultButtons; any other value makes that method return null. Calling
            // this again replaces the previous layout for later loads but does not change lists
            // already returned.
            m_KeypadType = keypadType;
        }

        /// <summary>
        /// Whether enable broadcast event(louch button, scan).
        /// </summary>
        public bool EnableBroadcastEvent()
        {
            // This is a constant answer. It does not depend on the product ID or the stored keypad
            // type, so both layouts report the same.
            return true;
        }

        /// <summary>
        /// Return keypad mode count
        /// </summary>
        /// <returns></returns>
        public int GetKeypadModeCount()
        {
            // The count of two matches the two EKeyMode values that LoadDefaultButtons fills for
            // each layout, NormalMode and FunctionMode. Adding a third mode to the tables would
            // need this number changed with it.
            return 2;
        }

        /// <summary>
        /// Determine whether the keypad can lock simutaniously.
        /// </summary>
        public bool IsSameLockedState()
        {
            // This is a constant false for every keypad type and product ID. No lock state is kept
            // anywhere in this class.
            return false;
        }

        /// <summary>
        /// Get all key items in firmware, used to merge available custome key.
        /// </summary>
        /// <param name="keypadMode">keypad mode</param>
        /// <param name="buttonID">button id, which represent a specific button on keypad.</param>
        /// <returns>all key items(itemid)</returns>
        public string[] GetCustomOptionItems(EKeyMode keypadMode, EButtonID buttonID)
        {
            // A new list is built on every call and copied into a new array, so callers may change
            // the result without affecting later calls. The content depends only on the two
            // parameters. The stored keypad type is never read, so the Numeric and QWERTY layouts
            // get the same candidates.
            List<string> result = new List<string>();
            // The order of these Add calls is the order of the returned array. Twelve phone and
            // navigation items come first, at indexes 0 to 11, ahead of the optional pair below.
            result.Add(ButtonKey.PhoneSend);
            result.Add(ButtonKey.PhoneEnd);
            result.Add(ButtonKey.StartScreen);
            result.Add(ButtonKey.OK);
            result.Add(ButtonKey.Home);
            result.Add(ButtonKey.End);
            result.Add(ButtonKey.Left);
            result.Add(ButtonKey.Right);
            result.Add(ButtonKey.Up);
            result.Add(ButtonKey.Down);
            result.Add(ButtonKey.PageUp);
            result.Add(ButtonKey.PageDown);
            // Camera and PushToTalk are offered only when the mode is NormalMode and the button is
            // one of the five listed IDs. Example: NormalMode with EButtonID.Scan gives 71 items,
            // with Camera at index 12 and PushToTalk at 13. FunctionMode with Scan, or NormalMode
            // with EButtonID.Home, gives 69 items.
            if (keypadMode == EKeyMode.NormalMode
                && (buttonID == EButtonID.Scan
                || buttonID == EButtonID.ScanLeft
                || buttonID == EButtonID.ScanRight
                || buttonID == EButtonID.PushToTalk
                || buttonID == EButtonID.Camera))
            {
                result.Add(ButtonKey.Camera);
                result.Add(ButtonKey.PushToTalk);
            }

            // Everything from here on is added unconditionally. VolumeUp therefore lands at index
            // 14 when the pair above was added and at index 12 when it was not, and every later
            // index shifts by two in the same way.
            result.Add(ButtonKey.VolumeUp);
            result.Add(ButtonKey.VolumeDown);
            result.Add(ButtonKey.BacklightUp);
            result.Add(ButtonKey.BacklightDown);
            result.Add(ButtonKey.Backspace);
            result.Add(ButtonKey.Enter);
            result.Add(ButtonKey.Esc);
            result.Add(ButtonKey.Tab);
            result.Add(ButtonKey.Shift);
            result.Add(ButtonKey.Dash);
            result.Add(ButtonKey.Dot);
            result.Add(ButtonKey.Comma);
            result.Add(ButtonKey.Asterisk);
            result.Add(ButtonKey.Pound);
            result.Add(ButtonKey.ExclamationMark);
            result.Add(ButtonKey.At);
            result.Add(ButtonKey.Dollar);
            result.Add(ButtonKey.Percent);
            result.Add(ButtonKey.ASCIICaret);
            result.Add(ButtonKey.Ampersand);
            result.Add(ButtonKey.LeftParenthesis);
            result.Add(ButtonKey.RightParenthesis);
            // The digits are added 1 to 9 and then 0, the same order in which the Numeric default
            // table registers N1 to N9 and N0.
            result.Add(ButtonKey.N1);
            result.Add(ButtonKey.N2);
            result.Add(ButtonKey.N3);
            result.Add(ButtonKey.N4);
            result.Add(ButtonKey.N5);
            result.Add(ButtonKey.N6);
            result.Add(ButtonKey.N7);
            result.Add(ButtonKey.N8);
            result.Add(ButtonKey.N9);
            result.Add(ButtonKey.N0);
            // All twenty-four function keys are offered here, while the default tables below bind
            // only F1 to F12, in FunctionMode.
            result.Add(ButtonKey.F1);
            result.Add(ButtonKey.F2);
            result.Add(ButtonKey.F3);
            result.Add(ButtonKey.F4);
            result.Add(ButtonKey.F5);
            result.Add(ButtonKey.F6);
            result.Add(ButtonKey.F7);
            result.Add(ButtonKey.F8);
            result.Add(ButtonKey.F9);
            result.Add(ButtonKey.F10);
            result.Add(ButtonKey.F11);
            result.Add(ButtonKey.F12);
            result.Add(ButtonKey.F13);
            result.Add(ButtonKey.F14);
            result.Add(ButtonKey.F15);
            result.Add(ButtonKey.F16);
            result.Add(ButtonKey.F17);
            result.Add(ButtonKey.F18);
            result.Add(ButtonKey.F19);
            result.Add(ButtonKey.F20);
            result.Add(ButtonKey.F21);
            result.Add(ButtonKey.F22);
            result.Add(ButtonKey.F23);
            result.Add(ButtonKey.F24);
            // UserDefine is always the last entry, at index 70 when Camera and PushToTalk were
            // added and at index 68 otherwise.
            result.Add(ButtonKey.UserDefine);

            // The array is sized to the final count, either 69 or 71 depending on the mode and
            // button check above.
            return result.ToArray();
        }

        /// <summary>
        /// Defalut button list.
        /// For the time being, I cannot grab all 'scankey' of CP55, 
        /// so just retrieve part data by ddl.
        /// </summary>
        /// <returns></returns>
        public List<ButtonInfo> LoadDefaultButtons()
        {
            // This call runs before the keypad type is examined, so it happens on every load. That
            // includes the unsupported-layout path, which returns null afterwards.
            ButtonInfoHelper.ClearDefaultButtonImage();

            // A fresh list is created for each call. Every AppendDefaultButton call below passes
            // this list together with a key mode, a scanKey string, a button ID and an image
            // resource, in the order written.
            List<ButtonInfo> buttons = new List<ButtonInfo>();
            // This goes through the virtual getter so that an overriding subclass can choose the
            // table. Without an override it is the value last passed to SetKeypadType.
            EKeypadType keypadType = GetKeypadType();

            // Each case fills both key modes for one layout. Numeric makes 31 NormalMode and 23
            // FunctionMode calls, 54 in total, and QWERTY makes 52 and 26, 78 in total. Within one
            // layout a scanKey string normally appears at most once per mode, which ties one
            // physical key to a normal meaning and a function meaning.
            switch (keypadType)
            {
                case EKeypadType.Numeric:
                    // The Numeric NormalMode block covers the phone, Home and Backlight keys, the
                    // scan and camera keys, volume, arrows, editing keys, star and pound, the ten
                    // digits and Shift.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                       , EKeyMode.NormalMode
                       , "0A"  // scanKey
                       , EButtonID.PhoneSend 
                       , Resources.phone_send_taurus
                       );
                    // Scan key "22" is registered again in FunctionMode as OK and reuses this
                    // phone_end image, just as "0A" becomes StartScreen with the phone_send image.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                        , EKeyMode.NormalMode
                        , "22"  // scanKey
                        , EButtonID.PhoneEnd
                        , Resources.phone_end_taurus
                        );
                    // Home is on "0B" only in NormalMode. In FunctionMode "0B" becomes F11, and
                    // Home moves to the Left arrow key "12".
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                       , EKeyMode.NormalMode
                       , "0B"  // scanKey
                       , EButtonID.Home
                       , Resources.home_taurus
                       );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                       , EKeyMode.NormalMode
                       , "23"  // scanKey
                       , EButtonID.Backlight
                       , Resources.backlight_taurus
                       );
                    // Scan, ScanLeft, ScanRight and Camera, registered here and below, are four of
                    // the five IDs for which GetCustomOptionItems adds the Camera and PushToTalk
                    // items in NormalMode.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                       , EKeyMode.NormalMode
                       , "10"  // scanKey
                       , EButtonID.Scan
                       , Resources.scan_taurus
                       );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                      , EKeyMode.NormalMode
                      , "09"  // scanKey
                      , EButtonID.ScanLeft
                      , Resources.scan_left_taurus
                      );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                      , EKeyMode.NormalMode
                      , "08"  // scanKey
                      , EButtonID.ScanRight
                      , Resources.scan_right_taurus
                      );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                      , EKeyMode.NormalMode
                      , "11"  // scanKey
                      , EButtonID.Camera
                      , Resources.application_taurus
                      );
                    // The volume keys "00" and "01", like the scan and camera keys "10", "09",
                    // "08" and "11", get no FunctionMode entry in this layout.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                      , EKeyMode.NormalMode
                      , "00"  // scanKey
                      , EButtonID.VolumeUp
                      , Resources.volume_up_taurus
                      );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                      , EKeyMode.NormalMode
                      , "01"  // scanKey
                      , EButtonID.VolumeDown
                      , Resources.volume_down_taurus
                      );
                    // The four arrow scan keys "12", "1B", "1A" and "13" are reused in
                    // FunctionMode as Home, End, PageUp and PageDown, and they keep the arrow
                    // images there.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                      , EKeyMode.NormalMode
                      , "12"  // scanKey
                      , EButtonID.Left
                      , Resources.arrow_left_taurus
                      );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "1B"  // scanKey
                     , EButtonID.Right
                     , Resources.arrow_right_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "1A"  // scanKey
                     , EButtonID.Up
                     , Resources.arrow_up_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "13"  // scanKey
                     , EButtonID.Down
                     , Resources.arrow_down_taurus
                     );
                    // Esc "02", Tab "24", Enter "1C" and Backspace "1D" are registered with the
                    // same button ID on the same scan key in both modes of the Numeric layout.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "02"  // scanKey
                     , EButtonID.Esc
                     , Resources.esc_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "24"  // scanKey
                     , EButtonID.Tab
                     , Resources.tab_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "1C"  // scanKey
                     , EButtonID.Enter
                     , Resources.enter_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "1D"  // scanKey
                     , EButtonID.Backspace
                     , Resources.backspace_taurus
                     );
                    // Asterisk on "0F" and Pound on "17" have no FunctionMode counterpart in this
                    // layout.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "0F"  // scanKey
                     , EButtonID.Asterisk
                     , Resources.asterisk_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "17"  // scanKey
                     , EButtonID.Pound
                     , Resources.pound_taurus
                     );
                    // The digit keys are listed 1 to 9 and then 0. In FunctionMode the same scan
                    // keys become F1 to F10, so "04" is N1 here and F1 there, and "07" is N0 here
                    // and F10 there.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "04"  // scanKey
                     , EButtonID.N1
                     , Resources.num_1_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "0C"  // scanKey
                     , EButtonID.N2
                     , Resources.num_2_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "14"  // scanKey
                     , EButtonID.N3
                     , Resources.num_3_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "05"  // scanKey
                     , EButtonID.N4
                     , Resources.num_4_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "0D"  // scanKey
                     , EButtonID.N5
                     , Resources.num_5_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "15"  // scanKey
                     , EButtonID.N6
                     , Resources.num_6_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "06"  // scanKey
                     , EButtonID.N7
                     , Resources.num_7_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "0E"  // scanKey
                     , EButtonID.N8
                     , Resources.num_8_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "16"  // scanKey
                     , EButtonID.N9
                     , Resources.num_9_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "07"  // scanKey
                     , EButtonID.N0
                     , Resources.num_0_taurus
                     );

                    // Shift on "1E" is registered in both modes with the same ID and image. On the
                    // QWERTY layout "1E" is the letter C instead, so scan keys are only meaningful
                    // within one layout.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "1E"  // scanKey
                     , EButtonID.Shift
                     , Resources.shift_taurus
                     );
                  
                    // FunctionMode entries reuse the NormalMode scan keys and images. The image
                    // therefore shows the physical key, while the button ID gives its
                    // function-mode meaning. Example: "0A" is PhoneSend in NormalMode and
                    // StartScreen here, both with the phone_send image.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                        , EKeyMode.FunctionMode // 001FB
                        , "0A"  // scanKey
                        , EButtonID.StartScreen  // startscreen
                        , Resources.phone_send_taurus
                        );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                       , EKeyMode.FunctionMode // 001FB
                       , "22"  // scanKey
                       , EButtonID.OK
                       , Resources.phone_end_taurus
                       );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                      , EKeyMode.FunctionMode // 001FB
                      , "02"  // scanKey
                      , EButtonID.Esc
                      , Resources.esc_taurus
                      );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.FunctionMode // 001FB
                     , "24"  // scanKey
                     , EButtonID.Tab
                     , Resources.tab_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.FunctionMode // 001FB
                     , "1D"  // scanKey
                     , EButtonID.Backspace
                     , Resources.backspace_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.FunctionMode // 001FB
                     , "1C"  // scanKey
                     , EButtonID.Enter
                     , Resources.enter_taurus
                     );
                    // In FunctionMode, Home sits on the Left arrow key "12", while NormalMode Home
                    // is on "0B". The same button ID is thus bound to different scan keys
                    // depending on the mode.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                      , EKeyMode.FunctionMode // 001FB
                      , "12"  // scanKey
                      , EButtonID.Home
                      , Resources.arrow_left_taurus
                      );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.FunctionMode // 001FB
                     , "1B"  // scanKey
                     , EButtonID.End
                     , Resources.arrow_right_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.FunctionMode // 001FB
                     , "1A"  // scanKey
                     , EButtonID.PageUp
                     , Resources.arrow_up_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.FunctionMode // 001FB
                     , "13"  // scanKey
                     , EButtonID.PageDown
                     , Resources.arrow_down_taurus
                     );
                    // F1 to F10 occupy the ten digit keys in the same order as N1 to N9 and N0
                    // above, each shown with its digit image.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.FunctionMode // 001FB
                     , "04"  // scanKey
                     , EButtonID.F1
                     , Resources.num_1_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.FunctionMode // 001FB
                     , "0C"  // scanKey
                     , EButtonID.F2
                     , Resources.num_2_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.FunctionMode // 001FB
                     , "14"  // scanKey
                     , EButtonID.F3
                     , Resources.num_3_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.FunctionMode // 001FB
                     , "05"  // scanKey
                     , EButtonID.F4
                     , Resources.num_4_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.FunctionMode // 001FB
                     , "0D"  // scanKey
                     , EButtonID.F5
                     , Resources.num_5_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.FunctionMode // 001FB
                     , "15"  // scanKey
                     , EButtonID.F6
                     , Resources.num_6_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.FunctionMode // 001FB
                     , "06"  // scanKey
                     , EButtonID.F7
                     , Resources.num_7_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.FunctionMode // 001FB
                     , "0E"  // scanKey
                     , EButtonID.F8
                     , Resources.num_8_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.FunctionMode // 001FB
                     , "16"  // scanKey
                     , EButtonID.F9
                     , Resources.num_9_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.FunctionMode // 001FB
                     , "07"  // scanKey
                     , EButtonID.F10
                     , Resources.num_0_taurus
                     );
                    // F11 and F12 move onto the NormalMode Home key "0B" and Backlight key "23",
                    // keeping those images.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode // 001FB
                    , "0B"  // scanKey
                    , EButtonID.F11
                    , Resources.home_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.FunctionMode // 001FB
                     , "23"  // scanKey
                     , EButtonID.F12
                     , Resources.backlight_taurus
                     );
                    // Shift is the only FunctionMode entry here whose scan key, ID and image are
                    // all identical to its NormalMode entry apart from Esc, Tab, Backspace and
                    // Enter.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode // 001FB
                    , "1E"  // scanKey
                    , EButtonID.Shift
                    , Resources.shift_taurus
                    );

  
                    // This leaves the switch with the Numeric entries in place, and the method
                    // then returns the list.
                    break;
                case EKeypadType.QWERTY:
                    // QWERTY shares the Numeric scan keys for the phone, Home, Backlight, scan,
                    // camera, volume, arrow and Esc keys. Tab, Backspace, Enter and Shift use
                    // different scan keys here, and several Numeric scan keys carry letters or
                    // symbols on this layout.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                        , EKeyMode.NormalMode
                        , "0A"  // scanKey
                        , EButtonID.PhoneSend
                        , Resources.phone_send_taurus
                        );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                        , EKeyMode.NormalMode
                        , "22"  // scanKey
                        , EButtonID.PhoneEnd
                        , Resources.phone_end_taurus
                        );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                       , EKeyMode.NormalMode
                       , "0B"  // scanKey
                       , EButtonID.Home
                       , Resources.home_taurus
                       );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "23"  // scanKey
                     , EButtonID.Backlight
                     , Resources.backlight_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "10"  // scanKey
                     , EButtonID.Scan
                     , Resources.scan_taurus
                     );
				      // The scan and camera keys repeat the Numeric scan keys and, as there, get
				      // no FunctionMode entry in this layout.
				      ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                      , EKeyMode.NormalMode
                      , "09"  // scanKey
                      , EButtonID.ScanLeft
                      , Resources.scan_left_taurus
                      );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                      , EKeyMode.NormalMode
                      , "08"  // scanKey
                      , EButtonID.ScanRight
                      , Resources.scan_right_taurus
                      );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                      , EKeyMode.NormalMode
                      , "11"  // scanKey
                      , EButtonID.Camera
                      , Resources.application_taurus
                      );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                      , EKeyMode.NormalMode
                      , "00"  // scanKey
                      , EButtonID.VolumeUp
                      , Resources.volume_up_taurus
                      );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                      , EKeyMode.NormalMode
                      , "01"  // scanKey
                      , EButtonID.VolumeDown
                      , Resources.volume_down_taurus
                      );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                      , EKeyMode.NormalMode
                      , "12"  // scanKey
                      , EButtonID.Left
                      , Resources.arrow_left_taurus
                      );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "1B"  // scanKey
                     , EButtonID.Right
                     , Resources.arrow_right_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "1A"  // scanKey
                     , EButtonID.Up
                     , Resources.arrow_up_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "13"  // scanKey
                     , EButtonID.Down
                     , Resources.arrow_down_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "02"  // scanKey
                     , EButtonID.Esc
                     , Resources.esc_taurus
                     );
                    // Tab "2A", Backspace "3F", Space "1F" and Enter "2F" are scan keys used only
                    // on this layout. Each is registered again with the same ID in FunctionMode.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.NormalMode
                     , "2A"  // scanKey
                     , EButtonID.Tab
                     , Resources.tab_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "3F"  // scanKey
                    , EButtonID.Backspace
                    , Resources.backspace_taurus
                    );
                    // Space exists only in the QWERTY table. GetCustomOptionItems offers no Space
                    // item, because it does not consult the layout.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "1F"  // scanKey
                    , EButtonID.Space
                    , Resources.space_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "2F"  // scanKey
                    , EButtonID.Enter
                    , Resources.enter_taurus
                    );
                    // Dollar, At, UnderLine and Ampersand exist only on this layout. "07" is N0 on
                    // the Numeric layout but UnderLine here, and "0F" is Asterisk there but
                    // Ampersand here.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "3A"  // scanKey
                    , EButtonID.Dollar
                    , Resources.dollar_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "37"  // scanKey
                    , EButtonID.At
                    , Resources.at_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "07"  // scanKey
                    , EButtonID.UnderLine
                    , Resources.underline_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "0F"  // scanKey
                    , EButtonID.Ampersand
                    , Resources.ampersand_taurus
                    );
                    // Letters A to Z are registered in alphabetical order, but their scan keys
                    // follow no alphabetical sequence. For example, A is "05" while Q is "04".
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "05"  // scanKey
                    , EButtonID.A
                    , Resources.letter_a_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "2E"  // scanKey
                    , EButtonID.B
                    , Resources.letter_b_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "1E"  // scanKey
                    , EButtonID.C
                    , Resources.letter_c_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "15"  // scanKey
                    , EButtonID.D
                    , Resources.letter_d_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "14"  // scanKey
                    , EButtonID.E
                    , Resources.letter_e_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "1D"  // scanKey
                    , EButtonID.F
                    , Resources.letter_f_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "25"  // scanKey
                    , EButtonID.G
                    , Resources.letter_g_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "2D"  // scanKey
                    , EButtonID.H
                    , Resources.letter_h_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "3C"  // scanKey
                    , EButtonID.I
                    , Resources.letter_i_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "35"  // scanKey
                    , EButtonID.J
                    , Resources.letter_j_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "3D"  // scanKey
                    , EButtonID.K
                    , Resources.letter_k_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "32"  // scanKey
                    , EButtonID.L
                    , Resources.letter_l_taurus
                    );
                   
                    // The blank line above does not break the sequence; M follows L as the
                    // thirteenth letter entry.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "3E"  // scanKey
                    , EButtonID.M
                    , Resources.letter_m_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "36"  // scanKey
                    , EButtonID.N
                    , Resources.letter_n_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "33"  // scanKey
                    , EButtonID.O
                    , Resources.letter_o_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "3B"  // scanKey
                    , EButtonID.P
                    , Resources.letter_p_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "04"  // scanKey
                    , EButtonID.Q
                    , Resources.letter_q_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "1C"  // scanKey
                    , EButtonID.R
                    , Resources.letter_r_taurus
                    );
                    // S on "0D" is one of the ten keys whose scan key is reused for a function key
                    // in FunctionMode, here F4.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "0D"  // scanKey
                    , EButtonID.S
                    , Resources.letter_s_taurus                    
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "24"  // scanKey
                    , EButtonID.T
                    , Resources.letter_t_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "34"  // scanKey
                    , EButtonID.U
                    , Resources.letter_u_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "26"  // scanKey
                    , EButtonID.V
                    , Resources.letter_v_taurus
                    );
                    // W, E, R, S, D, F, Z, X and C, together with the Ampersand key, become F1 to
                    // F10 in FunctionMode. Changing one of their scan keys here means changing the
                    // matching FunctionMode entry too.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "0C"  // scanKey
                    , EButtonID.W
                    , Resources.letter_w_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "16"  // scanKey
                    , EButtonID.X
                    , Resources.letter_x_taurus
                    );            
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "2C"  // scanKey
                    , EButtonID.Y
                    , Resources.letter_y_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "0E"  // scanKey
                    , EButtonID.Z
                    , Resources.letter_z_taurus
                    );
                    // Shift is on "06" in this layout rather than "1E". Ctrl on "17" and Alt on
                    // "27" exist only on this layout and are registered in both modes.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "06"  // scanKey
                    , EButtonID.Shift
                    , Resources.shift_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "17"  // scanKey
                    , EButtonID.Ctrl
                    , Resources.ctrl_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.NormalMode
                    , "27"  // scanKey
                    , EButtonID.Alt
                    , Resources.alt_taurus
                    );
                    //二级按键
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "0A"  // scanKey
                    , EButtonID.StartScreen
                    , Resources.phone_send_taurus
                    );
                    // The QWERTY FunctionMode block began with StartScreen on "0A" just above. As
                    // on the Numeric layout, "22" becomes OK with the phone_end image.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "22"  // scanKey
                    , EButtonID.OK
                    , Resources.phone_end_taurus
                    );
                    // The arrow scan keys turn into Home, End, PageUp and PageDown here, exactly
                    // as in the Numeric FunctionMode block.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "12"  // scanKey
                    , EButtonID.Home
                    , Resources.arrow_left_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "1B"  // scanKey
                    , EButtonID.End
                    , Resources.arrow_right_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "1A"  // scanKey
                    , EButtonID.PageUp
                    , Resources.arrow_up_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.FunctionMode
                     , "13"  // scanKey
                     , EButtonID.PageDown
                     , Resources.arrow_down_taurus
                     );
                    // Esc, Tab, Backspace, Space and Enter keep the same scan keys and IDs as in
                    // this layout's NormalMode block.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "02"  // scanKey
                    , EButtonID.Esc
                    , Resources.esc_taurus
                    );
                  
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "2A"  // scanKey
                    , EButtonID.Tab
                    , Resources.tab_taurus
                    );
              
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "3F"  // scanKey
                    , EButtonID.Backspace
                    , Resources.backspace_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                     , EKeyMode.FunctionMode
                     , "1F"  // scanKey
                     , EButtonID.Space
                     , Resources.space_taurus
                     );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                        , EKeyMode.FunctionMode
                        , "2F"  // scanKey
                        , EButtonID.Enter
                        , Resources.enter_taurus
                        );
                    // F1 to F10 sit on the letter keys W, E, R, S, D, F, Z, X and C and the
                    // Ampersand key, shown with those keys' images. Example: F1 uses "0C", the
                    // NormalMode W key, with the letter_w image.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "0C"  // scanKey
                    , EButtonID.F1
                    , Resources.letter_w_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "14"  // scanKey
                    , EButtonID.F2
                    , Resources.letter_e_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "1C"  // scanKey
                    , EButtonID.F3
                    , Resources.letter_r_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "0D"  // scanKey
                    , EButtonID.F4
                    , Resources.letter_s_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "15"  // scanKey
                    , EButtonID.F5
                    , Resources.letter_d_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "1D"  // scanKey
                    , EButtonID.F6
                    , Resources.letter_f_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "0E"  // scanKey
                    , EButtonID.F7
                    , Resources.letter_z_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "16"  // scanKey
                    , EButtonID.F8
                    , Resources.letter_x_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "1E"  // scanKey
                    , EButtonID.F9
                    , Resources.letter_c_taurus
                    );
                    // F10 goes to "0F", the Ampersand key in NormalMode, which is the only
                    // non-letter among the keys used for F1 to F10 here.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "0F"  // scanKey
                    , EButtonID.F10
                    , Resources.ampersand_taurus
                    );
                    // F11 and F12 use the same "0B" and "23" keys and images as on the Numeric
                    // layout, so these two bindings agree across both layouts.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "0B"  // scanKey
                    , EButtonID.F11
                    , Resources.home_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "23"  // scanKey
                    , EButtonID.F12
                    , Resources.backlight_taurus
                    );
                    // Shift, Ctrl and Alt keep their IDs, scan keys and images in FunctionMode.
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "06"  // scanKey
                    , EButtonID.Shift
                    , Resources.shift_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "17"  // scanKey
                    , EButtonID.Ctrl
                    , Resources.ctrl_taurus
                    );
                    ButtonAssignamentIndexHelper.AppendDefaultButton(buttons
                    , EKeyMode.FunctionMode
                    , "27"  // scanKey
                    , EButtonID.Alt
                    , Resources.alt_taurus
                    );
                    // This leaves the switch with all QWERTY entries appended.
                    break;
                // Any keypad type without a case ends here.
                default:
                    // The result is null, not an empty list, so callers must check for null before
                    // iterating. The ClearDefaultButtonImage call above has already run by this
                    // point.
                    return null;

            }

            // This point is reached only from the Numeric or QWERTY case, after 54 or 78
            // AppendDefaultButton calls respectively.
            return buttons;
        }

        /// <summary>
        /// Read buttons and plat of buttons from device,
        /// it's no use here, since we are not connent any device.
        /// </summary>
        public virtual List<ButtonInfo> ReadButtonsFromDevice()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Write buttons info/plat of buttons info to device,
        /// it's no use here, since we are not connect any device.
        /// </summary>
        /// <param name="list">button list</param>
        /// <returns>0 represent success. </returns>
        public virtual int WriteButtons2Device(List<ButtonInfo> list)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Get default button.
        /// </summary>
        /// <param name="keypadMode">keypad mode</param>
        /// <param name="scanKey">scan key</param>
        /// <param name="buttonID">button id</param>
        /// <returns> default button info</returns>
        public ButtonInfo GetDefaultButton(EKeyMode keypadMode, string scanKey, EButtonID buttonID)
        {
            // The arguments are passed straight through. This class hands CP60MapHelper neither
            // the stored keypad type, the product ID, nor any list built by LoadDefaultButtons.
            return CP60MapHelper.GetDefaultButton(keypadMode, scanKey, buttonID);

        }

        /// <summary>
        /// Get button type.
        /// </summary>
        /// <param name="button">button info.</param>
        /// <returns></returns>
        public EButtonType GetButtonType(ButtonInfo button)
        {
            // This forwards to CP60MapHelper with no local state involved, so the answer is the
            // same whichever keypad type was set.
            return CP60MapHelper.GetButtonType(button);
        }

        /// <summary>
        /// Get custom name of button.
        /// </summary>
        /// <param name="button">button info</param>
        /// <returns>custom name</returns>
        public string GetCustomName(ButtonInfo button)
        {
            // This forwards the ButtonInfo unchanged and returns whatever string CP60MapHelper
            // produces, without changing it.
            return CP60MapHelper.GetCustomName(button);
        }

        /// <summary>
        /// Update button info to system info.
        /// </summary>
        /// <param name="button">button info</param>
        /// <returns>true if function executed succesfully, otherwise false.</returns>
        public bool UpdateToSystemInfo(ButtonInfo button)
        {
            // The bool comes straight from CP60MapHelper. This method neither reads nor changes
            // the ButtonInfo itself; any change happens inside the helper.
            return CP60MapHelper.UpdateButtonInfoToSystemInfo(button);
        }

        /// <summary>
        /// Update button info by custom name
        /// </summary>
        /// <param name="button">button info</param>
        /// <returns>true if function executed succesfully, otherwise false.</returns>
        public bool UpdateByCustomName(ButtonInfo button)
        {
            // This uses the same forwarding pattern as UpdateToSystemInfo but calls a different
            // CP60MapHelper method, with the same argument and return handling.
            return CP60MapHelper.UpdateButtonInfoByCustomName(button);
        }

        /// <summary>
        /// Update button info from system info
        /// </summary>
        /// <param name="button">button info</param>
        /// <returns>true if function executed succesfully, otherwise false.</returns>
        public bool UpdateFromSystemInfo(ButtonInfo button)
        {
            // This calls a third CP60MapHelper update method, again passing the button as is and
            // returning its result unchanged.
            return CP60MapHelper.UpdateButtonInfoFromSystemInfo(button);
        }

        /// <summary>
        /// GSensor rotate.
        /// NOTE:Not implemented in cp55.
        /// </summary>
        public virtual void StopGSensorRotate()
        {
           
        }

        /// <summary>
        /// Reset GSensor rotate.
        /// NOTE:Not implemented in cp55.
        /// </summary>
        public virtual void ResetGSensorRotate()
        {
      
        }

        /// <summary>
        /// Load default button oem codes(only available in firmware version Taurus200)
        /// </summary>
        /// <returns>Default button oem codes</returns>
        public List<ButtonOEMCodeInfo> LoadDefaultButtonOEMCodes()
        {
            // The result is null, not an empty list, so callers must test for null before
            // iterating.
            return null;
        }

        /// <summary>
        /// Write button oem codes. (only available in firmware version Taurus200)
        /// </summary>
        /// <param name="buttonOEMCodes">button oem codes</param>
        /// <returns></returns>
        public int WriteButtonOEMCodes(List<ButtonOEMCodeInfo> buttonOEMCodes)
        {
            // This reports 0 without touching the list, so the result is the same for any
            // contents, including null.
            return 0;
        }

        /// <summary>
        /// Read button oem codes.(only available in firmware version Taurus200)
        /// </summary>
        /// <returns>button oem codes</returns>
        public List<ButtonOEMCodeInfo> ReadButtonOEMCodes()
        {
            // Like LoadDefaultButtonOEMCodes, this returns null, so callers need the same null
            // check.
            return null;
        }
    }
}
