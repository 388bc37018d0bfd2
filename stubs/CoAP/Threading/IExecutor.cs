// Stand-in for the CoAP library's executor interface (implemented by ShareLib's ThreadPoolExecutor):
// runs the endpoint's handlers off its receive thread.
namespace ShareLib.CoAP.Threading
{
    public interface IExecutor
    {
        void Start(System.Action task);
        void Start(System.Action<object> task, object obj);
    }
}
