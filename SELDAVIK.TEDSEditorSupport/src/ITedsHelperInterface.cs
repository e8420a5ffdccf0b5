/*
 * Defines the COM interface that the external TEDS editor calls back into while editing. Through
 * it the editor reads and writes a channel's raw TEDS bytes, activates the TEDS (getting error and
 * warning text back as BSTRs) and requests measurement readings.
 */
using System;
using System.Runtime.InteropServices;

namespace SELDAVIK.TEDSEditorSupport
{
	#region EventInterface

	/// <summary>
	/// Interface for implementing callbacks/events for editing TEDS.
	/// COM interface.
	/// </summary>
	[Guid("5ef5e638-a635-489e-b54b-14826c153f75")]
	public interface ITedsHelperInterface
	{
		int ReadTEDS([In]Int16 channelIndex, [In, Out]ref Byte[] byteBuf);

		int WriteTEDS([In]Int16 channelIndex, [In, Out]ref Byte[] byteBuf, [In]Int32 byteBufSize);

        int ActivateTEDS([In]Int16 channelIndex, [In, Out, MarshalAs(UnmanagedType.BStr)]ref String errString, [In, Out, MarshalAs(UnmanagedType.BStr)]ref String warnString);

		Double GetSimpleMVAReading([In]Int16 channelIndex, [In, Out]ref Int16 canceled);

		/// <summary>
		/// In TedsHelper this returns 0 on success, -1 when cancelled and -2 for an unsupported
		/// calculationType.
		/// </summary>
		short GetAdvancedMVAReading([In]Int16 channelIndex, [In]Int16 calculationType, [In]Int16 duration, [In, Out]ref Double measValue, [In, Out]ref Double stdDeviation);
	}

	#endregion
}
