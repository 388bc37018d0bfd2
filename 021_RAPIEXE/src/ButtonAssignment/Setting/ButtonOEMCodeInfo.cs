/*
 * Holds an integer Key and Mode pair as a settable data object.
 */
namespace ButtonAssignment.Setting
{
    public class ButtonOEMCodeInfo
    {
        public int Key
        {
            get;
            set;
        }

        public int Mode
        {
            get;
            set;
        }
    }
}
