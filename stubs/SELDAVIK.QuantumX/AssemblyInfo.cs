// Stand-in for the maker's SELDAVIK.QuantumX library (not available): assembly identity.
using System.Reflection;

[assembly: AssemblyTitle("SELDAVIK.QuantumX (stand-in, simulated modules)")]
[assembly: AssemblyVersion("4.6.1.0")]
[assembly: AssemblyFileVersion("4.6.1.0")]
