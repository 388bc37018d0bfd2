/*
 * Holds one port-assignment string per device interface in a fixed order; InitialComPort appends
 * nine "N/A" slots, so it is meant for a fresh, empty instance.
 */
using System.Collections.Generic;

namespace MobileDeployment
{
    public class ComMapping
    {
        //IRDA,MSR,USB,RS232,Network,RF2400,PDA,SC,Key2
        public List<string> Comport = new List<string>();

        public ComMapping()
        {
            Comport = new List<string>();
        }

        public void InitialComPort()
        {
            // Slots follow the order named in the field comment, so index 0 is IRDA and index 8 is
            // Key2.
            Comport.Add("N/A");    //IRDA
            Comport.Add("N/A");    //MSR
            Comport.Add("N/A");    //USB
            Comport.Add("N/A");    //RS232
            Comport.Add("N/A");    //Network
            Comport.Add("N/A");    //RF2400
            Comport.Add("N/A");    //PDA
            Comport.Add("N/A");    //SC
            Comport.Add("N/A");    //Key2
        }
    }
}
