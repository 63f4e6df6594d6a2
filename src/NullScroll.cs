using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SybeVo.Windows.Forms
{
	/// <summary>
	/// Scrolls a host by dragging its content with the left mouse button, as on a touch screen.
	/// </summary>
	public class NullScroll
	{
		/// <summary>Controls that Setup leaves alone, with the controls inside them.</summary>
		public List<Control> Excludes { get; } = new List<Control>();
		
		private readonly List<Control> attached = new List<Control>();
		private ScrollableControl host;
		private bool dragging;
		private Point last;
		
		public void Setup(ScrollableControl host)
		{
			this.host = host;
			Attach(host);
		}
		
		public void Release()
		{
			foreach (Control control in attached) {
				control.MouseDown -= Control_MouseDown;
				control.MouseMove -= Control_MouseMove;
				control.MouseUp -= Control_MouseUp;
			}
			attached.Clear();
			dragging = false;
		}
		
		void Attach(Control control)
		{
			if (Excludes.Contains(control)) {
				return;
			}
			control.MouseDown += Control_MouseDown;
			control.MouseMove += Control_MouseMove;
			control.MouseUp += Control_MouseUp;
			attached.Add(control);
			foreach (Control child in control.Controls) {
				Attach(child);
			}
		}
		
		void Control_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) {
				dragging = true;
				last = ((Control)sender).PointToScreen(e.Location);
			}
		}
		
		void Control_MouseMove(object sender, MouseEventArgs e)
		{
			if (!dragging) {
				return;
			}
			// Screen coordinates, since the control under the pointer moves while the host scrolls.
			Point now = ((Control)sender).PointToScreen(e.Location);
			Point position = host.AutoScrollPosition;
			host.AutoScrollPosition = new Point(last.X - now.X - position.X, last.Y - now.Y - position.Y);
			last = now;
		}
		
		void Control_MouseUp(object sender, MouseEventArgs e)
		{
			dragging = false;
		}
	}
}
