/*
 * Checks that SF_SpinEdit refuses an emptied text box when focus moves away. It should raise
 * ParseEditorValueError exactly once and restore the last value, 50, in both Text and Value.
 */
using System.Linq;
using System.Windows.Forms;
using Vallera.DalmeRio.UI;
using Xunit;

namespace Vallera.Tests.Components
{
	public class SpinEditTests
	{
		[Fact]
		public void EmptiedTextIsRefusedAndRestoredOnLeaving()
		{
			using(Form form = new Form())
			{
				SF_SpinEdit spin = new SF_SpinEdit();
				spin.MaxValue = 100;
				TextBox next = new TextBox();
				next.Top = 40;
				form.Controls.Add(spin);
				form.Controls.Add(next);
				form.Show();
				int errors = 0;
				spin.ParseEditorValueError += delegate { errors++; };
				spin.Value = 50;
				spin.Focus();
				Application.DoEvents();
				spin.Controls.OfType<TextBox>().Single().Text = "";		// the user empties the field
				next.Focus();
				// Pumps messages so that leaving the spin edit and validating it run before the
				// asserts.
				Application.DoEvents();
				Assert.Equal(1, errors);
				Assert.Equal("50", spin.Text);
				Assert.Equal(50m, spin.Value);
			}
		}
	}
}
