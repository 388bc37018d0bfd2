/*
 * Holds an integer key and mode pair, with no behavior.
 */
namespace ButtonAssignment.Setting
{
    public class ButtonOEMCodeInfo
    {
        public int Key { get; set; }
        public int Mode { get; set; }
    }
}
