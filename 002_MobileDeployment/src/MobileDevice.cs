using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Timers;

namespace MobileDeployment
{
}
