using System;
using System.Collections.Generic;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader General Setting
    /// </summary>
    public class GENERAL
    {
        /// <summary>
        /// Enable Reader,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int EnableReader { get; set; }
        /// <summary>
        /// Emulate Keyboard Input,
        /// Range { 0=Disable, 1=U.S.English, 4=French }
        /// </summary>
        public int KeyboardEmu { get; set; }
        /// <summary>
        /// Auto Enter,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int AutoEnter { get; set; }
        /// <summary>
        /// Auto Enter Char
        /// </summary>
        public int AutoEnterChar { get; set; }
        /// <summary>
        /// Prefix
        /// </summary>
        public string PrefixStr { get; set; }
        /// <summary>
        /// Suffix
        /// </summary>
        public string SuffixStr { get; set; }
        /// <summary>
        /// Display Code Type,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int DisplayCodeType { get; set; }
        /// <summary>
        /// Display Code Length,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int DisplayCodeLength { get; set; }
        /// <summary>
        /// Display Uid,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int DisplayUid { get; set; }
        /// <summary>
        /// Display User Data,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int DisplayUserData { get; set; }
        /// <summary>
        /// Delimiter,
        /// Range { 0~255 }
        /// </summary>
        public int Delimiter { get; set; }
        /// <summary>
        /// GoodReadBeep,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int GoodReadBeep { get; set; }
        /// <summary>
        /// Enable Vibrator (Mobile Computer Only)
        /// Range { 0=Disable, 1=Enable }
        /// </summary>        
        public int EnableVibrator { get; set; }
        /// <summary>
        /// Vibration Time (Mobile Computer Only)
        /// Range { 10 - 200 }
        /// </summary>        
        public int VibrationTime { get; set; }
        /// <summary>
        /// LED Duration,
        /// Range { 10 - 200 }
        /// </summary>
        public int LedDuration { get; set; }
        /// <summary>
        /// Enable Separator Char,
        /// Range { 1=Semicolon ';' }
        /// </summary>
        public int EnableSeparatorEan128 { get; set; }
        /// <summary>
        /// Separator Char,
        /// Range { 1=';' }
        /// </summary>
        public int SeparatorChar { get; set; }
        /// <summary>
        /// Transmit User CodeId Char,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int TransmitUserCodeIdChar { get; set; }
        /// <summary>
        /// User CodeId Char
        /// </summary>
        public string CodeIdStr { get; set; }
        /// <summary>
        /// List Type,
        /// Range { 0=Disable, 1=White, 2=Black }
        /// </summary>
        public int ListType { get; set; }
        /// <summary>
        /// Add on Flag,
        /// Range { 0=Use AddOns, 1=Don't use AddOns and False Decodes More, 2=Don't use AddOns and False Decodes Less }
        /// </summary>
        public int AddonsFlag { get; set; }
        /// <summary>
        /// Add on Enable,
        /// Range { 1=AddOn 2-Digit, 3=AddOn 5-Digit, 5=UPC/EAN Add-on }
        /// </summary>
        public int AddonsEnable { get; set; }
        /// <summary>
        /// Use Comport 3 ,
        /// Range { 0=Use USB COM port, 1=Use Comport 3 }
        /// </summary>
        public int OpenComport3 { get; set; }
        /// <summary>
        /// COM port Open Baudrate,
        /// Range { 9600, 19200, 38400, 56200, 115200 }
        /// </summary>
        public int OpenComportBaudrate { get; set; }
        /// <summary>
        /// Character Mode Output Delay Time,
        /// Range { 0~1000 }
        /// </summary>
        public int CharactorModeDelayTime { get; set; }

        /// <summary>
        /// ProductName is set to an empty string rather than left null, so readers of this object
        /// never have to null-check it; the other string settings follow the same rule.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Only the strings and the baud rate get explicit defaults here. Every other int setting
        /// starts at 0, which in most ranges above means Disable or None, so a new GENERAL
        /// describes a reader with these options switched off.
        /// </summary>
        public GENERAL()
        {
            PrefixStr = string.Empty;
            SuffixStr = string.Empty;
            CodeIdStr = string.Empty;
            // 115200 is the only non-zero default in this class and the top value of the listed
            // baud rates; 0 would not be a listed rate.
            OpenComportBaudrate = 115200;
            ProductName = string.Empty;
        }

    }
}
