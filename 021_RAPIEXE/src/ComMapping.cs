/*
 * Holds a list of COM port labels that starts empty and is filled by one of three model-specific
 * initializers. Each initializer appends nine "N/A" entries, so indexes 0 to 8 are valid
 * afterwards.
 */
using System.Collections.Generic;

namespace RAPI_EXE
{
    public class ComMapping
    {
        public List<string> Comport = new List<string>();

        public ComMapping()
        {
            // This replaces the list already created by the field initializer, so every new
            // instance starts with an empty list.
            Comport = new List<string>();
        }
        /// <summary>
        /// The initializers append rather than replace, so calling two of them, or one twice,
        /// leaves 18 entries.
        /// </summary>
        public void Initial_CP55_ComPort()
        {
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
        }
        public void Initial_CP60_ComPort()
        {
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
        }
        public void Initial_9700_ComPort()
        {
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
            Comport.Add("N/A");
        }
    }
}
