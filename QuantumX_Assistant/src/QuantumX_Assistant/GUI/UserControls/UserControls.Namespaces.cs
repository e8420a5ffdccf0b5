// Namespaces that the tabs' files name in a using directive and that hold nothing they call (left over
// from earlier versions); declared empty so that the directives resolve (as ../../../Namespaces.cs does
// for the rest of the program).

namespace SELDAVIK.AddinLibrary.Interfaces { }
namespace SELDAVIK.AddinLibrary.SDB.SDBApplication { }
namespace SELDAVIK.QuantumX_Assistant.GUI.DataModels { }
namespace SELDAVIK.QuantumX_Assistant.Helpers { }
