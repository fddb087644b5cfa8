using System.Windows.Forms;
namespace DashView
{
	/// <summary>
	/// Specifies delegate for events indicating when the
	/// low warning value is passed.
	/// </summary>
	/// <remarks>
	/// <para>Constructs a event handler that handles the
	/// <see cref="RoundGauge.LowWarn"/> event.</para>
	/// <para>The sender will be the round gauge object.</para>
	/// <para>This event is raised when the round gauge's value
	/// goes below its low warning value and when it returns
	/// above its low warning value.</para>
	/// <para>The EnteredZone parameter is true when the gauge
	/// value goes below the low warning value, false when it returns
	/// above the low warning value.</para>
	/// </remarks>
	/// <param name="sender">object sending the event</param>
	/// <param name="EnteredZone">true when the value enters the
	/// low warning zone</param>
	public delegate void LowWarnHandler(object sender, bool EnteredZone);
}
