// Stand-in for the maker's SELDAVIK.DeviceComponents library (not available): assembly identity.
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("SELDAVIK.DeviceComponents (stand-in)")]
[assembly: AssemblyVersion("4.6.1.0")]
[assembly: AssemblyFileVersion("4.6.1.0")]
[assembly: InternalsVisibleTo("SELDAVIK.QuantumX")]
