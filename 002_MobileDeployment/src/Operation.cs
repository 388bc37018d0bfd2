using System.Collections.Generic;

namespace MobileDeployment
{
    public class Operation
    {
        public int Number { get; set; }
        public string Filename { get; set; }
        public string FilePath { get; set; }
    }

    public class OperationList : List<Operation>
    {

    }

    /// <summary>
    /// Define operation with RFID device
    /// Which is the files will deploy.(Filepath, Number)
    /// </summary>
    public class OperationDefinition
    {
        public OperationDefinition()
        {
            FileList = new OperationList();
            // A new definition starts with an empty file list and no delay between operations.
            Delay = 0;
        }

        /// <summary>
        /// Each entry pairs a file with its Number, in list order.
        /// </summary>
        public OperationList FileList { get; set; }

        /// <summary>
        /// The delay time between a single operation.
        /// </summary>
        public int Delay { get; set; }
    }
}
