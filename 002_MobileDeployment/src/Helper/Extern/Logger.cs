/*
 * Declares the callback signature used to pass on a changed log string.
 */
namespace MobileDeployment.Helper.Extern
{
    public delegate void LggChangeEventHandler(string NewString);
}
