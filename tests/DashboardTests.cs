using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OBDKeyLibCF;
using Xunit;

namespace DashView.Tests
{
	/// <summary>
	/// Each test has a dashboard as the start joins it to the adaptor on COM5, with a timer that
	/// closes, and counts, each message box that the dashboard shows.
	/// </summary>
	public class DashboardTests : IDisposable
	{
		private OBDKeyLibCFIf m_LibIf = new OBDKeyLibCFIf(5);
		private MainDashView  m_Dash;
		private Timer         m_Dismiss = new Timer();
		private int           m_nMessages;

		public DashboardTests()
		{
			m_Dash = new MainDashView(ref m_LibIf);
			m_Dismiss.Interval = 50;
			m_Dismiss.Tick += (sender, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != m_Dash).ToArray())
				{
					m_nMessages++;
					f.Close();
				}
			};
			m_Dismiss.Enabled = true;
			m_Dash.Show();
		}

		/// <summary>
		/// Exits as the Exit button does, which also stops the dashboard's timer.
		/// </summary>
		private void Exit()
		{
			m_Dash.Controls.OfType<Button>().First(b => b.Text == "Exit").PerformClick();
		}

		public void Dispose()
		{
			if (!m_Dash.IsDisposed)
				Exit();
			m_Dismiss.Dispose();
		}

		[Fact]
		public void GaugesComeToTheCarsValues()
		{
			using (new StandIn(5, "speed=88 rpm=2500 coolant=92 advance=12.5"))
			{
				int [] Car = { 88, 2500, 92, 12 };
				StandIn.PumpUntil(() => StandIn.Values(m_Dash).SequenceEqual(Car));
				Assert.Equal(Car, StandIn.Values(m_Dash));
				// Day colours from the start: the gauges copy the white background
				Assert.Equal(Color.White, StandIn.Gauge(m_Dash, "KMH").BackColor);

				Exit();
				Assert.True(m_Dash.IsDisposed);
			}
		}

		[Fact]
		public void UnreportedValueKeepsTheLinkAndALostLinkConnectsAgain()
		{
			using (new StandIn(5, "speed=50 rpm=3000 coolant=80"))
			{
				Assert.True(StandIn.PumpUntil(() => StandIn.Values(m_Dash).Take(3).SequenceEqual(new [] { 50, 3000, 80 })));
				Assert.False(StandIn.PumpUntil(() => m_nMessages > 0, 1000));
				Assert.False(m_LibIf.IsIgnitionTimingAdvanceReported);
			}
			Assert.True(StandIn.PumpUntil(() => m_nMessages > 0));

			using (new StandIn(5, "speed=70 rpm=4000 coolant=95"))
				Assert.True(StandIn.PumpUntil(() => StandIn.Values(m_Dash).Take(3).SequenceEqual(new [] { 70, 4000, 95 })));
		}

		[Fact]
		public void InitialiseWithNothingOnThePortFails()
		{
			string ErrorMsg = "";
			Assert.False(m_LibIf.Initialise(ref ErrorMsg));
			Assert.StartsWith("MODE_INIT: ", ErrorMsg);
		}
	}
}
