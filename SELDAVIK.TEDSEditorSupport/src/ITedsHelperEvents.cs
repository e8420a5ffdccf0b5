using System;
using System.Runtime.InteropServices;

namespace SELDAVIK.TEDSEditorSupport
{
	#region EventInterface

	/// <summary>
	/// Source (event) interface of TedsHelper for COM clients.
	/// TedsHelper raises no COM events; its callbacks go through ITedsHelperInterface.
	/// </summary>
	[Guid("5ef5e638-a635-489e-b54b-14826c153f74")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ITedsHelperEvents
	{
	}

	#endregion
}
