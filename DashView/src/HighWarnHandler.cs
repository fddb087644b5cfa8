using System.Windows.Forms;
namespace DashView
{
	/// <summary>
	/// Specifies delegate for events indicating when the
	/// high warning value is exceeded.
	/// </summary>
	/// <remarks>
	/// <para>Constructs an event handler that handles the
	/// <see cref="RoundGauge.HighWarn"/> event.</para>
	/// <para>The sender will be the round gauge object.</para>
	/// <para>This event is raised when the round gauge's value
	/// exceeds its high warning value and when it returns
	/// below its high warning value.</para>
	/// <para>The EnteredZone parameter is true when the gauge
	/// value exceeds the high warning value, false when it returns
	/// below the high warning value.</para>
	/// </remarks>
	/// <param name="sender">object sending the event</param>
	/// <param name="EnteredZone">true when the value enters the
	/// high warning zone</param>
	public delegate void HighWarnHandler(object sender, bool EnteredZone);
}
