/*
 * Pairs a file with a reason; ToString shows only the file.
 */
namespace MobileDeployment
{
    public class ErrorItem
    {
        public string File { get; set; }
        public string Reason { get; set; }

        public override string ToString()
        {
            return File;
        }
    }
}
