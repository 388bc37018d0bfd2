/*
 * Base for one group of symbology settings. It holds the log file, device module and platform id
 * that subclasses use to choose a driver call, and it defines ReadValue and WriteValue, which
 * return S_OK without any I/O unless a subclass overrides them.
 */
using System;

using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
    public class Symbology
    {
        /// <summary>
        /// Passed as io to the subclass IOControl methods and logged in hex.
        /// </summary>
        public const int Read = 0x72, Write = 0x77;

        protected string _logFile;
        /// <summary>
        /// Stays MotoSE955 until a subclass constructor replaces it with the manager's module.
        /// </summary>
        protected ReaderModule mModule = ReaderModule.MotoSE955;
        protected Platform.PlatformID id;

        public Symbology()
        {
        }

        /// <summary>A driver value as a state: 0 off, 1 on, any other value not supported.</summary>
        protected static Enable_State ToState(int value)
        {
            switch (value)
            {
                case 0:
                    return Enable_State.FLASE;
                case 1:
                    return Enable_State.TRUE;
                default:
                    return Enable_State.NotSupport;
            }
        }

        /// <summary>A state into a driver value.</summary>
        protected static void FromState(Enable_State value, ref int field)
        {
            // NotSupport leaves the value unchanged.
            if (value == Enable_State.FLASE)
                field = 0;
            else if (value == Enable_State.TRUE)
                field = 1;
        }

        public virtual ClResult ReadValue()
        {
            return ClResult.S_OK;
        }

        public virtual ClResult WriteValue()
        {
            return ClResult.S_OK;
        }
    }
}
