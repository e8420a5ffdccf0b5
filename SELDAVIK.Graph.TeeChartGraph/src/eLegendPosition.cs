namespace SELDAVIK.Graph.Interfaces
{
	/// <summary>
	/// Position of the legend of a graph
	/// </summary>
	public enum eLegendPosition
	{
		/// <summary>
		/// Above the axes
		/// </summary>
		AXIS = 0,

		/// <summary>
		/// Right of the axes
		/// </summary>
		RIGHTAXIS = 1,
	}
}
