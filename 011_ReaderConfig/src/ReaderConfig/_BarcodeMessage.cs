/*
 * Hidden message window that receives decoded barcodes. It registers the WM_DECODEDATA window
 * message; on each such message it copies the output record into a buffer and passes it as ASCII
 * text to the registered callback. Setting a callback also switches the reader's output Emulation
 * to 0, and clearing it restores the saved value.
 */
using System;
using System.Text;
using Microsoft.WindowsCE.Forms;
using System.Runtime.InteropServices;

using TaltaTo.Reader.Barcode;
using TaltaTo.Mobile.Utility;
namespace ReaderConfig
{
    class _BarcodeMessage : MessageWindow
    {
        private static ReaderManager mManager = ReaderManager.getInstance();

        public delegate void BarcodeDataCallBack(BarcodeData data);


        [DllImport("coredll.dll", SetLastError = true)]
        public static extern uint RegisterWindowMessage(string lpString);

        uint decodeMsg;

        byte[] mReceiveBuffer;

        BarcodeDataCallBack _DataDelegate;

        public BarcodeDataCallBack DataDelegate
        {
            get { return _DataDelegate; }
            set
            {
                _DataDelegate = value;

                output = new DataOutput();
                output.ReadValue();
                // Assign a callback once and clear it once. A second non-null assignment would
                // save the already-zeroed Emulation, so clearing would then restore 0.
                if (_DataDelegate != null)
                {
                    PreviousType = output.Emulation;
                    output.Emulation = 0;
                }
                else
                {
                    output.Emulation = PreviousType;
                }
                output.WriteValue();
                output = null;
            }
        }

        DataOutput output;


        int PreviousType;

        public _BarcodeMessage()
        {
            decodeMsg = RegisterWindowMessage("WM_DECODEDATA");
            if (mManager.getDeviceType == BarcodeEngine.Engine_2D){
                // The buffer size depends on the engine: 1024 bytes for 2D and 4096 for 1D. Its
                // length is the limit passed to GetOutputRecord.
                mReceiveBuffer = new byte[1024];
            }
            else  if (mManager.getDeviceType == BarcodeEngine.Engine_1D){
                mReceiveBuffer = new byte[4096];
            }
        }
        protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message m)
        {
            if(m.Msg == decodeMsg)
            {
                Platform.PlatformID id = Platform.GetID();
                BarcodeData data = new BarcodeData();
                if (id == Platform.PlatformID.PID_CE_5 ||
                    id == Platform.PlatformID.PID_CE_6 ||
                    id == Platform.PlatformID.PID_CE_7)
                {
                    // The returned count is the number of bytes placed in the buffer. CE 5, 6 and
                    // 7 read through CeFunction, and other platforms through MobileFunction.
                    data.CodeLength = CeFunction.GetOutputRecord(7, mReceiveBuffer, mReceiveBuffer.Length);
                }
                else{
                    data.CodeLength = MobileFunction.GetOutputRecord(7, mReceiveBuffer, mReceiveBuffer.Length);
                }
               
                // get data
                if (data.CodeLength != 0)
                {
                    // A zero count skips decoding and the callback, and the message still goes on
                    // to the base WndProc.
                    Encoding ascii = Encoding.ASCII;
                    data.Content = ascii.GetString(mReceiveBuffer, 0, data.CodeLength);
                    if (_DataDelegate != null)
                    {
                        _DataDelegate(data);
                    }
                    
                }

            }
            base.WndProc(ref m); 
        }
    }
}
