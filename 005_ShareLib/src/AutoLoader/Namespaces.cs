// Namespaces Program.cs names in its usings whose types no job of AutoLoader uses (the device API
// wrappers, the device's power-profile and I/O helpers): declared empty so the usings stand.
namespace SystemAPI { }
namespace PowrprofAPI { }
namespace Device.IO { }
