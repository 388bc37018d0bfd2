/*
 * Holds the reader's good-read notification settings and a reminder sound path, and exchanges them
 * with the native layer in two calls. Unlike the symbology classes, it keeps its own platform id
 * and applies no module check, so every supported platform takes the same route. ReadValue and
 * WriteValue pass a read or write code to IOControl. IOControl first exchanges the beep, vibrator
 * and LED values, then the reminder flag and path bytes. The path is kept as a zero-terminated
 * UTF-8 byte buffer, and the WavPath property converts it to and from a string. The call succeeds
 * only if both native calls return zero.
 */
using System;
using System.Text;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
    /// <summary>
    /// 通知クラス
    /// </summary>
    public class Notification
    {
        /// <summary>
        /// Size of the fresh buffer allocated for a path read; a path written through the setter is
        /// not limited by it.
        /// </summary>
        public const int MaxValue = 255;
        /// <summary>
        /// These ints are passed by ref to the settings call, so a read overwrites them with the
        /// reader's values.
        /// </summary>
        private int _goodReadBeep;
        private int _enableVibrator;
        private int _vibrationTime;
        private int _ledDuration;
        private int _enableWav;
        /// <summary>
        /// Zero-terminated UTF-8 path bytes; replaced by a MaxValue-sized buffer on each read and
        /// by an exact-size buffer on each set.
        /// </summary>
        private byte[] _WavPath;

        private Platform.PlatformID id;
        private string _logFile;


        /// <summary>
        /// 通知クラスのコンストラクタ
        /// </summary>
        public Notification()
        {
            // Only the platform id is captured, and IOControl branches on it alone.
            this.id = Platform.GetID();
        }


        /// <summary>
        /// Good-Read Beep
        /// </summary>
        public int GoodReadBeepType
        {
            get { return _goodReadBeep; }
            set { _goodReadBeep = value; }
        }

        /// <summary>
        /// Additional Vibrator When Good Read
        /// </summary>
        public bool EnableVibrator
        {
            get
            {
                // Any nonzero raw value reads as true; the setter stores only 0 or 1.
                if (_enableVibrator != 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value == false)
                {
                    _enableVibrator = 0;
                }
                else
                {
                    _enableVibrator = 1;
                }
            }
        }

        /// <summary>
        ///  Vibrator Time(msec)
        /// </summary>
        public int VibrationTime
        {
            get { return _vibrationTime; }
            set { _vibrationTime = value; }
        }


        /// <summary>
        /// LED Duration(sec) 
        /// </summary>
        public int LedDuration
        {
            get { return _ledDuration; }
            set { _ledDuration = value; }
        }

        /// <summary>
        /// Repeat Time Reminder
        /// </summary>
        public Enable_State RepeatReminder
        {
            get
            {
                // Raw 0 and 1 map to FLASE and TRUE; the -1 stored when the sound call throws
                // reports NotSupport.
                switch (_enableWav)
                {
                    case 0x00:
                        return Enable_State.FLASE;
                    case 0x01:
                        return Enable_State.TRUE;
                    default:
                        return Enable_State.NotSupport;
                }
            }
            set
            {
                // Other states leave _enableWav unchanged.
                Enable_State tmp = value;
                switch (tmp)
                {
                    case Enable_State.FLASE:
                        _enableWav = 0x00;
                        break;
                    case Enable_State.TRUE:
                        _enableWav = 0x01;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Reminder Sound File
        /// </summary>
        public string WavPath
        {
            get
            {
                // Before any read or set the buffer is null, and this returns an empty string
                // instead of decoding.
                if (_WavPath == null)
                {
                    return string.Empty;
                }
                // Decodes only up to the first zero byte; for example, the bytes of "a.wav"
                // followed by zeros give a count of 5 and return "a.wav".
                string str = Encoding.UTF8.GetString(_WavPath, 0, CheckContents(_WavPath));
                return str.Trim();
            }
            set
            {
                // A null value makes Encoding.GetBytes throw ArgumentNullException, and _WavPath
                // is left as it was.
                byte[] buf = Encoding.UTF8.GetBytes(value);
                _WavPath = null;
                // One extra byte stays zero as a terminator, so the getter and the native side can
                // find the end; for "a.wav" this allocates 6 bytes.
                _WavPath = new byte[buf.Length + 1];
                Array.Copy(buf, 0, _WavPath, 0, buf.Length);
            }
        }

        /// <summary>
        /// Returns the index of the first zero byte, or the array length if there is none.
        /// </summary>
        private int CheckContents(byte[] contents)
        {
            int i;
            for (i = 0; i < contents.Length; i++)
            {
                if (contents[i] == 0)
                    break;
            }
            return i;
        }

        /// <summary>
        /// パラメータの値取得
        /// </summary>
        /// <returns>ClResult</returns>
        public ClResult ReadValue()
        {
            // Read code: refreshes the settings fields, _enableWav and the path buffer.
            return IOControl((int)0x72);
        }

        /// <summary>
        /// パラメータの値設定
        /// </summary>
        /// <returns>ClResult</returns>
        public ClResult WriteValue()
        {
            // Write code: sends the current settings, flag and path buffer.
            return IOControl((int)0x77);
        }

        #region 専用処理
        /// <summary>
        /// リーダーアクセス
        /// </summary>
        /// <param name="io">IOコード</param> 
        /// <returns>ClResult</returns>
        /// <exception cref="System.InvalidOperationException">不明な機種名称の通知が来る</exception>
        /// <exception cref="System.ArgumentException">指定値が誤っているために動作出来ない</exception>
        private ClResult IOControl(int io)
        {
            // Both results stay zero if the platform matches neither PID branch, which gives S_OK
            // with no native call.
            int result = 0x00;
            int settingsResult = 0x00;

            if (this.id == Platform.PlatformID.PID_CE_5 ||
                this.id == Platform.PlatformID.PID_CE_6 ||
                this.id == Platform.PlatformID.PID_CE_7)
            {
                // This settings call is not inside the try, so an exception here propagates to the
                // caller.
                result = CEReader.NotificationSettings(
                    io,
                    ref _goodReadBeep,              /*Good-Read Beep*/
                    ref _enableVibrator,            /*Additional Vibrator When Good Read*/
                    ref _vibrationTime,             /*Vibrator Time(msec)*/
                    ref _ledDuration                /*LED Duration(sec)*/
                    );
                Logger.WriteToLogFile(_logFile, string.Format("[Code11_2D_SE4500] 0x{0:X} result={1}", io, result));
                settingsResult = result;
                try
                {
                    // The sound call runs after the settings call, and its result overwrites
                    // result. The settings result is kept in settingsResult, so a settings failure is still reported.
                    if (io == 0x72)
                    {
                        // A fresh MaxValue-byte buffer is passed so the native side can write the
                        // path into it, along with its capacity.
                        _WavPath = null;
                        _WavPath = new byte[MaxValue];
                        result = CEReader.NotificationSound(
                            0x72,
                            0,                              /* 再生回数カウント値 */
                            ref _enableWav,                 /*Repeat Time Reminder*/
                            _WavPath,                       /*Reminder Sound File*/
                            _WavPath.Length
                            );
                        Logger.WriteToLogFile(_logFile, string.Format("[NotificationSound] 0x{0:X} result={1}", io, result));
                    }
                    else
                    {
                        // On write the existing buffer goes out with its full length, terminator
                        // included; if WavPath was never set the buffer is null, Length throws,
                        // and the catch below handles it.
                        result = CEReader.NotificationSound(
                            (int)0x77,
                            0,                              /* 再生回数カウント値 */
                            ref _enableWav,                 /*Repeat Time Reminder*/
                            _WavPath,                       /*Reminder Sound File*/
                            _WavPath.Length                 /*新規設定される文字数*/
                            );
                        Logger.WriteToLogFile(_logFile, string.Format("[NotificationSound] 0x{0:X} result={1}", io, result));
                    }
                }
                catch
                {
                    // On any exception from the sound step, result still holds the settings
                    // result, so success depends on the settings call alone; the flag is set to
                    // -1, so RepeatReminder reports NotSupport.
                    _enableWav = -1;
                }
            }
            else if (this.id == Platform.PlatformID.PID_WM_6_1 ||
                    this.id == Platform.PlatformID.PID_WM_6_5)
            {
                // PID_WM_* path: the same two-step sequence through MobileReader.
                result = MobileReader.NotificationSettings(
                    io,
                    ref _goodReadBeep,              /*Good-Read Beep*/
                    ref _enableVibrator,            /*Additional Vibrator When Good Read*/
                    ref _vibrationTime,             /*Vibrator Time(msec)*/
                    ref _ledDuration                /*LED Duration(sec)*/
                    );
                Logger.WriteToLogFile(_logFile, string.Format("[Code11_2D_SE4500] 0x{0:X} result={1}", io, result));
                settingsResult = result;
                try
                {
                    if (io == 0x72)
                    {
                        _WavPath = null;
                        _WavPath = new byte[MaxValue];
                        result = MobileReader.NotificationSound(
                            0x72,
                            0,                              /* 再生回数カウント値 */
                            ref _enableWav,                 /*Repeat Time Reminder*/
                            _WavPath,                       /*Reminder Sound File*/
                            _WavPath.Length
                            );
                        Logger.WriteToLogFile(_logFile, string.Format("[NotificationSound] 0x{0:X} result={1}", io, result));
                    }
                    else
                    {
                        result = MobileReader.NotificationSound(
                            (int)0x77,
                            0,                              /* 再生回数カウント値 */
                            ref _enableWav,                 /*Repeat Time Reminder*/
                            _WavPath,                       /*Reminder Sound File*/
                            _WavPath.Length                 /*新規設定される文字数*/
                            );
                        Logger.WriteToLogFile(_logFile, string.Format("[NotificationSound] 0x{0:X} result={1}", io, result));
                    }
                }
                catch
                {
                    _enableWav = -1;
                }
            }
            // Both checks are needed because result may come from the sound call while
            // settingsResult keeps the settings call's code.
            if (result == 0x00 && settingsResult == 0x00)
            {
                return ClResult.S_OK;
            }
            else
            {
                return ClResult.S_ERR;
            }
        }
        #endregion
    }
}
