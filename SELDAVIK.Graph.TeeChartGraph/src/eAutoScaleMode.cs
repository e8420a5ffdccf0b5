namespace SELDAVIK.Graph.Interfaces
{
	/// <summary>
	/// Scaling mode of an axis. The graph library names the modes Off, Ranged and Auto, its users
	/// name them Automatic, Range and Manual (and None); names of the same mode share one value.
	/// </summary>
	public enum eAutoScaleMode
	{
		/// <summary>
		/// The chart scales the axis to the values of its curves (Axis sets Automatic)
		/// </summary>
		Off = 0,
		Automatic = Off,

		/// <summary>
		/// Fixed range of AutoScaleRange, recentred on the newest value when it leaves the range
		/// </summary>
		Ranged = 1,
		Range = Ranged,

		/// <summary>
		/// Fixed limits set from outside through Min and Max
		/// </summary>
		Auto = 2,
		Manual = Auto,
		None = Auto,
	}
}
