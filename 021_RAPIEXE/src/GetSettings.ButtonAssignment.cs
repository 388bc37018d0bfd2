/*
 * Reads the device's system information with Member.GetSysInfo, takes the layout number from
 * element 5 of its DevCFG array, and builds a ButtonSetting from one of five hard-coded tables.
 * Each table row calls GetButtonSetting with a numeric code, a 0 or 1 selector, the layout number
 * and a matching EButtonID and ButtonKey, then appends the result to setting.Buttons in statement
 * order. Layouts 3, 4 and 5 first store Member.GetKeypadMode answers in setting.ButtonOEMCodes.
 * The setting is then written as XML through XmlTool.Save. Failures go to Log and add
 * "ButtonAssignment" to the shared errorList, and only a failed GetSysInfo stops the method before
 * saving.
 */
using System;

using ButtonAssignment;
using ButtonAssignment.Setting;
using ButtonControl = ButtonAssignment.ButtonControl;

namespace RAPI_EXE
{
    partial class GetSettings
    {

        /// <summary>
        /// ButtonAssignment Button 設定
        /// </summary>
        public static void ButtonAssignmentFunction()
        {
            // One Log instance serves every message of this method. Each call passes the class
            // name, a step label and an outcome, which is either "Error:" followed by a code or
            // "OK".
            Log WriteLog = new Log();
            // rtn holds the status of the latest Member call. Every check in this method treats 0
            // as failure and any other value as success. GetSysInfo and then each GetKeypadMode
            // call overwrite the variable, so earlier statuses are not kept.
            int rtn = 0;
            // The SysInfo value is created here so GetSysInfo can fill it through its ref
            // parameter. The only field read afterwards is DevCFG.
            Member.SysInfo oSysInfo = new Member.SysInfo();

            //Call WinCE DLL to catch Settings
            rtn = Member.GetSysInfo(ref oSysInfo);
            // A zero status ends the method early. XmlTool.Save is never reached, so this path
            // writes no XML file, and the caller can tell that the section failed only from
            // errorList and the log.
            if (rtn == 0)
            {
                // GetErrorCode is called right after the failed call, and its value only reaches
                // the log text. A code of 5, for example, is written as "Error:5".
                int errcode = Member.GetErrorCode();
                // The step label names the failing call, so GetSysInfo and GetKeypadMode failures
                // can be told apart in the log even though both add the same errorList entry.
                WriteLog.WriteLog("GetSettings", "ButtonAssignment GetSysInfo", "Error:" + errcode.ToString());
                // errorList belongs to the partial GetSettings class and is shared with its other
                // settings sections. The method returns void, so this entry is the only failure
                // signal a caller can inspect.
                errorList.Add("ButtonAssignment");
                // Returning here also skips the final "OK" log line, so a GetSysInfo failure is
                // never followed by an OK entry.
                return;
            }

            // setting collects everything built below and is passed whole to XmlTool.Save at the
            // end. Layouts 1 and 2 add only to Buttons, while layouts 3, 4 and 5 also add to
            // ButtonOEMCodes.
            ButtonSetting setting = new ButtonSetting();
            // kdSelect is the layout number. DevCFG[5] is turned into text and parsed back with
            // Convert.ToInt32, so DevCFG needs at least six elements and element 5 must print as a
            // plain integer such as "3". Otherwise the indexer or the parse throws, and since
            // nothing here catches it, the method ends without saving or logging.
            int kdSelect = Convert.ToInt32(oSysInfo.DevCFG[5].ToString());
            #region KD_Select
            // This repeats the kdSelect expression, so the test always agrees with kdSelect. A
            // value of 0 skips all tables, and so does any value other than 1 to 5, because the
            // else-if chain has no final else. Either way this method adds no Buttons or
            // ButtonOEMCodes entries, and setting is still saved and logged as OK.
            if (Convert.ToInt32(oSysInfo.DevCFG[5].ToString()) != 0)
            {
                // Layout 1 adds 54 entries and makes no keypad-mode query. The first 30 use
                // selector 0 and cover phone, scan, push-to-talk, volume, arrows, editing keys,
                // four symbols and the ten digits. The next 24 use selector 1 and cover
                // navigation, lock, backlight and F1 to F12.
                if (kdSelect == 1) //kdSelect=1
                {
                    // A row is identified by its code together with its selector, not by the code
                    // alone. Code 1 is PhoneSend here with selector 0 and StartScreen further down
                    // with selector 1. kdSelect is passed on unchanged to every call in this
                    // branch.
                    ButtonInfo btAPN = GetButtonSetting(1, 0, kdSelect, ButtonControl.Default.EButtonID.PhoneSend, ButtonControl.Button.ButtonKey.PhoneSend);
                    setting.Buttons.Add(btAPN);

                    // PhoneSend and PhoneEnd, codes 1 and 2, occur only in layouts 1 and 2. Both
                    // layouts reuse these codes for StartScreen and OK under selector 1.
                    ButtonInfo btAPE = GetButtonSetting(2, 0, kdSelect, ButtonControl.Default.EButtonID.PhoneEnd, ButtonControl.Button.ButtonKey.PhoneEnd);
                    setting.Buttons.Add(btAPE);

                    // Scan uses code 254 in all five layouts. ScanLeft and ScanRight use 3 and 13
                    // here and in layout 2, but 253 and 252 in layouts 3, 4 and 5.
                    ButtonInfo btASN = GetButtonSetting(254, 0, kdSelect, ButtonControl.Default.EButtonID.Scan, ButtonControl.Button.ButtonKey.Scan);
                    setting.Buttons.Add(btASN);

                    ButtonInfo btASL = GetButtonSetting(3, 0, kdSelect, ButtonControl.Default.EButtonID.ScanLeft, ButtonControl.Button.ButtonKey.ScanLeft);
                    setting.Buttons.Add(btASL);

                    ButtonInfo btASR = GetButtonSetting(13, 0, kdSelect, ButtonControl.Default.EButtonID.ScanRight, ButtonControl.Button.ButtonKey.ScanRight);
                    setting.Buttons.Add(btASR);

                    // PushToTalk, code 21, exists only in layouts 1 and 2, and in neither does
                    // code 21 have a selector 1 row.
                    ButtonInfo btPUSHT = GetButtonSetting(21, 0, kdSelect, ButtonControl.Default.EButtonID.PushToTalk, ButtonControl.Button.ButtonKey.PushToTalk);
                    setting.Buttons.Add(btPUSHT);

                    // VolumeUp and VolumeDown use codes 4 and 5 under selector 0 here and in
                    // layout 2. Layouts 3 and 4 place them under selector 1 on other codes (43 and
                    // 39, then 59 and 62), and layout 5 has no volume entries.
                    ButtonInfo btVU = GetButtonSetting(4, 0, kdSelect, ButtonControl.Default.EButtonID.VolumeUp, ButtonControl.Button.ButtonKey.VolumeUp);
                    setting.Buttons.Add(btVU);

                    ButtonInfo btVD = GetButtonSetting(5, 0, kdSelect, ButtonControl.Default.EButtonID.VolumeDown, ButtonControl.Button.ButtonKey.VolumeDown);
                    setting.Buttons.Add(btVD);

                    // Left, Up, Down and Right use codes 9 to 12. Under selector 1 the same codes
                    // carry Home, PageUp, PageDown and End, and layout 2 repeats this pairing
                    // exactly.
                    ButtonInfo btAL = GetButtonSetting(9, 0, kdSelect, ButtonControl.Default.EButtonID.Left, ButtonControl.Button.ButtonKey.Left);
                    setting.Buttons.Add(btAL);

                    ButtonInfo btAU = GetButtonSetting(10, 0, kdSelect, ButtonControl.Default.EButtonID.Up, ButtonControl.Button.ButtonKey.Up);
                    setting.Buttons.Add(btAU);

                    ButtonInfo btAD = GetButtonSetting(11, 0, kdSelect, ButtonControl.Default.EButtonID.Down, ButtonControl.Button.ButtonKey.Down);
                    setting.Buttons.Add(btAD);

                    ButtonInfo btAR = GetButtonSetting(12, 0, kdSelect, ButtonControl.Default.EButtonID.Right, ButtonControl.Button.ButtonKey.Right);
                    setting.Buttons.Add(btAR);

                    // Esc (16), Tab (24) and Enter (36) reappear under selector 1 with the same
                    // codes. This layout's list therefore holds two entries for each of those
                    // EButtonIDs, and nothing here merges or removes duplicates.
                    ButtonInfo btESC = GetButtonSetting(16, 0, kdSelect, ButtonControl.Default.EButtonID.Esc, ButtonControl.Button.ButtonKey.Esc);
                    setting.Buttons.Add(btESC);

                    // Backspace is code 28. Under selector 1 that code carries KeypadLock, here
                    // and in layout 2.
                    ButtonInfo btABACK = GetButtonSetting(28, 0, kdSelect, ButtonControl.Default.EButtonID.Backspace, ButtonControl.Button.ButtonKey.Backspace);
                    setting.Buttons.Add(btABACK);

                    ButtonInfo btATAB = GetButtonSetting(24, 0, kdSelect, ButtonControl.Default.EButtonID.Tab, ButtonControl.Button.ButtonKey.Tab);
                    setting.Buttons.Add(btATAB);

                    ButtonInfo btAENT = GetButtonSetting(36, 0, kdSelect, ButtonControl.Default.EButtonID.Enter, ButtonControl.Button.ButtonKey.Enter);
                    setting.Buttons.Add(btAENT);

                    // The symbol codes double as selector 1 keys. Asterisk 40 and Pound 44 pair
                    // with BacklightUp and BacklightDown, while Dash 41, Dot 43 and N0 42 pair
                    // with F10, F12 and F11.
                    ButtonInfo btAAST = GetButtonSetting(40, 0, kdSelect, ButtonControl.Default.EButtonID.Asterisk, ButtonControl.Button.ButtonKey.Asterisk);
                    setting.Buttons.Add(btAAST);

                    ButtonInfo btADASH = GetButtonSetting(41, 0, kdSelect, ButtonControl.Default.EButtonID.Dash, ButtonControl.Button.ButtonKey.Dash);
                    setting.Buttons.Add(btADASH);

                    ButtonInfo btADOT = GetButtonSetting(43, 0, kdSelect, ButtonControl.Default.EButtonID.Dot, ButtonControl.Button.ButtonKey.Dot);
                    setting.Buttons.Add(btADOT);

                    ButtonInfo btAHASH = GetButtonSetting(44, 0, kdSelect, ButtonControl.Default.EButtonID.Pound, ButtonControl.Button.ButtonKey.Pound);
                    setting.Buttons.Add(btAHASH);

                    // Digits 1 to 9 use codes 17, 18, 19, 25, 26, 27, 33, 34 and 35, and 0 uses
                    // 42. Under selector 1 the first nine codes carry F1 to F9 in the same order,
                    // so code 25 is N4 with selector 0 and F4 with selector 1.
                    ButtonInfo btA1 = GetButtonSetting(17, 0, kdSelect, ButtonControl.Default.EButtonID.N1, ButtonControl.Button.ButtonKey.N1);
                    setting.Buttons.Add(btA1);

                    ButtonInfo btA2 = GetButtonSetting(18, 0, kdSelect, ButtonControl.Default.EButtonID.N2, ButtonControl.Button.ButtonKey.N2);
                    setting.Buttons.Add(btA2);

                    ButtonInfo btA3 = GetButtonSetting(19, 0, kdSelect, ButtonControl.Default.EButtonID.N3, ButtonControl.Button.ButtonKey.N3);
                    setting.Buttons.Add(btA3);

                    ButtonInfo btA4 = GetButtonSetting(25, 0, kdSelect, ButtonControl.Default.EButtonID.N4, ButtonControl.Button.ButtonKey.N4);
                    setting.Buttons.Add(btA4);

                    ButtonInfo btA5 = GetButtonSetting(26, 0, kdSelect, ButtonControl.Default.EButtonID.N5, ButtonControl.Button.ButtonKey.N5);
                    setting.Buttons.Add(btA5);

                    ButtonInfo btA6 = GetButtonSetting(27, 0, kdSelect, ButtonControl.Default.EButtonID.N6, ButtonControl.Button.ButtonKey.N6);
                    setting.Buttons.Add(btA6);

                    ButtonInfo btA7 = GetButtonSetting(33, 0, kdSelect, ButtonControl.Default.EButtonID.N7, ButtonControl.Button.ButtonKey.N7);
                    setting.Buttons.Add(btA7);

                    ButtonInfo btA8 = GetButtonSetting(34, 0, kdSelect, ButtonControl.Default.EButtonID.N8, ButtonControl.Button.ButtonKey.N8);
                    setting.Buttons.Add(btA8);

                    ButtonInfo btA9 = GetButtonSetting(35, 0, kdSelect, ButtonControl.Default.EButtonID.N9, ButtonControl.Button.ButtonKey.N9);
                    setting.Buttons.Add(btA9);

                    ButtonInfo btA0 = GetButtonSetting(42, 0, kdSelect, ButtonControl.Default.EButtonID.N0, ButtonControl.Button.ButtonKey.N0);
                    setting.Buttons.Add(btA0);

                    // Selector 1 rows begin here. Codes 254, 3, 13, 21, 4 and 5 from the selector
                    // 0 rows get no selector 1 row in this layout, while every other selector 0
                    // code does.
                    ButtonInfo btF1 = GetButtonSetting(1, 1, kdSelect, ButtonControl.Default.EButtonID.StartScreen, ButtonControl.Button.ButtonKey.StartScreen);
                    setting.Buttons.Add(btF1);

                    ButtonInfo btF2 = GetButtonSetting(2, 1, kdSelect, ButtonControl.Default.EButtonID.OK, ButtonControl.Button.ButtonKey.OK);
                    setting.Buttons.Add(btF2);

                    ButtonInfo btF5 = GetButtonSetting(9, 1, kdSelect, ButtonControl.Default.EButtonID.Home, ButtonControl.Button.ButtonKey.Home);
                    setting.Buttons.Add(btF5);

                    ButtonInfo btF6 = GetButtonSetting(10, 1, kdSelect, ButtonControl.Default.EButtonID.PageUp, ButtonControl.Button.ButtonKey.PageUp);
                    setting.Buttons.Add(btF6);

                    ButtonInfo btF7 = GetButtonSetting(11, 1, kdSelect, ButtonControl.Default.EButtonID.PageDown, ButtonControl.Button.ButtonKey.PageDown);
                    setting.Buttons.Add(btF7);

                    ButtonInfo btF8 = GetButtonSetting(12, 1, kdSelect, ButtonControl.Default.EButtonID.End, ButtonControl.Button.ButtonKey.End);
                    setting.Buttons.Add(btF8);

                    ButtonInfo btF9 = GetButtonSetting(16, 1, kdSelect, ButtonControl.Default.EButtonID.Esc, ButtonControl.Button.ButtonKey.Esc);
                    setting.Buttons.Add(btF9);

                    // KeypadLock shares code 28 with Backspace. Along with StartScreen, OK and the
                    // navigation keys, it is one of the IDs this layout offers only under selector
                    // 1.
                    ButtonInfo btF10 = GetButtonSetting(28, 1, kdSelect, ButtonControl.Default.EButtonID.KeypadLock, ButtonControl.Button.ButtonKey.KeypadLock);
                    setting.Buttons.Add(btF10);

                    ButtonInfo btF11 = GetButtonSetting(24, 1, kdSelect, ButtonControl.Default.EButtonID.Tab, ButtonControl.Button.ButtonKey.Tab);
                    setting.Buttons.Add(btF11);

                    ButtonInfo btF12 = GetButtonSetting(36, 1, kdSelect, ButtonControl.Default.EButtonID.Enter, ButtonControl.Button.ButtonKey.Enter);
                    setting.Buttons.Add(btF12);

                    ButtonInfo btF14 = GetButtonSetting(40, 1, kdSelect, ButtonControl.Default.EButtonID.BacklightUp, ButtonControl.Button.ButtonKey.BacklightUp);
                    setting.Buttons.Add(btF14);

                    ButtonInfo btF16 = GetButtonSetting(44, 1, kdSelect, ButtonControl.Default.EButtonID.BacklightDown, ButtonControl.Button.ButtonKey.BacklightDown);
                    setting.Buttons.Add(btF16);

                    // F1 to F12 take codes 17, 18, 19, 25, 26, 27, 33, 34, 35, 41, 42 and 43.
                    // These are the nine digit codes followed by the Dash, N0 and Dot codes, while
                    // code 44 stays with BacklightDown.
                    ButtonInfo btKF1 = GetButtonSetting(17, 1, kdSelect, ButtonControl.Default.EButtonID.F1, ButtonControl.Button.ButtonKey.F1);
                    setting.Buttons.Add(btKF1);

                    ButtonInfo btKF2 = GetButtonSetting(18, 1, kdSelect, ButtonControl.Default.EButtonID.F2, ButtonControl.Button.ButtonKey.F2);
                    setting.Buttons.Add(btKF2);

                    ButtonInfo btKF3 = GetButtonSetting(19, 1, kdSelect, ButtonControl.Default.EButtonID.F3, ButtonControl.Button.ButtonKey.F3);
                    setting.Buttons.Add(btKF3);

                    ButtonInfo btKF4 = GetButtonSetting(25, 1, kdSelect, ButtonControl.Default.EButtonID.F4, ButtonControl.Button.ButtonKey.F4);
                    setting.Buttons.Add(btKF4);

                    ButtonInfo btKF5 = GetButtonSetting(26, 1, kdSelect, ButtonControl.Default.EButtonID.F5, ButtonControl.Button.ButtonKey.F5);
                    setting.Buttons.Add(btKF5);

                    ButtonInfo btKF6 = GetButtonSetting(27, 1, kdSelect, ButtonControl.Default.EButtonID.F6, ButtonControl.Button.ButtonKey.F6);
                    setting.Buttons.Add(btKF6);

                    ButtonInfo btKF7 = GetButtonSetting(33, 1, kdSelect, ButtonControl.Default.EButtonID.F7, ButtonControl.Button.ButtonKey.F7);
                    setting.Buttons.Add(btKF7);

                    ButtonInfo btKF8 = GetButtonSetting(34, 1, kdSelect, ButtonControl.Default.EButtonID.F8, ButtonControl.Button.ButtonKey.F8);
                    setting.Buttons.Add(btKF8);

                    ButtonInfo btKF9 = GetButtonSetting(35, 1, kdSelect, ButtonControl.Default.EButtonID.F9, ButtonControl.Button.ButtonKey.F9);
                    setting.Buttons.Add(btKF9);

                    ButtonInfo btKF10 = GetButtonSetting(41, 1, kdSelect, ButtonControl.Default.EButtonID.F10, ButtonControl.Button.ButtonKey.F10);
                    setting.Buttons.Add(btKF10);

                    ButtonInfo btKF11 = GetButtonSetting(42, 1, kdSelect, ButtonControl.Default.EButtonID.F11, ButtonControl.Button.ButtonKey.F11);
                    setting.Buttons.Add(btKF11);

                    ButtonInfo btKF12 = GetButtonSetting(43, 1, kdSelect, ButtonControl.Default.EButtonID.F12, ButtonControl.Button.ButtonKey.F12);
                    setting.Buttons.Add(btKF12);
                }

                else if (kdSelect == 2) //kdSelect=2
                {
                    // Layout 2 adds 84 entries, 47 with selector 0 and 37 with selector 1. Its
                    // first sixteen selector 0 keys other than Space, PhoneSend through Enter, use
                    // the same codes as layout 1. It adds Space, At, Ampersand, Comma and the
                    // letters A to Z, drops the digits, Asterisk, Dash and Pound, moves Dot from
                    // 43 to 34, and extends the function keys to F24.
                    ButtonInfo btBPN = GetButtonSetting(1, 0, kdSelect, ButtonControl.Default.EButtonID.PhoneSend, ButtonControl.Button.ButtonKey.PhoneSend);
                    setting.Buttons.Add(btBPN);

                    ButtonInfo btBPE = GetButtonSetting(2, 0, kdSelect, ButtonControl.Default.EButtonID.PhoneEnd, ButtonControl.Button.ButtonKey.PhoneEnd);
                    setting.Buttons.Add(btBPE);

                    ButtonInfo btBSN = GetButtonSetting(254, 0, kdSelect, ButtonControl.Default.EButtonID.Scan, ButtonControl.Button.ButtonKey.Scan);
                    setting.Buttons.Add(btBSN);

                    ButtonInfo btBSL = GetButtonSetting(3, 0, kdSelect, ButtonControl.Default.EButtonID.ScanLeft, ButtonControl.Button.ButtonKey.ScanLeft);
                    setting.Buttons.Add(btBSL);

                    ButtonInfo btBSR = GetButtonSetting(13, 0, kdSelect, ButtonControl.Default.EButtonID.ScanRight, ButtonControl.Button.ButtonKey.ScanRight);
                    setting.Buttons.Add(btBSR);

                    ButtonInfo btBPUSHT = GetButtonSetting(21, 0, kdSelect, ButtonControl.Default.EButtonID.PushToTalk, ButtonControl.Button.ButtonKey.PushToTalk);
                    setting.Buttons.Add(btBPUSHT);

                    ButtonInfo btBVU = GetButtonSetting(4, 0, kdSelect, ButtonControl.Default.EButtonID.VolumeUp, ButtonControl.Button.ButtonKey.VolumeUp);
                    setting.Buttons.Add(btBVU);

                    ButtonInfo btBVD = GetButtonSetting(5, 0, kdSelect, ButtonControl.Default.EButtonID.VolumeDown, ButtonControl.Button.ButtonKey.VolumeDown);
                    setting.Buttons.Add(btBVD);

                    ButtonInfo btBL = GetButtonSetting(9, 0, kdSelect, ButtonControl.Default.EButtonID.Left, ButtonControl.Button.ButtonKey.Left);
                    setting.Buttons.Add(btBL);

                    ButtonInfo btBU = GetButtonSetting(10, 0, kdSelect, ButtonControl.Default.EButtonID.Up, ButtonControl.Button.ButtonKey.Up);
                    setting.Buttons.Add(btBU);

                    ButtonInfo btBD = GetButtonSetting(11, 0, kdSelect, ButtonControl.Default.EButtonID.Down, ButtonControl.Button.ButtonKey.Down);
                    setting.Buttons.Add(btBD);

                    ButtonInfo btBR = GetButtonSetting(12, 0, kdSelect, ButtonControl.Default.EButtonID.Right, ButtonControl.Button.ButtonKey.Right);
                    setting.Buttons.Add(btBR);

                    ButtonInfo btBESC = GetButtonSetting(16, 0, kdSelect, ButtonControl.Default.EButtonID.Esc, ButtonControl.Button.ButtonKey.Esc);
                    setting.Buttons.Add(btBESC);

                    ButtonInfo btBBACK = GetButtonSetting(28, 0, kdSelect, ButtonControl.Default.EButtonID.Backspace, ButtonControl.Button.ButtonKey.Backspace);
                    setting.Buttons.Add(btBBACK);

                    ButtonInfo btBTAB = GetButtonSetting(24, 0, kdSelect, ButtonControl.Default.EButtonID.Tab, ButtonControl.Button.ButtonKey.Tab);
                    setting.Buttons.Add(btBTAB);

                    // Space takes code 17, which layout 1 gives to N1. It appears again with
                    // selector 1 on the same code, so Space has two entries in this layout.
                    ButtonInfo btBSPACE = GetButtonSetting(17, 0, kdSelect, ButtonControl.Default.EButtonID.Space, ButtonControl.Button.ButtonKey.Space);
                    setting.Buttons.Add(btBSPACE);

                    ButtonInfo btBENT = GetButtonSetting(36, 0, kdSelect, ButtonControl.Default.EButtonID.Enter, ButtonControl.Button.ButtonKey.Enter);
                    setting.Buttons.Add(btBENT);

                    // At (63), Ampersand (33), N (61) and M (62) have no selector 1 counterpart in
                    // this layout, and neither do the phone, scan, push-to-talk and volume codes.
                    // Every code from 34 to 60 has a row under both selectors.
                    ButtonInfo btBAT = GetButtonSetting(63, 0, kdSelect, ButtonControl.Default.EButtonID.At, ButtonControl.Button.ButtonKey.At);
                    setting.Buttons.Add(btBAT);

                    ButtonInfo btBAMP = GetButtonSetting(33, 0, kdSelect, ButtonControl.Default.EButtonID.Ampersand, ButtonControl.Button.ButtonKey.Ampersand);
                    setting.Buttons.Add(btBAMP);

                    // Dot and Comma use codes 34 and 35, which under selector 1 carry BacklightUp
                    // and BacklightDown in this layout.
                    ButtonInfo btBPERI = GetButtonSetting(34, 0, kdSelect, ButtonControl.Default.EButtonID.Dot, ButtonControl.Button.ButtonKey.Dot);
                    setting.Buttons.Add(btBPERI);

                    ButtonInfo btBCOMA = GetButtonSetting(35, 0, kdSelect, ButtonControl.Default.EButtonID.Comma, ButtonControl.Button.ButtonKey.Comma);
                    setting.Buttons.Add(btBCOMA);

                    // Letters are not in code order. Codes 40 to 47 hold Q, W, E, R, T, Y, U and
                    // I, and codes 48 to 55 hold A, S, D, F, G, H, J and K. Codes 56 to 60 hold Z,
                    // X, C, V and B, and codes 37, 38, 39, 61 and 62 hold O, P, L, N and M.
                    ButtonInfo btBA = GetButtonSetting(48, 0, kdSelect, ButtonControl.Default.EButtonID.A, ButtonControl.Button.ButtonKey.A);
                    setting.Buttons.Add(btBA);

                    ButtonInfo btBB = GetButtonSetting(60, 0, kdSelect, ButtonControl.Default.EButtonID.B, ButtonControl.Button.ButtonKey.B);
                    setting.Buttons.Add(btBB);

                    ButtonInfo btBC = GetButtonSetting(58, 0, kdSelect, ButtonControl.Default.EButtonID.C, ButtonControl.Button.ButtonKey.C);
                    setting.Buttons.Add(btBC);

                    ButtonInfo btBD1 = GetButtonSetting(50, 0, kdSelect, ButtonControl.Default.EButtonID.D, ButtonControl.Button.ButtonKey.D);
                    setting.Buttons.Add(btBD1);

                    ButtonInfo btBE = GetButtonSetting(42, 0, kdSelect, ButtonControl.Default.EButtonID.E, ButtonControl.Button.ButtonKey.E);
                    setting.Buttons.Add(btBE);

                    ButtonInfo btBF = GetButtonSetting(51, 0, kdSelect, ButtonControl.Default.EButtonID.F, ButtonControl.Button.ButtonKey.F);
                    setting.Buttons.Add(btBF);

                    ButtonInfo btBG = GetButtonSetting(52, 0, kdSelect, ButtonControl.Default.EButtonID.G, ButtonControl.Button.ButtonKey.G);
                    setting.Buttons.Add(btBG);

                    ButtonInfo btBH = GetButtonSetting(53, 0, kdSelect, ButtonControl.Default.EButtonID.H, ButtonControl.Button.ButtonKey.H);
                    setting.Buttons.Add(btBH);

                    ButtonInfo btBI = GetButtonSetting(47, 0, kdSelect, ButtonControl.Default.EButtonID.I, ButtonControl.Button.ButtonKey.I);
                    setting.Buttons.Add(btBI);

                    ButtonInfo btBJ = GetButtonSetting(54, 0, kdSelect, ButtonControl.Default.EButtonID.J, ButtonControl.Button.ButtonKey.J);
                    setting.Buttons.Add(btBJ);

                    ButtonInfo btBK = GetButtonSetting(55, 0, kdSelect, ButtonControl.Default.EButtonID.K, ButtonControl.Button.ButtonKey.K);
                    setting.Buttons.Add(btBK);

                    ButtonInfo btBL1 = GetButtonSetting(39, 0, kdSelect, ButtonControl.Default.EButtonID.L, ButtonControl.Button.ButtonKey.L);
                    setting.Buttons.Add(btBL1);

                    ButtonInfo btBM = GetButtonSetting(62, 0, kdSelect, ButtonControl.Default.EButtonID.M, ButtonControl.Button.ButtonKey.M);
                    setting.Buttons.Add(btBM);

                    ButtonInfo btBN = GetButtonSetting(61, 0, kdSelect, ButtonControl.Default.EButtonID.N, ButtonControl.Button.ButtonKey.N);
                    setting.Buttons.Add(btBN);

                    ButtonInfo btBO = GetButtonSetting(37, 0, kdSelect, ButtonControl.Default.EButtonID.O, ButtonControl.Button.ButtonKey.O);
                    setting.Buttons.Add(btBO);

                    ButtonInfo btBP = GetButtonSetting(38, 0, kdSelect, ButtonControl.Default.EButtonID.P, ButtonControl.Button.ButtonKey.P);
                    setting.Buttons.Add(btBP);

                    ButtonInfo btBQ = GetButtonSetting(40, 0, kdSelect, ButtonControl.Default.EButtonID.Q, ButtonControl.Button.ButtonKey.Q);
                    setting.Buttons.Add(btBQ);

                    ButtonInfo btBR1 = GetButtonSetting(43, 0, kdSelect, ButtonControl.Default.EButtonID.R, ButtonControl.Button.ButtonKey.R);
                    setting.Buttons.Add(btBR1);

                    ButtonInfo btBS = GetButtonSetting(49, 0, kdSelect, ButtonControl.Default.EButtonID.S, ButtonControl.Button.ButtonKey.S);
                    setting.Buttons.Add(btBS);

                    ButtonInfo btBT = GetButtonSetting(44, 0, kdSelect, ButtonControl.Default.EButtonID.T, ButtonControl.Button.ButtonKey.T);
                    setting.Buttons.Add(btBT);

                    ButtonInfo btBU1 = GetButtonSetting(46, 0, kdSelect, ButtonControl.Default.EButtonID.U, ButtonControl.Button.ButtonKey.U);
                    setting.Buttons.Add(btBU1);

                    ButtonInfo btBV = GetButtonSetting(59, 0, kdSelect, ButtonControl.Default.EButtonID.V, ButtonControl.Button.ButtonKey.V);
                    setting.Buttons.Add(btBV);

                    ButtonInfo btBW = GetButtonSetting(41, 0, kdSelect, ButtonControl.Default.EButtonID.W, ButtonControl.Button.ButtonKey.W);
                    setting.Buttons.Add(btBW);

                    ButtonInfo btBX = GetButtonSetting(57, 0, kdSelect, ButtonControl.Default.EButtonID.X, ButtonControl.Button.ButtonKey.X);
                    setting.Buttons.Add(btBX);

                    ButtonInfo btBY = GetButtonSetting(45, 0, kdSelect, ButtonControl.Default.EButtonID.Y, ButtonControl.Button.ButtonKey.Y);
                    setting.Buttons.Add(btBY);

                    ButtonInfo btBZ = GetButtonSetting(56, 0, kdSelect, ButtonControl.Default.EButtonID.Z, ButtonControl.Button.ButtonKey.Z);
                    setting.Buttons.Add(btBZ);

                    // Selector 1 rows begin here, reusing layout 1's codes for StartScreen, OK,
                    // Home, PageUp, PageDown, End, Esc, KeypadLock, Tab and Enter. Space is added
                    // on 17, and the backlight pair moves to 34 and 35.
                    ButtonInfo btBF1 = GetButtonSetting(1, 1, kdSelect, ButtonControl.Default.EButtonID.StartScreen, ButtonControl.Button.ButtonKey.StartScreen);
                    setting.Buttons.Add(btBF1);

                    ButtonInfo btBF2 = GetButtonSetting(2, 1, kdSelect, ButtonControl.Default.EButtonID.OK, ButtonControl.Button.ButtonKey.OK);
                    setting.Buttons.Add(btBF2);

                    ButtonInfo btBF9 = GetButtonSetting(9, 1, kdSelect, ButtonControl.Default.EButtonID.Home, ButtonControl.Button.ButtonKey.Home);
                    setting.Buttons.Add(btBF9);

                    ButtonInfo btBF10 = GetButtonSetting(10, 1, kdSelect, ButtonControl.Default.EButtonID.PageUp, ButtonControl.Button.ButtonKey.PageUp);
                    setting.Buttons.Add(btBF10);

                    ButtonInfo btBF11 = GetButtonSetting(11, 1, kdSelect, ButtonControl.Default.EButtonID.PageDown, ButtonControl.Button.ButtonKey.PageDown);
                    setting.Buttons.Add(btBF11);

                    ButtonInfo btBF12 = GetButtonSetting(12, 1, kdSelect, ButtonControl.Default.EButtonID.End, ButtonControl.Button.ButtonKey.End);
                    setting.Buttons.Add(btBF12);

                    ButtonInfo btBF16 = GetButtonSetting(16, 1, kdSelect, ButtonControl.Default.EButtonID.Esc, ButtonControl.Button.ButtonKey.Esc);
                    setting.Buttons.Add(btBF16);

                    ButtonInfo btBF24 = GetButtonSetting(28, 1, kdSelect, ButtonControl.Default.EButtonID.KeypadLock, ButtonControl.Button.ButtonKey.KeypadLock);
                    setting.Buttons.Add(btBF24);

                    ButtonInfo btBFTAB = GetButtonSetting(24, 1, kdSelect, ButtonControl.Default.EButtonID.Tab, ButtonControl.Button.ButtonKey.Tab);
                    setting.Buttons.Add(btBFTAB);

                    ButtonInfo btBFSPACE = GetButtonSetting(17, 1, kdSelect, ButtonControl.Default.EButtonID.Space, ButtonControl.Button.ButtonKey.Space);
                    setting.Buttons.Add(btBFSPACE);

                    ButtonInfo btBFENT = GetButtonSetting(36, 1, kdSelect, ButtonControl.Default.EButtonID.Enter, ButtonControl.Button.ButtonKey.Enter);
                    setting.Buttons.Add(btBFENT);

                    ButtonInfo btBF34 = GetButtonSetting(34, 1, kdSelect, ButtonControl.Default.EButtonID.BacklightUp, ButtonControl.Button.ButtonKey.BacklightUp);
                    setting.Buttons.Add(btBF34);

                    ButtonInfo btBF35 = GetButtonSetting(35, 1, kdSelect, ButtonControl.Default.EButtonID.BacklightDown, ButtonControl.Button.ButtonKey.BacklightDown);
                    setting.Buttons.Add(btBF35);

                    // F1 to F24 all sit on letter codes: F1 to F8 on 40 to 47, F9 and F10 on 37
                    // and 38, F11 to F18 on 48 to 55, F19 on 39 and F20 to F24 on 56 to 60. So
                    // code 48 is A with selector 0 and F11 with selector 1, and code 39 is L and
                    // F19.
                    ButtonInfo btBF40 = GetButtonSetting(40, 1, kdSelect, ButtonControl.Default.EButtonID.F1, ButtonControl.Button.ButtonKey.F1);
                    setting.Buttons.Add(btBF40);

                    ButtonInfo btBF41 = GetButtonSetting(41, 1, kdSelect, ButtonControl.Default.EButtonID.F2, ButtonControl.Button.ButtonKey.F2);
                    setting.Buttons.Add(btBF41);

                    ButtonInfo btBF42 = GetButtonSetting(42, 1, kdSelect, ButtonControl.Default.EButtonID.F3, ButtonControl.Button.ButtonKey.F3);
                    setting.Buttons.Add(btBF42);

                    ButtonInfo btBF43 = GetButtonSetting(43, 1, kdSelect, ButtonControl.Default.EButtonID.F4, ButtonControl.Button.ButtonKey.F4);
                    setting.Buttons.Add(btBF43);

                    ButtonInfo btBF44 = GetButtonSetting(44, 1, kdSelect, ButtonControl.Default.EButtonID.F5, ButtonControl.Button.ButtonKey.F5);
                    setting.Buttons.Add(btBF44);

                    ButtonInfo btBF45 = GetButtonSetting(45, 1, kdSelect, ButtonControl.Default.EButtonID.F6, ButtonControl.Button.ButtonKey.F6);
                    setting.Buttons.Add(btBF45);

                    ButtonInfo btBF46 = GetButtonSetting(46, 1, kdSelect, ButtonControl.Default.EButtonID.F7, ButtonControl.Button.ButtonKey.F7);
                    setting.Buttons.Add(btBF46);

                    ButtonInfo btBF47 = GetButtonSetting(47, 1, kdSelect, ButtonControl.Default.EButtonID.F8, ButtonControl.Button.ButtonKey.F8);
                    setting.Buttons.Add(btBF47);

                    // F9 and F10 come after F8 in statement order but use the lower codes 37 and
                    // 38. Entry order in setting.Buttons follows the statements, not the codes.
                    ButtonInfo btBF37 = GetButtonSetting(37, 1, kdSelect, ButtonControl.Default.EButtonID.F9, ButtonControl.Button.ButtonKey.F9);
                    setting.Buttons.Add(btBF37);

                    ButtonInfo btBF38 = GetButtonSetting(38, 1, kdSelect, ButtonControl.Default.EButtonID.F10, ButtonControl.Button.ButtonKey.F10);
                    setting.Buttons.Add(btBF38);

                    ButtonInfo btBF48 = GetButtonSetting(48, 1, kdSelect, ButtonControl.Default.EButtonID.F11, ButtonControl.Button.ButtonKey.F11);
                    setting.Buttons.Add(btBF48);

                    ButtonInfo btBF49 = GetButtonSetting(49, 1, kdSelect, ButtonControl.Default.EButtonID.F12, ButtonControl.Button.ButtonKey.F12);
                    setting.Buttons.Add(btBF49);

                    ButtonInfo btBF50 = GetButtonSetting(50, 1, kdSelect, ButtonControl.Default.EButtonID.F13, ButtonControl.Button.ButtonKey.F13);
                    setting.Buttons.Add(btBF50);

                    ButtonInfo btBF51 = GetButtonSetting(51, 1, kdSelect, ButtonControl.Default.EButtonID.F14, ButtonControl.Button.ButtonKey.F14);
                    setting.Buttons.Add(btBF51);

                    ButtonInfo btBF52 = GetButtonSetting(52, 1, kdSelect, ButtonControl.Default.EButtonID.F15, ButtonControl.Button.ButtonKey.F15);
                    setting.Buttons.Add(btBF52);

                    ButtonInfo btBF53 = GetButtonSetting(53, 1, kdSelect, ButtonControl.Default.EButtonID.F16, ButtonControl.Button.ButtonKey.F16);
                    setting.Buttons.Add(btBF53);

                    ButtonInfo btBF54 = GetButtonSetting(54, 1, kdSelect, ButtonControl.Default.EButtonID.F17, ButtonControl.Button.ButtonKey.F17);
                    setting.Buttons.Add(btBF54);

                    ButtonInfo btBF55 = GetButtonSetting(55, 1, kdSelect, ButtonControl.Default.EButtonID.F18, ButtonControl.Button.ButtonKey.F18);
                    setting.Buttons.Add(btBF55);

                    ButtonInfo btBF39 = GetButtonSetting(39, 1, kdSelect, ButtonControl.Default.EButtonID.F19, ButtonControl.Button.ButtonKey.F19);
                    setting.Buttons.Add(btBF39);

                    ButtonInfo btBF56 = GetButtonSetting(56, 1, kdSelect, ButtonControl.Default.EButtonID.F20, ButtonControl.Button.ButtonKey.F20);
                    setting.Buttons.Add(btBF56);

                    ButtonInfo btBF57 = GetButtonSetting(57, 1, kdSelect, ButtonControl.Default.EButtonID.F21, ButtonControl.Button.ButtonKey.F21);
                    setting.Buttons.Add(btBF57);

                    ButtonInfo btBF58 = GetButtonSetting(58, 1, kdSelect, ButtonControl.Default.EButtonID.F22, ButtonControl.Button.ButtonKey.F22);
                    setting.Buttons.Add(btBF58);

                    ButtonInfo btBF59 = GetButtonSetting(59, 1, kdSelect, ButtonControl.Default.EButtonID.F23, ButtonControl.Button.ButtonKey.F23);
                    setting.Buttons.Add(btBF59);

                    ButtonInfo btBF60 = GetButtonSetting(60, 1, kdSelect, ButtonControl.Default.EButtonID.F24, ButtonControl.Button.ButtonKey.F24);
                    setting.Buttons.Add(btBF60);

                }
                else if (kdSelect == 3)
                {
                    // Layouts 3 and 4 ask GetKeypadMode about keys 1 and 2 before building their
                    // button tables, and layout 5 asks only about key 1. mode starts at 0 and is
                    // passed by reference so the call can write its answer into it.
                    int key = 1, mode = 0;
                    // The call receives mode with its current value and replaces it with its
                    // answer. rtn is overwritten, so the GetSysInfo status is no longer available
                    // from here on.
                    rtn = Member.GetKeypadMode(key, ref mode);
                    // Unlike the GetSysInfo failure, a failed query is logged and recorded in
                    // errorList but does not return. The button table below is still built, the
                    // XML is still saved and the final log line still says OK. The failed key only
                    // loses its ButtonOEMCodeInfo entry.
                    if (rtn == 0)
                    {
                        int errcode = Member.GetErrorCode();
                        WriteLog.WriteLog("GetSettings", "ButtonAssignment GetKeypadMode ", "Error:" + errcode.ToString());
                        errorList.Add("ButtonAssignment");
                    }
                    else
                    {
                        // On success the key and the returned mode are copied into a new
                        // ButtonOEMCodeInfo. If key 1 succeeds and key 2 fails, this branch adds
                        // one entry, for key 1, and none for key 2.
                        ButtonOEMCodeInfo bo1 = new ButtonOEMCodeInfo();
                        bo1.Key = key;
                        bo1.Mode = mode;

                        setting.ButtonOEMCodes.Add(bo1);
                    }

                    // The second query reuses mode without resetting it, so it starts with
                    // whatever the key 1 call left in it. If both queries fail, errorList gets
                    // "ButtonAssignment" twice.
                    key = 2;
                    rtn = Member.GetKeypadMode(key, ref mode);
                    if (rtn == 0)
                    {
                        int errcode = Member.GetErrorCode();
                        WriteLog.WriteLog("GetSettings", "ButtonAssignment GetKeypadMode ", "Error:" + errcode.ToString());
                        errorList.Add("ButtonAssignment");
                    }
                    else
                    {
                        ButtonOEMCodeInfo bo2 = new ButtonOEMCodeInfo();
                        bo2.Key = key;
                        bo2.Mode = mode;

                        setting.ButtonOEMCodes.Add(bo2);
                    }

                    #region GetButtonSetting
                    // Layout 3 adds 51 entries, 28 with selector 0 and 23 with selector 1. Its
                    // first two rows put F14 and F15 on codes 0 and 3, and the selector 1 rows
                    // repeat both on the same codes, so each of those IDs appears twice.
                    ButtonInfo btCC0 = GetButtonSetting(0, 0, kdSelect, ButtonControl.Default.EButtonID.F14, ButtonControl.Button.ButtonKey.F14);
                    setting.Buttons.Add(btCC0);

                    ButtonInfo btCC3 = GetButtonSetting(3, 0, kdSelect, ButtonControl.Default.EButtonID.F15, ButtonControl.Button.ButtonKey.F15);
                    setting.Buttons.Add(btCC3);

                    ButtonInfo btCSN = GetButtonSetting(254, 0, kdSelect, ButtonControl.Default.EButtonID.Scan, ButtonControl.Button.ButtonKey.Scan);
                    setting.Buttons.Add(btCSN);

                    ButtonInfo btCSL = GetButtonSetting(253, 0, kdSelect, ButtonControl.Default.EButtonID.ScanLeft, ButtonControl.Button.ButtonKey.ScanLeft);
                    setting.Buttons.Add(btCSL);

                    ButtonInfo btCSR = GetButtonSetting(252, 0, kdSelect, ButtonControl.Default.EButtonID.ScanRight, ButtonControl.Button.ButtonKey.ScanRight);
                    setting.Buttons.Add(btCSR);

                    // Left, Up, Down and Right use codes 5, 1, 2 and 6, and under selector 1 those
                    // codes carry Home, PageUp, PageDown and End. Layout 4 uses the same arrow
                    // codes, and layout 5 uses them for the arrows only.
                    ButtonInfo btCL = GetButtonSetting(5, 0, kdSelect, ButtonControl.Default.EButtonID.Left, ButtonControl.Button.ButtonKey.Left);
                    setting.Buttons.Add(btCL);

                    ButtonInfo btCU = GetButtonSetting(1, 0, kdSelect, ButtonControl.Default.EButtonID.Up, ButtonControl.Button.ButtonKey.Up);
                    setting.Buttons.Add(btCU);

                    ButtonInfo btCD = GetButtonSetting(2, 0, kdSelect, ButtonControl.Default.EButtonID.Down, ButtonControl.Button.ButtonKey.Down);
                    setting.Buttons.Add(btCD);

                    ButtonInfo btCR = GetButtonSetting(6, 0, kdSelect, ButtonControl.Default.EButtonID.Right, ButtonControl.Button.ButtonKey.Right);
                    setting.Buttons.Add(btCR);

                    // Esc is code 51 under both selectors here and in layout 4, so it has two
                    // entries in each. Layout 5 uses code 4 for Esc.
                    ButtonInfo btCES = GetButtonSetting(51, 0, kdSelect, ButtonControl.Default.EButtonID.Esc, ButtonControl.Button.ButtonKey.Esc);
                    setting.Buttons.Add(btCES);

                    // Space uses code 7 and Backspace 32 here, and under selector 1 those codes
                    // carry StartScreen and KeypadLock. Layout 4 keeps this pairing but moves
                    // Space to 32 and Backspace to 36.
                    ButtonInfo btCB = GetButtonSetting(7, 0, kdSelect, ButtonControl.Default.EButtonID.Space, ButtonControl.Button.ButtonKey.Space);
                    setting.Buttons.Add(btCB);

                    ButtonInfo btCA = GetButtonSetting(32, 0, kdSelect, ButtonControl.Default.EButtonID.Backspace, ButtonControl.Button.ButtonKey.Backspace);
                    setting.Buttons.Add(btCA);

                    // Enter is code 50 under both selectors in layouts 3 and 4. Layout 5 keeps 50
                    // for Enter under selector 0 only.
                    ButtonInfo btCE = GetButtonSetting(50, 0, kdSelect, ButtonControl.Default.EButtonID.Enter, ButtonControl.Button.ButtonKey.Enter);
                    setting.Buttons.Add(btCE);

                    // Code 49 is Dot here. It is Comma in layout 4, which moves Dot to 47, and
                    // Asterisk in layout 5, which also has Dot on 47.
                    ButtonInfo btCF = GetButtonSetting(49, 0, kdSelect, ButtonControl.Default.EButtonID.Dot, ButtonControl.Button.ButtonKey.Dot);
                    setting.Buttons.Add(btCF);

                    // Digits 1 to 3 use codes 44 to 46 and digits 7 to 9 use 37 to 39. This is the
                    // reverse of layouts 4 and 5, where 37 to 39 are N1 to N3 and 44 to 46 are N7
                    // to N9. Digits 4 to 6 use 41 to 43 and 0 uses 48 in all three layouts.
                    ButtonInfo btCC1 = GetButtonSetting(44, 0, kdSelect, ButtonControl.Default.EButtonID.N1, ButtonControl.Button.ButtonKey.N1);
                    setting.Buttons.Add(btCC1);

                    ButtonInfo btCC2 = GetButtonSetting(45, 0, kdSelect, ButtonControl.Default.EButtonID.N2, ButtonControl.Button.ButtonKey.N2);
                    setting.Buttons.Add(btCC2);

                    ButtonInfo btCC3_1 = GetButtonSetting(46, 0, kdSelect, ButtonControl.Default.EButtonID.N3, ButtonControl.Button.ButtonKey.N3);
                    setting.Buttons.Add(btCC3_1);

                    ButtonInfo btCC4 = GetButtonSetting(41, 0, kdSelect, ButtonControl.Default.EButtonID.N4, ButtonControl.Button.ButtonKey.N4);
                    setting.Buttons.Add(btCC4);

                    ButtonInfo btCC5 = GetButtonSetting(42, 0, kdSelect, ButtonControl.Default.EButtonID.N5, ButtonControl.Button.ButtonKey.N5);
                    setting.Buttons.Add(btCC5);

                    ButtonInfo btCC6 = GetButtonSetting(43, 0, kdSelect, ButtonControl.Default.EButtonID.N6, ButtonControl.Button.ButtonKey.N6);
                    setting.Buttons.Add(btCC6);

                    ButtonInfo btCC7 = GetButtonSetting(37, 0, kdSelect, ButtonControl.Default.EButtonID.N7, ButtonControl.Button.ButtonKey.N7);
                    setting.Buttons.Add(btCC7);

                    ButtonInfo btCC8 = GetButtonSetting(38, 0, kdSelect, ButtonControl.Default.EButtonID.N8, ButtonControl.Button.ButtonKey.N8);
                    setting.Buttons.Add(btCC8);

                    ButtonInfo btCC9 = GetButtonSetting(39, 0, kdSelect, ButtonControl.Default.EButtonID.N9, ButtonControl.Button.ButtonKey.N9);
                    setting.Buttons.Add(btCC9);

                    ButtonInfo btCC10 = GetButtonSetting(48, 0, kdSelect, ButtonControl.Default.EButtonID.N0, ButtonControl.Button.ButtonKey.N0);
                    setting.Buttons.Add(btCC10);

                    // F1 to F4 take codes 53, 55, 54 and 56, so F2 and F3 are out of code order.
                    // Under selector 1 the same four codes carry F5, F6, F7 and F8 in that order.
                    ButtonInfo btC1 = GetButtonSetting(53, 0, kdSelect, ButtonControl.Default.EButtonID.F1, ButtonControl.Button.ButtonKey.F1);
                    setting.Buttons.Add(btC1);

                    ButtonInfo btC2 = GetButtonSetting(55, 0, kdSelect, ButtonControl.Default.EButtonID.F2, ButtonControl.Button.ButtonKey.F2);
                    setting.Buttons.Add(btC2);

                    ButtonInfo btC3 = GetButtonSetting(54, 0, kdSelect, ButtonControl.Default.EButtonID.F3, ButtonControl.Button.ButtonKey.F3);
                    setting.Buttons.Add(btC3);

                    ButtonInfo btC4 = GetButtonSetting(56, 0, kdSelect, ButtonControl.Default.EButtonID.F4, ButtonControl.Button.ButtonKey.F4);
                    setting.Buttons.Add(btC4);

                    // Selector 1 rows begin here. Every selector 0 code gets a selector 1 row
                    // except 254, 253, 252, 49 and 48, so Scan, ScanLeft, ScanRight, Dot and N0
                    // have no counterpart.
                    ButtonInfo btF14 = GetButtonSetting(0, 1, kdSelect, ButtonControl.Default.EButtonID.F14, ButtonControl.Button.ButtonKey.F14);
                    setting.Buttons.Add(btF14);

                    ButtonInfo btF15 = GetButtonSetting(3, 1, kdSelect, ButtonControl.Default.EButtonID.F15, ButtonControl.Button.ButtonKey.F15);
                    setting.Buttons.Add(btF15);

                    ButtonInfo btF5 = GetButtonSetting(5, 1, kdSelect, ButtonControl.Default.EButtonID.Home, ButtonControl.Button.ButtonKey.Home);
                    setting.Buttons.Add(btF5);

                    ButtonInfo btF6 = GetButtonSetting(1, 1, kdSelect, ButtonControl.Default.EButtonID.PageUp, ButtonControl.Button.ButtonKey.PageUp);
                    setting.Buttons.Add(btF6);

                    ButtonInfo btF7 = GetButtonSetting(2, 1, kdSelect, ButtonControl.Default.EButtonID.PageDown, ButtonControl.Button.ButtonKey.PageDown);
                    setting.Buttons.Add(btF7);

                    ButtonInfo btF8 = GetButtonSetting(6, 1, kdSelect, ButtonControl.Default.EButtonID.End, ButtonControl.Button.ButtonKey.End);
                    setting.Buttons.Add(btF8);

                    ButtonInfo btF16 = GetButtonSetting(51, 1, kdSelect, ButtonControl.Default.EButtonID.Esc, ButtonControl.Button.ButtonKey.Esc);
                    setting.Buttons.Add(btF16);

                    ButtonInfo btF1 = GetButtonSetting(7, 1, kdSelect, ButtonControl.Default.EButtonID.StartScreen, ButtonControl.Button.ButtonKey.StartScreen);
                    setting.Buttons.Add(btF1);

                    ButtonInfo btF24 = GetButtonSetting(32, 1, kdSelect, ButtonControl.Default.EButtonID.KeypadLock, ButtonControl.Button.ButtonKey.KeypadLock);
                    setting.Buttons.Add(btF24);

                    // Enter is listed again with selector 1 on code 50, which gives Enter two
                    // entries. There is no OK entry in this layout.
                    ButtonInfo btF2 = GetButtonSetting(50, 1, kdSelect, ButtonControl.Default.EButtonID.Enter, ButtonControl.Button.ButtonKey.Enter);
                    setting.Buttons.Add(btF2);

                    // The digit codes carry F9 to F12 on 44, 45, 46 and 41, BacklightUp and
                    // VolumeUp on 42 and 43, Dash on 37, and BacklightDown and VolumeDown on 38
                    // and 39. F13 and F16 to F24 appear nowhere in this layout.
                    ButtonInfo btKF1 = GetButtonSetting(44, 1, kdSelect, ButtonControl.Default.EButtonID.F9, ButtonControl.Button.ButtonKey.F9);
                    setting.Buttons.Add(btKF1);

                    ButtonInfo btKF2 = GetButtonSetting(45, 1, kdSelect, ButtonControl.Default.EButtonID.F10, ButtonControl.Button.ButtonKey.F10);
                    setting.Buttons.Add(btKF2);

                    ButtonInfo btKF3 = GetButtonSetting(46, 1, kdSelect, ButtonControl.Default.EButtonID.F11, ButtonControl.Button.ButtonKey.F11);
                    setting.Buttons.Add(btKF3);

                    ButtonInfo btKF4 = GetButtonSetting(41, 1, kdSelect, ButtonControl.Default.EButtonID.F12, ButtonControl.Button.ButtonKey.F12);
                    setting.Buttons.Add(btKF4);

                    ButtonInfo btKF5 = GetButtonSetting(42, 1, kdSelect, ButtonControl.Default.EButtonID.BacklightUp, ButtonControl.Button.ButtonKey.BacklightUp);
                    setting.Buttons.Add(btKF5);

                    ButtonInfo btKF6 = GetButtonSetting(43, 1, kdSelect, ButtonControl.Default.EButtonID.VolumeUp, ButtonControl.Button.ButtonKey.VolumeUp);
                    setting.Buttons.Add(btKF6);

                    // Dash is added before BacklightDown. The statement order, not the variable
                    // names, decides where each entry sits in setting.Buttons.
                    ButtonInfo btKF8 = GetButtonSetting(37, 1, kdSelect, ButtonControl.Default.EButtonID.Dash, ButtonControl.Button.ButtonKey.Dash);
                    setting.Buttons.Add(btKF8);

                    ButtonInfo btKF7 = GetButtonSetting(38, 1, kdSelect, ButtonControl.Default.EButtonID.BacklightDown, ButtonControl.Button.ButtonKey.BacklightDown);
                    setting.Buttons.Add(btKF7);

                    ButtonInfo btKF9 = GetButtonSetting(39, 1, kdSelect, ButtonControl.Default.EButtonID.VolumeDown, ButtonControl.Button.ButtonKey.VolumeDown);
                    setting.Buttons.Add(btKF9);

                    ButtonInfo btKF13 = GetButtonSetting(53, 1, kdSelect, ButtonControl.Default.EButtonID.F5, ButtonControl.Button.ButtonKey.F5);
                    setting.Buttons.Add(btKF13);

                    ButtonInfo btKF14 = GetButtonSetting(55, 1, kdSelect, ButtonControl.Default.EButtonID.F6, ButtonControl.Button.ButtonKey.F6);
                    setting.Buttons.Add(btKF14);

                    ButtonInfo btKF15 = GetButtonSetting(54, 1, kdSelect, ButtonControl.Default.EButtonID.F7, ButtonControl.Button.ButtonKey.F7);
                    setting.Buttons.Add(btKF15);

                    ButtonInfo btKF16 = GetButtonSetting(56, 1, kdSelect, ButtonControl.Default.EButtonID.F8, ButtonControl.Button.ButtonKey.F8);
                    setting.Buttons.Add(btKF16);

                    #endregion
                }
                else if (kdSelect == 4)
                {
                    // Layout 4 repeats layout 3's two keypad-mode queries for keys 1 and 2. Each
                    // failure is handled the same way: it is logged, "ButtonAssignment" is added
                    // to errorList, and that key gets no ButtonOEMCodeInfo entry.
                    int key = 1, mode = 0;
                    rtn = Member.GetKeypadMode(key, ref mode);
                    if (rtn == 0)
                    {
                        int errcode = Member.GetErrorCode();
                        WriteLog.WriteLog("GetSettings", "ButtonAssignment GetKeypadMode ", "Error:" + errcode.ToString());
                        errorList.Add("ButtonAssignment");
                    }
                    else
                    {
                        ButtonOEMCodeInfo bo1 = new ButtonOEMCodeInfo();
                        bo1.Key = key;
                        bo1.Mode = mode;

                        setting.ButtonOEMCodes.Add(bo1);
                    }

                    // As in layout 3, mode still holds the key 1 answer when the key 2 query
                    // starts.
                    key = 2;
                    rtn = Member.GetKeypadMode(key, ref mode);
                    if (rtn == 0)
                    {
                        int errcode = Member.GetErrorCode();
                        WriteLog.WriteLog("GetSettings", "ButtonAssignment GetKeypadMode ", "Error:" + errcode.ToString());
                        errorList.Add("ButtonAssignment");
                    }
                    else
                    {
                        ButtonOEMCodeInfo bo2 = new ButtonOEMCodeInfo();
                        bo2.Key = key;
                        bo2.Mode = mode;

                        setting.ButtonOEMCodes.Add(bo2);
                    }

                    #region GetButtonSetting
                    // Layout 4 adds 53 entries, 35 with selector 0 and 18 with selector 1. It
                    // shares layout 3's codes for F14, F15, the scan keys, arrows, Esc and Enter.
                    // It adds Comma and F5 to F10 under selector 0, and it has no Dash or OK.
                    ButtonInfo btEC0 = GetButtonSetting(0, 0, kdSelect, ButtonControl.Default.EButtonID.F14, ButtonControl.Button.ButtonKey.F14);
                    setting.Buttons.Add(btEC0);

                    ButtonInfo btEC3 = GetButtonSetting(3, 0, kdSelect, ButtonControl.Default.EButtonID.F15, ButtonControl.Button.ButtonKey.F15);
                    setting.Buttons.Add(btEC3);

                    ButtonInfo btESN = GetButtonSetting(254, 0, kdSelect, ButtonControl.Default.EButtonID.Scan, ButtonControl.Button.ButtonKey.Scan);
                    setting.Buttons.Add(btESN);

                    ButtonInfo btESL = GetButtonSetting(253, 0, kdSelect, ButtonControl.Default.EButtonID.ScanLeft, ButtonControl.Button.ButtonKey.ScanLeft);
                    setting.Buttons.Add(btESL);

                    ButtonInfo btESR = GetButtonSetting(252, 0, kdSelect, ButtonControl.Default.EButtonID.ScanRight, ButtonControl.Button.ButtonKey.ScanRight);
                    setting.Buttons.Add(btESR);

                    ButtonInfo btEL = GetButtonSetting(5, 0, kdSelect, ButtonControl.Default.EButtonID.Left, ButtonControl.Button.ButtonKey.Left);
                    setting.Buttons.Add(btEL);

                    ButtonInfo btEU = GetButtonSetting(1, 0, kdSelect, ButtonControl.Default.EButtonID.Up, ButtonControl.Button.ButtonKey.Up);
                    setting.Buttons.Add(btEU);

                    ButtonInfo btED = GetButtonSetting(2, 0, kdSelect, ButtonControl.Default.EButtonID.Down, ButtonControl.Button.ButtonKey.Down);
                    setting.Buttons.Add(btED);

                    ButtonInfo btER = GetButtonSetting(6, 0, kdSelect, ButtonControl.Default.EButtonID.Right, ButtonControl.Button.ButtonKey.Right);
                    setting.Buttons.Add(btER);

                    ButtonInfo btEESC = GetButtonSetting(51, 0, kdSelect, ButtonControl.Default.EButtonID.Esc, ButtonControl.Button.ButtonKey.Esc);
                    setting.Buttons.Add(btEESC);

                    // Space 32 and Backspace 36 carry StartScreen and KeypadLock under selector 1.
                    ButtonInfo btECS = GetButtonSetting(32, 0, kdSelect, ButtonControl.Default.EButtonID.Space, ButtonControl.Button.ButtonKey.Space);
                    setting.Buttons.Add(btECS);

                    ButtonInfo btECA = GetButtonSetting(36, 0, kdSelect, ButtonControl.Default.EButtonID.Backspace, ButtonControl.Button.ButtonKey.Backspace);
                    setting.Buttons.Add(btECA);

                    ButtonInfo btECE = GetButtonSetting(50, 0, kdSelect, ButtonControl.Default.EButtonID.Enter, ButtonControl.Button.ButtonKey.Enter);
                    setting.Buttons.Add(btECE);

                    // Comma takes 49 and Dot takes 47 in this layout.
                    ButtonInfo btECom = GetButtonSetting(49, 0, kdSelect, ButtonControl.Default.EButtonID.Comma, ButtonControl.Button.ButtonKey.Comma);
                    setting.Buttons.Add(btECom);

                    ButtonInfo btEDot = GetButtonSetting(47, 0, kdSelect, ButtonControl.Default.EButtonID.Dot, ButtonControl.Button.ButtonKey.Dot);
                    setting.Buttons.Add(btEDot);

                    // Digits follow code order: 37 to 39 for 1 to 3, 41 to 43 for 4 to 6, 44 to 46
                    // for 7 to 9 and 48 for 0. No row in this layout uses code 40.
                    ButtonInfo btEC1 = GetButtonSetting(37, 0, kdSelect, ButtonControl.Default.EButtonID.N1, ButtonControl.Button.ButtonKey.N1);
                    setting.Buttons.Add(btEC1);

                    ButtonInfo btEC2 = GetButtonSetting(38, 0, kdSelect, ButtonControl.Default.EButtonID.N2, ButtonControl.Button.ButtonKey.N2);
                    setting.Buttons.Add(btEC2);

                    ButtonInfo btEC3_1 = GetButtonSetting(39, 0, kdSelect, ButtonControl.Default.EButtonID.N3, ButtonControl.Button.ButtonKey.N3);
                    setting.Buttons.Add(btEC3_1);

                    ButtonInfo btEC4 = GetButtonSetting(41, 0, kdSelect, ButtonControl.Default.EButtonID.N4, ButtonControl.Button.ButtonKey.N4);
                    setting.Buttons.Add(btEC4);

                    ButtonInfo btEC5 = GetButtonSetting(42, 0, kdSelect, ButtonControl.Default.EButtonID.N5, ButtonControl.Button.ButtonKey.N5);
                    setting.Buttons.Add(btEC5);

                    ButtonInfo btEC6 = GetButtonSetting(43, 0, kdSelect, ButtonControl.Default.EButtonID.N6, ButtonControl.Button.ButtonKey.N6);
                    setting.Buttons.Add(btEC6);

                    ButtonInfo btEC7 = GetButtonSetting(44, 0, kdSelect, ButtonControl.Default.EButtonID.N7, ButtonControl.Button.ButtonKey.N7);
                    setting.Buttons.Add(btEC7);

                    ButtonInfo btEC8 = GetButtonSetting(45, 0, kdSelect, ButtonControl.Default.EButtonID.N8, ButtonControl.Button.ButtonKey.N8);
                    setting.Buttons.Add(btEC8);

                    ButtonInfo btEC9 = GetButtonSetting(46, 0, kdSelect, ButtonControl.Default.EButtonID.N9, ButtonControl.Button.ButtonKey.N9);
                    setting.Buttons.Add(btEC9);

                    ButtonInfo btEC0_1 = GetButtonSetting(48, 0, kdSelect, ButtonControl.Default.EButtonID.N0, ButtonControl.Button.ButtonKey.N0);
                    setting.Buttons.Add(btEC0_1);

                    // F1 to F10 take codes 53 to 62 in order, so code 57 is F5 and code 62 is F10.
                    ButtonInfo btE1 = GetButtonSetting(53, 0, kdSelect, ButtonControl.Default.EButtonID.F1, ButtonControl.Button.ButtonKey.F1);
                    setting.Buttons.Add(btE1);

                    ButtonInfo btE2 = GetButtonSetting(54, 0, kdSelect, ButtonControl.Default.EButtonID.F2, ButtonControl.Button.ButtonKey.F2);
                    setting.Buttons.Add(btE2);

                    ButtonInfo btE3 = GetButtonSetting(55, 0, kdSelect, ButtonControl.Default.EButtonID.F3, ButtonControl.Button.ButtonKey.F3);
                    setting.Buttons.Add(btE3);

                    ButtonInfo btE4 = GetButtonSetting(56, 0, kdSelect, ButtonControl.Default.EButtonID.F4, ButtonControl.Button.ButtonKey.F4);
                    setting.Buttons.Add(btE4);

                    ButtonInfo btE5 = GetButtonSetting(57, 0, kdSelect, ButtonControl.Default.EButtonID.F5, ButtonControl.Button.ButtonKey.F5);
                    setting.Buttons.Add(btE5);

                    ButtonInfo btE6 = GetButtonSetting(58, 0, kdSelect, ButtonControl.Default.EButtonID.F6, ButtonControl.Button.ButtonKey.F6);
                    setting.Buttons.Add(btE6);

                    ButtonInfo btE7 = GetButtonSetting(59, 0, kdSelect, ButtonControl.Default.EButtonID.F7, ButtonControl.Button.ButtonKey.F7);
                    setting.Buttons.Add(btE7);

                    ButtonInfo btE8 = GetButtonSetting(60, 0, kdSelect, ButtonControl.Default.EButtonID.F8, ButtonControl.Button.ButtonKey.F8);
                    setting.Buttons.Add(btE8);

                    ButtonInfo btE9 = GetButtonSetting(61, 0, kdSelect, ButtonControl.Default.EButtonID.F9, ButtonControl.Button.ButtonKey.F9);
                    setting.Buttons.Add(btE9);

                    ButtonInfo btE10 = GetButtonSetting(62, 0, kdSelect, ButtonControl.Default.EButtonID.F10, ButtonControl.Button.ButtonKey.F10);
                    setting.Buttons.Add(btE10);

                    // Selector 1 rows begin here. Codes 0 and 3 again carry F14 and F15, and code
                    // 56 also carries F14 further down. EButtonID.F14 therefore occurs three times
                    // in this layout: on code 0 under both selectors and on code 56 under selector
                    // 1.
                    ButtonInfo btF14 = GetButtonSetting(0, 1, kdSelect, ButtonControl.Default.EButtonID.F14, ButtonControl.Button.ButtonKey.F14);
                    setting.Buttons.Add(btF14);

                    ButtonInfo btF15 = GetButtonSetting(3, 1, kdSelect, ButtonControl.Default.EButtonID.F15, ButtonControl.Button.ButtonKey.F15);
                    setting.Buttons.Add(btF15);

                    ButtonInfo btF5 = GetButtonSetting(5, 1, kdSelect, ButtonControl.Default.EButtonID.Home, ButtonControl.Button.ButtonKey.Home);
                    setting.Buttons.Add(btF5);

                    ButtonInfo btF6 = GetButtonSetting(1, 1, kdSelect, ButtonControl.Default.EButtonID.PageUp, ButtonControl.Button.ButtonKey.PageUp);
                    setting.Buttons.Add(btF6);

                    ButtonInfo btF7 = GetButtonSetting(2, 1, kdSelect, ButtonControl.Default.EButtonID.PageDown, ButtonControl.Button.ButtonKey.PageDown);
                    setting.Buttons.Add(btF7);

                    ButtonInfo btF8 = GetButtonSetting(6, 1, kdSelect, ButtonControl.Default.EButtonID.End, ButtonControl.Button.ButtonKey.End);
                    setting.Buttons.Add(btF8);

                    // StartScreen and KeypadLock take codes 32 and 36, the Space and Backspace
                    // codes. No code from 37 to 49 has a selector 1 row in this layout, so the
                    // digits, Dot and Comma have no counterpart.
                    ButtonInfo btF1 = GetButtonSetting(32, 1, kdSelect, ButtonControl.Default.EButtonID.StartScreen, ButtonControl.Button.ButtonKey.StartScreen);
                    setting.Buttons.Add(btF1);

                    ButtonInfo btF24 = GetButtonSetting(36, 1, kdSelect, ButtonControl.Default.EButtonID.KeypadLock, ButtonControl.Button.ButtonKey.KeypadLock);
                    setting.Buttons.Add(btF24);

                    ButtonInfo btF16 = GetButtonSetting(51, 1, kdSelect, ButtonControl.Default.EButtonID.Esc, ButtonControl.Button.ButtonKey.Esc);
                    setting.Buttons.Add(btF16);

                    ButtonInfo btF2 = GetButtonSetting(50, 1, kdSelect, ButtonControl.Default.EButtonID.Enter, ButtonControl.Button.ButtonKey.Enter);
                    setting.Buttons.Add(btF2);

                    // F11 to F14 sit on codes 53 to 56, where selector 0 has F1 to F4. Codes 57
                    // and 60 (F5 and F8) get no selector 1 row, while 58, 59, 61 and 62 carry
                    // BacklightUp, VolumeUp, BacklightDown and VolumeDown.
                    ButtonInfo btKF3 = GetButtonSetting(53, 1, kdSelect, ButtonControl.Default.EButtonID.F11, ButtonControl.Button.ButtonKey.F11);
                    setting.Buttons.Add(btKF3);

                    ButtonInfo btKF4 = GetButtonSetting(54, 1, kdSelect, ButtonControl.Default.EButtonID.F12, ButtonControl.Button.ButtonKey.F12);
                    setting.Buttons.Add(btKF4);

                    ButtonInfo btKF5 = GetButtonSetting(55, 1, kdSelect, ButtonControl.Default.EButtonID.F13, ButtonControl.Button.ButtonKey.F13);
                    setting.Buttons.Add(btKF5);

                    ButtonInfo btKF6 = GetButtonSetting(56, 1, kdSelect, ButtonControl.Default.EButtonID.F14, ButtonControl.Button.ButtonKey.F14);
                    setting.Buttons.Add(btKF6);

                    ButtonInfo btKF8 = GetButtonSetting(58, 1, kdSelect, ButtonControl.Default.EButtonID.BacklightUp, ButtonControl.Button.ButtonKey.BacklightUp);
                    setting.Buttons.Add(btKF8);

                    ButtonInfo btKF9 = GetButtonSetting(59, 1, kdSelect, ButtonControl.Default.EButtonID.VolumeUp, ButtonControl.Button.ButtonKey.VolumeUp);
                    setting.Buttons.Add(btKF9);

                    ButtonInfo btKF10 = GetButtonSetting(61, 1, kdSelect, ButtonControl.Default.EButtonID.BacklightDown, ButtonControl.Button.ButtonKey.BacklightDown);
                    setting.Buttons.Add(btKF10);

                    ButtonInfo btKF11 = GetButtonSetting(62, 1, kdSelect, ButtonControl.Default.EButtonID.VolumeDown, ButtonControl.Button.ButtonKey.VolumeDown);
                    setting.Buttons.Add(btKF11);
                    #endregion

                }
                else if (kdSelect == 5)
                {
                    // Layout 5 asks GetKeypadMode about key 1 only, so this branch adds at most
                    // one ButtonOEMCodeInfo entry. A failure is handled as in layouts 3 and 4.
                    int key = 1, mode = 0;
                    rtn = Member.GetKeypadMode(key, ref mode);
                    if (rtn == 0)
                    {
                        int errcode = Member.GetErrorCode();
                        WriteLog.WriteLog("GetSettings", "ButtonAssignment GetKeypadMode ", "Error:" + errcode.ToString());
                        errorList.Add("ButtonAssignment");
                    }
                    else
                    {
                        ButtonOEMCodeInfo bo1 = new ButtonOEMCodeInfo();
                        bo1.Key = key;
                        bo1.Mode = mode;

                        setting.ButtonOEMCodes.Add(bo1);
                    }

                    #region GetButtonSetting
                    // Layout 5 adds 51 entries, all with selector 0. Home, PageUp, PageDown, End,
                    // StartScreen, KeypadLock, the backlight and volume keys, and every F-key
                    // except F14 and F15 are therefore absent from its list.
                    ButtonInfo bt5C0 = GetButtonSetting(0, 0, kdSelect, ButtonControl.Default.EButtonID.F14, ButtonControl.Button.ButtonKey.F14);
                    setting.Buttons.Add(bt5C0);

                    ButtonInfo bt5C3 = GetButtonSetting(3, 0, kdSelect, ButtonControl.Default.EButtonID.F15, ButtonControl.Button.ButtonKey.F15);
                    setting.Buttons.Add(bt5C3);

                    ButtonInfo bt5SN = GetButtonSetting(254, 0, kdSelect, ButtonControl.Default.EButtonID.Scan, ButtonControl.Button.ButtonKey.Scan);
                    setting.Buttons.Add(bt5SN);

                    ButtonInfo bt5SL = GetButtonSetting(253, 0, kdSelect, ButtonControl.Default.EButtonID.ScanLeft, ButtonControl.Button.ButtonKey.ScanLeft);
                    setting.Buttons.Add(bt5SL);

                    ButtonInfo bt5SR = GetButtonSetting(252, 0, kdSelect, ButtonControl.Default.EButtonID.ScanRight, ButtonControl.Button.ButtonKey.ScanRight);
                    setting.Buttons.Add(bt5SR);

                    ButtonInfo bt5L = GetButtonSetting(5, 0, kdSelect, ButtonControl.Default.EButtonID.Left, ButtonControl.Button.ButtonKey.Left);
                    setting.Buttons.Add(bt5L);

                    ButtonInfo bt5U = GetButtonSetting(1, 0, kdSelect, ButtonControl.Default.EButtonID.Up, ButtonControl.Button.ButtonKey.Up);
                    setting.Buttons.Add(bt5U);

                    ButtonInfo bt5D = GetButtonSetting(2, 0, kdSelect, ButtonControl.Default.EButtonID.Down, ButtonControl.Button.ButtonKey.Down);
                    setting.Buttons.Add(bt5D);

                    ButtonInfo bt5R = GetButtonSetting(6, 0, kdSelect, ButtonControl.Default.EButtonID.Right, ButtonControl.Button.ButtonKey.Right);
                    setting.Buttons.Add(bt5R);

                    // Esc uses code 4 here rather than 51. Apart from 252 to 254, no code above 50
                    // is used in this layout.
                    ButtonInfo bt5ESC = GetButtonSetting(4, 0, kdSelect, ButtonControl.Default.EButtonID.Esc, ButtonControl.Button.ButtonKey.Esc);
                    setting.Buttons.Add(bt5ESC);

                    // Space and Backspace keep layout 4's codes 32 and 36, and Enter keeps 50.
                    ButtonInfo bt5CS = GetButtonSetting(32, 0, kdSelect, ButtonControl.Default.EButtonID.Space, ButtonControl.Button.ButtonKey.Space);
                    setting.Buttons.Add(bt5CS);

                    ButtonInfo bt5CA = GetButtonSetting(36, 0, kdSelect, ButtonControl.Default.EButtonID.Backspace, ButtonControl.Button.ButtonKey.Backspace);
                    setting.Buttons.Add(bt5CA);

                    ButtonInfo bt5CE = GetButtonSetting(50, 0, kdSelect, ButtonControl.Default.EButtonID.Enter, ButtonControl.Button.ButtonKey.Enter);
                    setting.Buttons.Add(bt5CE);

                    // Asterisk takes 49, which layout 4 gives to Comma, and Dot keeps 47.
                    ButtonInfo bt5Star = GetButtonSetting(49, 0, kdSelect, ButtonControl.Default.EButtonID.Asterisk, ButtonControl.Button.ButtonKey.Asterisk);
                    setting.Buttons.Add(bt5Star);

                    ButtonInfo bt5Dot = GetButtonSetting(47, 0, kdSelect, ButtonControl.Default.EButtonID.Dot, ButtonControl.Button.ButtonKey.Dot);
                    setting.Buttons.Add(bt5Dot);

                    // Letters A to W take codes 8 to 31 in order but skip 11, so A is 8, D is 12
                    // and W is 31. X, Y and Z then take 33 to 35, skipping 32, which is Space
                    // here. No row in this layout uses code 7 or 11.
                    ButtonInfo bt5A = GetButtonSetting(8, 0, kdSelect, ButtonControl.Default.EButtonID.A, ButtonControl.Button.ButtonKey.A);
                    setting.Buttons.Add(bt5A);

                    ButtonInfo bt5B = GetButtonSetting(9, 0, kdSelect, ButtonControl.Default.EButtonID.B, ButtonControl.Button.ButtonKey.B);
                    setting.Buttons.Add(bt5B);

                    ButtonInfo bt5C = GetButtonSetting(10, 0, kdSelect, ButtonControl.Default.EButtonID.C, ButtonControl.Button.ButtonKey.C);
                    setting.Buttons.Add(bt5C);

                    ButtonInfo bt5D_1 = GetButtonSetting(12, 0, kdSelect, ButtonControl.Default.EButtonID.D, ButtonControl.Button.ButtonKey.D);
                    setting.Buttons.Add(bt5D_1);

                    ButtonInfo bt5E = GetButtonSetting(13, 0, kdSelect, ButtonControl.Default.EButtonID.E, ButtonControl.Button.ButtonKey.E);
                    setting.Buttons.Add(bt5E);

                    ButtonInfo bt5F = GetButtonSetting(14, 0, kdSelect, ButtonControl.Default.EButtonID.F, ButtonControl.Button.ButtonKey.F);
                    setting.Buttons.Add(bt5F);

                    ButtonInfo bt5G = GetButtonSetting(15, 0, kdSelect, ButtonControl.Default.EButtonID.G, ButtonControl.Button.ButtonKey.G);
                    setting.Buttons.Add(bt5G);

                    ButtonInfo bt5H = GetButtonSetting(16, 0, kdSelect, ButtonControl.Default.EButtonID.H, ButtonControl.Button.ButtonKey.H);
                    setting.Buttons.Add(bt5H);

                    ButtonInfo bt5I = GetButtonSetting(17, 0, kdSelect, ButtonControl.Default.EButtonID.I, ButtonControl.Button.ButtonKey.I);
                    setting.Buttons.Add(bt5I);

                    ButtonInfo bt5J = GetButtonSetting(18, 0, kdSelect, ButtonControl.Default.EButtonID.J, ButtonControl.Button.ButtonKey.J);
                    setting.Buttons.Add(bt5J);

                    ButtonInfo bt5K = GetButtonSetting(19, 0, kdSelect, ButtonControl.Default.EButtonID.K, ButtonControl.Button.ButtonKey.K);
                    setting.Buttons.Add(bt5K);

                    ButtonInfo bt5L_ = GetButtonSetting(20, 0, kdSelect, ButtonControl.Default.EButtonID.L, ButtonControl.Button.ButtonKey.L);
                    setting.Buttons.Add(bt5L_);

                    ButtonInfo bt5M = GetButtonSetting(21, 0, kdSelect, ButtonControl.Default.EButtonID.M, ButtonControl.Button.ButtonKey.M);
                    setting.Buttons.Add(bt5M);

                    ButtonInfo bt5N = GetButtonSetting(22, 0, kdSelect, ButtonControl.Default.EButtonID.N, ButtonControl.Button.ButtonKey.N);
                    setting.Buttons.Add(bt5N);

                    ButtonInfo bt5O = GetButtonSetting(23, 0, kdSelect, ButtonControl.Default.EButtonID.O, ButtonControl.Button.ButtonKey.O);
                    setting.Buttons.Add(bt5O);

                    ButtonInfo bt5P = GetButtonSetting(24, 0, kdSelect, ButtonControl.Default.EButtonID.P, ButtonControl.Button.ButtonKey.P);
                    setting.Buttons.Add(bt5P);

                    ButtonInfo bt5Q = GetButtonSetting(25, 0, kdSelect, ButtonControl.Default.EButtonID.Q, ButtonControl.Button.ButtonKey.Q);
                    setting.Buttons.Add(bt5Q);

                    ButtonInfo bt5R_ = GetButtonSetting(26, 0, kdSelect, ButtonControl.Default.EButtonID.R, ButtonControl.Button.ButtonKey.R);
                    setting.Buttons.Add(bt5R_);

                    ButtonInfo bt5S = GetButtonSetting(27, 0, kdSelect, ButtonControl.Default.EButtonID.S, ButtonControl.Button.ButtonKey.S);
                    setting.Buttons.Add(bt5S);

                    ButtonInfo bt5T = GetButtonSetting(28, 0, kdSelect, ButtonControl.Default.EButtonID.T, ButtonControl.Button.ButtonKey.T);
                    setting.Buttons.Add(bt5T);

                    ButtonInfo bt5U_ = GetButtonSetting(29, 0, kdSelect, ButtonControl.Default.EButtonID.U, ButtonControl.Button.ButtonKey.U);
                    setting.Buttons.Add(bt5U_);

                    ButtonInfo bt5V = GetButtonSetting(30, 0, kdSelect, ButtonControl.Default.EButtonID.V, ButtonControl.Button.ButtonKey.V);
                    setting.Buttons.Add(bt5V);

                    ButtonInfo bt5W = GetButtonSetting(31, 0, kdSelect, ButtonControl.Default.EButtonID.W, ButtonControl.Button.ButtonKey.W);
                    setting.Buttons.Add(bt5W);

                    ButtonInfo bt5X = GetButtonSetting(33, 0, kdSelect, ButtonControl.Default.EButtonID.X, ButtonControl.Button.ButtonKey.X);
                    setting.Buttons.Add(bt5X);

                    ButtonInfo bt5Y = GetButtonSetting(34, 0, kdSelect, ButtonControl.Default.EButtonID.Y, ButtonControl.Button.ButtonKey.Y);
                    setting.Buttons.Add(bt5Y);

                    ButtonInfo bt5Z = GetButtonSetting(35, 0, kdSelect, ButtonControl.Default.EButtonID.Z, ButtonControl.Button.ButtonKey.Z);
                    setting.Buttons.Add(bt5Z);

                    // Digits reuse layout 4's codes, 37 to 39, 41 to 46 and 48, again leaving 40
                    // unused.
                    ButtonInfo bt5D1 = GetButtonSetting(37, 0, kdSelect, ButtonControl.Default.EButtonID.N1, ButtonControl.Button.ButtonKey.N1);
                    setting.Buttons.Add(bt5D1);

                    ButtonInfo bt5D2 = GetButtonSetting(38, 0, kdSelect, ButtonControl.Default.EButtonID.N2, ButtonControl.Button.ButtonKey.N2);
                    setting.Buttons.Add(bt5D2);

                    ButtonInfo bt5D3 = GetButtonSetting(39, 0, kdSelect, ButtonControl.Default.EButtonID.N3, ButtonControl.Button.ButtonKey.N3);
                    setting.Buttons.Add(bt5D3);

                    ButtonInfo bt5D4 = GetButtonSetting(41, 0, kdSelect, ButtonControl.Default.EButtonID.N4, ButtonControl.Button.ButtonKey.N4);
                    setting.Buttons.Add(bt5D4);

                    ButtonInfo bt5D5 = GetButtonSetting(42, 0, kdSelect, ButtonControl.Default.EButtonID.N5, ButtonControl.Button.ButtonKey.N5);
                    setting.Buttons.Add(bt5D5);

                    ButtonInfo bt5D6 = GetButtonSetting(43, 0, kdSelect, ButtonControl.Default.EButtonID.N6, ButtonControl.Button.ButtonKey.N6);
                    setting.Buttons.Add(bt5D6);

                    ButtonInfo bt5D7 = GetButtonSetting(44, 0, kdSelect, ButtonControl.Default.EButtonID.N7, ButtonControl.Button.ButtonKey.N7);
                    setting.Buttons.Add(bt5D7);

                    ButtonInfo bt5D8 = GetButtonSetting(45, 0, kdSelect, ButtonControl.Default.EButtonID.N8, ButtonControl.Button.ButtonKey.N8);
                    setting.Buttons.Add(bt5D8);

                    ButtonInfo bt5D9 = GetButtonSetting(46, 0, kdSelect, ButtonControl.Default.EButtonID.N9, ButtonControl.Button.ButtonKey.N9);
                    setting.Buttons.Add(bt5D9);

                    ButtonInfo bt5D0 = GetButtonSetting(48, 0, kdSelect, ButtonControl.Default.EButtonID.N0, ButtonControl.Button.ButtonKey.N0);
                    setting.Buttons.Add(bt5D0);
                    #endregion
                }
            }
            #endregion
            // The save is reached on every path except a failed GetSysInfo or an exception. That
            // includes a layout number of 0 or outside 1 to 5, and runs with failed keypad-mode
            // queries. The file path comes from UserDataInfo.ButtonAssignmentXML.FullName.
            XmlTool.Save(UserDataInfo.ButtonAssignmentXML.FullName, setting);
            // OK is logged once XmlTool.Save returns, even when a GetKeypadMode failure has
            // already put "ButtonAssignment" in errorList during this run.
            WriteLog.WriteLog("GetSettings", "ButtonAssignment", "OK");



        }


    }
}
