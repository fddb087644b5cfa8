using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DashView.Tests
{
	/// <summary>
	/// Runs the adaptor stand-in of stubs/ behind a pseudo-terminal linked as COM{Port} in the
	/// working directory, where the library opens it; disposing stops it.
	/// </summary>
	internal class StandIn : IDisposable
	{
		private Process m_Socat;

		public StandIn(byte Port, string Values)
		{
			string Link    = Path.GetFullPath("COM" + Port.ToString());
			string Adapter = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/adapter");
			ProcessStartInfo psi = new ProcessStartInfo("socat", "PTY,link=" + Link + ",rawer \"EXEC:" + Adapter + " " + Values + "\"");
			psi.UseShellExecute = false;
			m_Socat = Process.Start(psi);
			Assert.True(PumpUntil(() => File.Exists(Link), 5000));
		}

		public void Dispose()
		{
			// SIGTERM, so that socat removes its link
			Process.Start("kill", m_Socat.Id.ToString()).WaitForExit();
			m_Socat.WaitForExit();
		}

		/// <summary>
		/// Runs the message loop of this thread until Done or nMs have passed; gives back Done.
		/// </summary>
		public static bool PumpUntil(Func<bool> Done, int nMs = 20000)
		{
			DateTime End = DateTime.Now.AddMilliseconds(nMs);
			while (!Done() && DateTime.Now < End)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return Done();
		}

		/// <summary>
		/// The dashboard's gauge of the unit ("KMH", "RPM", "Deg C" or "Deg").
		/// </summary>
		public static RoundGauge Gauge(Form Dash, string Unit)
		{
			return Dash.Controls.OfType<RoundGauge>().First(rg => rg.Text == Unit);
		}

		/// <summary>
		/// The values of the dashboard's speed, RPM, coolant and advance gauges.
		/// </summary>
		public static int [] Values(Form Dash)
		{
			return new string [] { "KMH", "RPM", "Deg C", "Deg" }.Select(Unit => Gauge(Dash, Unit).Value).ToArray();
		}
	}
}
