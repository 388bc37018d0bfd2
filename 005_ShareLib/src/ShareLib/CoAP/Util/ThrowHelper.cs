/*
 * Creates argument exceptions and returns them unthrown so callers write the throw; Argument
 * reorders its inputs to ArgumentException's message-then-name constructor.
 */
using System;
using System.Runtime.CompilerServices;

namespace ShareLib.CoAP.Util
{
       internal static class ThrowHelper
    {

        public static Exception ArgumentNull(string paramName)
        {
            return new ArgumentNullException(paramName);
        }

        public static Exception Argument(string paramName, string message)
        {
            return new ArgumentException(message, paramName);
	    }

    }
}
