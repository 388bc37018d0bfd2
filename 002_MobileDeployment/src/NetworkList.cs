/*
 * A List of Network items, with no added members or behaviour.
 */
using System.Collections.Generic;

namespace MobileDeployment
{
    public class NetworkList: List<Network>
    {
        public NetworkList()
        {
        }
    }

}
