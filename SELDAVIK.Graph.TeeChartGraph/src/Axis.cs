/*
 * Adapts a TeeChart axis to the IAxis interface, mostly by passing each property through to the
 * base axis. Three modes of AutoScaleMode are stored as the three TeeChart automatic flags plus
 * one private flag. Changes to Min or Max, and switching to Off while someone listens, raise
 * MinMaxChanged so that a subscribed curve can recompute its drawn values.
 */
using System;
using System.Drawing;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using SELDAVIK.Graph.Interfaces;

namespace SELDAVIK.Graph.TeeChartGraph
{
	/// <summary>
	/// Axis for TeeChart
	/// </summary>
	public class Axis : Steema.TeeChart.Axis, IAxis
	{
		#region Events

		/// <summary>
		/// Event raised when the minimum or maximum value of the axis changed
		/// </summary>
		/// <remarks>used by the curve to synchronize minimum and maximum with custom axis</remarks>
		internal event EventHandler MinMaxChanged;

		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		public Axis() : base()
		{
			this.Labels.OnAxis = true;
		}

		#region Interface IAxis implementation

		Color IAxis.Color
		{
			get
			{
				return this.AxisPen.Color;
			}
			set
			{
				// One color goes to the axis line, labels and title, but the getter reads only the
				// line color.
				this.AxisPen.Color = value;
				this.Labels.Font.Color = value;
				this.Title.Font.Color = value;
			}
		}

		string IAxis.Caption
		{
			get
			{
				return this.Title.Text;
			}
			set
			{
				// A null caption is stored as an empty string, so Title.Text is never set to null.
				if (value != null)
				{
					this.Title.Text = value;
				}
				else
				{
					this.Title.Text = string.Empty;
				}
			}
		}

		bool IAxis.Visible
		{
			get
			{
				return this.Visible;
			}
			set
			{
				this.Visible = value;
			}
		}

		bool IAxis.Logarithmic
		{
			get
			{
				return this.Logarithmic;
			}
			set
			{
				this.Logarithmic = value;
			}
		}

		double IAxis.StartPosition
		{
			get
			{
				return this.StartPosition;
			}
			set
			{
				this.StartPosition = value;
			}
		}

		double IAxis.EndPosition
		{
			get
			{
				return this.EndPosition;
			}
			set
			{
				this.EndPosition = value;
			}
		}

		double IAxis.RelativePosition
		{
			get
			{
				return this.RelativePosition;
			}
			set
			{
				this.RelativePosition = value;
			}
		}
		/// <summary>
		/// Needed because Ranged and Auto both leave all TeeChart automatic flags false; only this
		/// flag tells them apart.
		/// </summary>
		private bool m_RangedAutoScale = false;
		[Obsolete]
		bool IAxis.AutoScale
		{
			get
			{
				return this.Automatic;
			}
			set
			{

				// Setting true reads back through AutoScaleMode as Off, and false as Auto, since
				// the ranged flag is always cleared.
				this.Automatic = value;
				this.AutomaticMaximum = value;
				this.AutomaticMinimum = value;
				this.m_RangedAutoScale = false;
			}
		}

		eAutoScaleMode IAxis.AutoScaleMode
		{
			get
			{
				// Automatic is checked first, so when it is true the result is Off whatever the
				// ranged flag holds.
				if (this.Automatic)
				{
					return eAutoScaleMode.Off;
				}
				if (this.m_RangedAutoScale)
				{
					return eAutoScaleMode.Ranged;
				}
				else
				{
					return eAutoScaleMode.Auto;
				}
			}
			set
			{
				switch (value)
				{
					case eAutoScaleMode.Off:
						this.Automatic = true;
						this.AutomaticMaximum = true;
						this.AutomaticMinimum = true;
						this.m_RangedAutoScale = false;
						if (this.MinMaxChanged != null)
						{
							// Changing from off, is used to reset zoom, so MinMaxChanged of the other axis must be raised now
							this.AdjustMaxMin();
							// AdjustMaxMin runs first so handlers see the recomputed Minimum and
							// Maximum.
							this.DoMinMaxChanged();
						}
						break;
					// TeeChart scaling stays manual here; callers that read Ranged move Min and
					// Max themselves, using a window AutoScaleRange wide.
					case eAutoScaleMode.Ranged:
						this.Automatic = false;
						this.AutomaticMaximum = false;
						this.AutomaticMinimum = false;
						this.m_RangedAutoScale = true;
						break;
					default:
						this.Automatic = false;
						this.AutomaticMaximum = false;
						this.AutomaticMinimum = false;
						this.m_RangedAutoScale = false;
						break;
				}
			}
		}

		double m_AutoScaleRange;
		double IAxis.AutoScaleRange
		{
			get
			{
				return m_AutoScaleRange;
			}
			set
			{
				// A negative value is ignored and the previous range kept, e.g. -5 changes
				// nothing, while 0 is accepted.
				if (value >= 0.0)
				{
					m_AutoScaleRange = value;
				}
			}
		}

		double IAxis.Min
		{
			get
			{
				return this.Minimum;
			}
			set
			{
				// Returning early means assigning the current value raises no MinMaxChanged, so
				// listeners do no needless work.
				if (this.Minimum == value)
				{
					return;
				}
				this.Minimum = value;
				this.DoMinMaxChanged();
			}
		}

		double IAxis.Max
		{
			get
			{
				return this.Maximum;
			}
			set
			{
				if (this.Maximum == value)
				{
					return;
				}
				this.Maximum = value;
				this.DoMinMaxChanged();
			}
		}

		bool IAxis.OtherSide
		{
			get
			{
				return this.OtherSide;
			}
			set
			{
				this.OtherSide = value;
			}
		}

		string IAxis.LabelsFormat
		{
			get
			{
				return this.Labels.ValueFormat;
			}
			set
			{
				this.Labels.ValueFormat = value;
			}
		}

		bool IAxis.GridVisible
		{
			get
			{
				return this.Grid.Visible;
			}
			set
			{
				this.Grid.Visible = value;
			}
		}

		Color IAxis.GridColor
		{
			get
			{
				return this.Grid.Color;
			}
			set
			{
				this.Grid.Color = value;
			}
		}

		/// <summary>
		/// Increment between 2 label ticks
		/// </summary>
		double IAxis.Increment
		{
			get
			{
				return Increment;
			}
			set
			{
				Increment = value;
			}
		}

		#endregion

		#region Helpers

		private void DoMinMaxChanged()
		{
			// The delegate is copied to a local so that an unsubscribe between the null test and
			// the call cannot leave a null to invoke.
			EventHandler handler = this.MinMaxChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
		#endregion
	}
}
