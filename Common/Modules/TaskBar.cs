using System.Drawing;
using System.Windows.Forms;

namespace SELDAVIK.Modules
{
	/// <summary>
	/// Where the desktop's task bar (panel) is, read off the primary screen: the side where the
	/// working area is smaller than the screen. Without such a side (no panel, or one that hides
	/// itself) the task bar counts as hidden at the bottom with no size.
	/// </summary>
	public static class TaskBar
	{
		public enum TaskBarState
		{
			AutoHide,
			AlwaysTop
		}

		public enum TaskBarEdge
		{
			Left,
			Top,
			Right,
			Bottom
		}

		public static TaskBarState GetTaskBarState()
		{
			return GetTaskBarBounds().IsEmpty ? TaskBarState.AutoHide : TaskBarState.AlwaysTop;
		}

		public static TaskBarEdge GetTaskBarEdge()
		{
			Rectangle screen = Screen.PrimaryScreen.Bounds;
			Rectangle work = Screen.PrimaryScreen.WorkingArea;
			if (work.Left > screen.Left)
				return TaskBarEdge.Left;
			if (work.Top > screen.Top)
				return TaskBarEdge.Top;
			if (work.Right < screen.Right)
				return TaskBarEdge.Right;
			return TaskBarEdge.Bottom;
		}

		public static Point GetTaskBarLocation()
		{
			Rectangle bounds = GetTaskBarBounds();
			return bounds.IsEmpty ? new Point(Screen.PrimaryScreen.Bounds.Left, Screen.PrimaryScreen.Bounds.Bottom) : bounds.Location;
		}

		public static Size GetTaskBarSize()
		{
			return GetTaskBarBounds().Size;
		}

		private static Rectangle GetTaskBarBounds()
		{
			Rectangle screen = Screen.PrimaryScreen.Bounds;
			Rectangle work = Screen.PrimaryScreen.WorkingArea;
			switch (GetTaskBarEdge())
			{
				case TaskBarEdge.Left:
					return Rectangle.FromLTRB(screen.Left, screen.Top, work.Left, screen.Bottom);
				case TaskBarEdge.Top:
					return Rectangle.FromLTRB(screen.Left, screen.Top, screen.Right, work.Top);
				case TaskBarEdge.Right:
					return Rectangle.FromLTRB(work.Right, screen.Top, screen.Right, screen.Bottom);
				default:
					return work.Bottom < screen.Bottom ? Rectangle.FromLTRB(screen.Left, work.Bottom, screen.Right, screen.Bottom) : Rectangle.Empty;
			}
		}
	}
}
