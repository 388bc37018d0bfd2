/*
 * Contract returning a folder path for a numeric index and a clear flag.
 */
namespace MobileDeployment.Helper.Route
{
    public interface RouteInterface
    {

        string GetFolderLocation(int index, bool clear);

    }
}
