/*
 * Checks that the speed gauge's Value setter raises HighWarn and MaxValueReached in the order it
 * tests them, and holds Value within the range.
 */
using System.Collections.Generic;
using OBDKeyLibCF;
using Xunit;

namespace DashView.Tests
{
	public class RoundGaugeTests
	{
		[Fact]
		public void WarningAndLimitEventsComeInOrder()
		{
			// The speed gauge as MainDashView sets it up: 0 to 255 km/h, warning above 180
			OBDKeyLibCFIf LibIf = new OBDKeyLibCFIf(9);
			RoundGauge rg = StandIn.Gauge(new MainDashView(ref LibIf), "KMH");
			List<string> Events = new List<string>();
			rg.HighWarn        += (sender, EnteredZone) => Events.Add("HighWarn " + EnteredZone);
			rg.MaxValueReached += sender => Events.Add("MaxValueReached");

			rg.Value = 200;
			rg.Value = 100;
			// 300 is held to 255, which is above 180 and equal to MaxValue, so HighWarn True comes
			// before MaxValueReached.
			rg.Value = 300;

			Assert.Equal(new [] { "HighWarn True", "HighWarn False", "HighWarn True", "MaxValueReached" }, Events);
			Assert.Equal(255, rg.Value);
		}
	}
}
