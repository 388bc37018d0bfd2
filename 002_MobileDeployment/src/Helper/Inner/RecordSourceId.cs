/*
 * Tags where a record came from; NOT_ASSIGN is 0, the default.
 */
namespace MobileDeployment.Helper.Inner
{
    /// <summary>
    /// Record Source
    /// </summary>
    public enum RecordSourceId
    {
        NOT_ASSIGN,
        FROM_INSTALL,
        FROM_DEVICE,
        FROM_INPUT
    }
}
