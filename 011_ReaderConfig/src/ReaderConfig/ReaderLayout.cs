/*
 * A plain bag of sizes and spacing; Industrial25Form uses Ratio to scale its top offset, Space as
 * its row step and Label as its control size.
 */
namespace ReaderConfig
{
    #region Using Directives

    using System.Drawing;

    #endregion

    public class ReaderLayout
    {
        public ReaderLayout()
        {
        }

        public int Ratio { get; set; }
        public int Space { get; set; }
        public int Height { get; set; }
        public Size Title { get; set; }
        public Size Label { get; set; }
        public Size Label2 { get; set; }
        public Size Button { get; set; }
        public Size Button2 { get; set; }        
    }
}
