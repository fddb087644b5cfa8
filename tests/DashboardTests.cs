using System.Linq;
using System.Windows.Forms;
using OBDKeyLibCF;
using Xunit;

namespace DashView.Tests
{
	public class DashboardTests
	{
		[Fact]
		public void GaugesComeToTheCarsValues()
		{
			using (new StandIn(5, "speed=88 rpm=2500 coolant=92 advance=12.5"))
			{
				OBDKeyLibCFIf LibIf = new OBDKeyLibCFIf(5);
				MainDashView Dash = new MainDashView(ref LibIf);
				Dash.Show();
				int [] Car = { 88, 2500, 92, 12 };
				StandIn.PumpUntil(() => StandIn.Values(Dash).SequenceEqual(Car));
				Assert.Equal(Car, StandIn.Values(Dash));

				Dash.Controls.OfType<Button>().First(b => b.Text == "Exit").PerformClick();
				Assert.True(Dash.IsDisposed);
			}
		}

		[Fact]
		public void InitialiseWithNothingOnThePortFails()
		{
			OBDKeyLibCFIf LibIf = new OBDKeyLibCFIf(9);
			string ErrorMsg = "";
			Assert.False(LibIf.Initialise(ref ErrorMsg));
			Assert.StartsWith("MODE_INIT: ", ErrorMsg);
		}
	}
}
