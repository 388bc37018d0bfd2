/*
 * Holds one inverse-decoding setting for the barcode reader and moves it to or from the native
 * reader layer. The constructor captures the platform id and the device module once. Every later
 * ReadValue or WriteValue call goes through IOControl, which picks the native entry by module and
 * platform and passes the field by reference, so a read overwrites it in place. A native return of
 * zero maps to S_OK and any other value to S_ERR.
 */
using System;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
    /// <summary>
    /// 逆方向読み取りクラス
    /// </summary>
    public class Inverse : Symbology
    {
        /// <summary>
        /// Raw value exchanged with the native layer. A read replaces it with whatever the reader
        /// reports, and the Enable setter stores any int without a range check.
        /// </summary>
        private int _enable;

        /// <summary>
        /// 逆方向読み取りクラスのコンストラクタ
        /// </summary>
        /// <param name="manager">リーダーマネージャクラス</param>
        public Inverse(ReaderManager manager)
        {
            // Platform id and module are fixed here and IOControl branches on both, so a module
            // change after construction is not seen by this instance.
            this.id = Platform.GetID();
            mModule = manager.getDeviceModule;
        }

        /// <summary>
        /// Enable/Disable
        /// </summary>
        public int Enable
        {
            get { return _enable; }
            set { _enable = value; }
        }

        #region 公開処理
        /// <summary>
        /// リーダーパラメータ設定取得
        /// </summary>
        /// <returns>ClResult</returns>
        /// <exception cref="System.NotSupportedException">対応していないCode</exception>
        public override ClResult ReadValue()
        {
            // Uses the read IO code; Enable reflects the reader's value only after this call has
            // returned.
            return IOControl((int)0x72);
        }

        /// <summary>
        /// リーダーパラメータ設定
        /// </summary>
        /// <returns>ClResult</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">指定値が範囲外指定</exception>
        /// <exception cref="System.NotSupportedException">対応していないCode</exception>
        public override ClResult WriteValue()
        {
            // Uses the write IO code, so set Enable before calling, because the current field
            // value is what gets sent.
            return IOControl((int)0x77);
        }
        #endregion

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
            // Starts at zero, so a listed module on a platform that matches neither PID branch
            // makes no native call and reports S_OK.
            int result = 0x00;

            // Any module outside the listed group is logged and returns Err_NotSupport before any
            // native call.
            switch (mModule)
            {
                case ReaderModule.MotoSE4500:
                case ReaderModule.MotoSE4507:
                case ReaderModule.MotoSR4750:
                case ReaderModule.MotoMR4750:
                    if (this.id == Platform.PlatformID.PID_CE_5 ||
                            this.id == Platform.PlatformID.PID_CE_6 ||
                            this.id == Platform.PlatformID.PID_CE_7)
                    {
                        // Passing _enable by ref lets one call serve both directions: with the
                        // read code the native side fills it, and with the write code the current
                        // value goes out.
                        result = CEReader.Inverse1D_2D_SE4500(
                            io,
                            ref _enable                      /*decoding inverse_barcode*/
                            );
                        Logger.WriteToLogFile(_logFile, string.Format("[Inverse1D_2D_SE4500] 0x{0:X} result={1}", io, result));
                    }
                    else if (this.id == Platform.PlatformID.PID_WM_6_1 ||
                            this.id == Platform.PlatformID.PID_WM_6_5)
                    {
                        result = MobileReader.Inverse1D_2D_SE4500(
                            io,
                            ref _enable                     /*decoding inverse_barcode*/
                            );
                        Logger.WriteToLogFile(_logFile, string.Format("[Inverse1D_2D_SE4500] 0x{0:X} result={1}", io, result));
                    }
                    break;
                default:
                    Logger.WriteToLogFile(_logFile, string.Format("[Inverse1D_2D_SE4500] 0x{0:X} Err_NotSupport", io));
                    return ClResult.Err_NotSupport;
            }
            if (result == 0x00)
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
