/*
 * Drives the runner form with simulated left-button drags and checks how far it scrolls. Open
 * shows the form, Raise fires a protected mouse method by reflection, and Drag presses at y 60,
 * moves up, releases, then reads and resets the scroll offset, so each call measures one drag from
 * the top.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class RunnerTests
{
	static Form Open()
	{
		var form = new NullScrollRunner.NullScrollRunner();
		form.Show();
		return form;
	}
	
	static void Raise(Control control, string method, int y)
	{
		typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
			.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, y, 0) });
	}
	
	/// <summary>Drags the control up by the given pixels and returns how far the form scrolled.</summary>
	static int Drag(Form form, string name, int up = 50)
	{
		Control control = form.Controls.Find(name, true)[0];
		Raise(control, "OnMouseDown", 60);
		Raise(control, "OnMouseMove", 60 - up);
		Raise(control, "OnMouseUp", 60 - up);
		// AutoScrollPosition reads back negated, so scrolling 50 pixels down reads -50 and
		// negating gives 50.
		int scrolled = -form.AutoScrollPosition.Y;
		// Resetting lets the next Drag start from the top.
		form.AutoScrollPosition = Point.Empty;
		return scrolled;
	}
	
	[Fact]
	public void DraggingScrollsTheForm()
	{
		using (Form form = Open()) {
			Assert.Equal(50, Drag(form, "panel1"));
			Assert.Equal(50, Drag(form, "button1"));
			Assert.Equal(0, Drag(form, "panel1", 0));
		}
	}
	
	[Fact]
	public void ExcludedCheckBoxDoesNotScroll()
	{
		using (Form form = Open()) {
			Assert.Equal(0, Drag(form, "checkBox1"));
		}
	}
	
	[Fact]
	public void SetupReleaseButtonAlternates()
	{
		using (Form form = Open()) {
			var button = (Button)form.Controls["Release_Button"];
			button.PerformClick();
			Assert.Equal(0, Drag(form, "panel1"));
			button.PerformClick();
			Assert.Equal(50, Drag(form, "panel1"));
		}
	}
	
	[Fact]
	public void ExitMenuClosesTheForm()
	{
		Form form = Open();
		form.Menu.MenuItems[0].PerformClick();
		Assert.True(form.IsDisposed);
	}
}
