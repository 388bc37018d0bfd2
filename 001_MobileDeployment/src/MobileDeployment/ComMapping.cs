/*
 * Holds an ordered list of port labels in which a label's index is its slot, and N/A fills unused
 * slots.
 */
using System.Collections.Generic;

namespace MobileDeployment
{
    public class ComMapping
    {
        public List<string> Comport = new List<string>();

        public ComMapping ()
        {
            this.Comport = new List<string>();
        }

        /// <summary>
        /// Appends rather than replaces, so calling it twice leaves eighteen entries with shifted
        /// meaning.
        /// </summary>
        public void Initial()
        {
            Comport.Add("Scanner");
            Comport.Add("Bluetooth");
            Comport.Add("EXTUART");
            Comport.Add("N/A");
            Comport.Add("BT DUN");
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("GPS");
        }
    }
}
