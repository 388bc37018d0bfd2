/*
 * Distinct single-bit values 1, 2 and 4, so modes can combine by bitwise OR.
 */
namespace ShareLib.CoAP.Udf
{
    public class BindingMode
    {
        public const int U = 1, S = 2, Q = 4;
    }
}
