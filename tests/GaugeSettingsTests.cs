using System.Linq;
using System.Windows.Forms;
using OBDKeyLibCF;
using Xunit;

namespace DashView.Tests
{
	public class GaugeSettingsTests
	{
		/// <summary>
		/// Opens the dialog on the gauge, as a click on it does, and fills in its four fields.
		/// </summary>
		private static GaugeSettings Edit(RoundGauge rg, params string [] Fields)
		{
			GaugeSettings Dialog = new GaugeSettings(ref rg);
			Dialog.Show();
			string [] Names = { "textBoxMin", "textBoxMax", "textBoxLow", "textBoxHigh" };
			for (int i = 0; i < Names.Length; i++)
				Dialog.Controls[Names[i]].Text = Fields[i];
			return Dialog;
		}

		private static int [] Limits(RoundGauge rg)
		{
			return new int [] { rg.MinValue, rg.MaxValue, rg.LowWarnValue, rg.HighWarnValue };
		}

		[Fact]
		public void ClosingAppliesTheFieldsAndCancelLeavesTheGauge()
		{
			OBDKeyLibCFIf LibIf = new OBDKeyLibCFIf(9);
			RoundGauge rg = StandIn.Gauge(new MainDashView(ref LibIf), "KMH");

			Edit(rg, "10", "200", "20", "150").Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick();
			Assert.Equal(new [] { 0, 255, 0, 180 }, Limits(rg));

			Edit(rg, "10", "200", "20", "150").Close();
			Assert.Equal(new [] { 10, 200, 20, 150 }, Limits(rg));

			// A field that is not a whole number leaves the gauge as it was
			Edit(rg, "5", "", "20", "150").Close();
			Assert.Equal(new [] { 10, 200, 20, 150 }, Limits(rg));
		}
	}
}
