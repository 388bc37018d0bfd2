namespace ShareLib.CoAP.Udf
{
    /// <summary>Builds a message (the device client's status or progress); false when it cannot.</summary>
    public delegate bool GetMessageFP(ref ShareLib.Net.Message.BaseMessage msg);
}
