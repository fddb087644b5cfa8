using System.Windows.Forms;
namespace DashView
{
	/// <summary>
	/// Specifies a delegate for an event which indicates when the round gauge's at its maximum
	/// value.
	/// </summary>
	/// <para>Constructs an event handler that handles the
	/// <see cref="RoundGauge.MaxValueReached"/> event.</para>
	/// <remarks>
	/// <para>The sender will be the round gauge object.</para>
	/// <para>This event is raised when the round gauge's value attains
	/// its maximum value.</para>
	/// </remarks>
	/// <param name="sender">object sending the event</param>
	public delegate void MaxValueHandler(object sender);
}
