using System.Drawing;

namespace SignatureOnNet
{
    /// <summary>The about box laid out for the CP60's VGA (480 wide) screen.</summary>
    public class CP60AboutForm : AboutForm
    {
        public CP60AboutForm() : base(new Size(480, 280), 18f) { }
    }
}
