using System.Windows.Forms;
namespace DashView
{
	/// <summary>
	/// Specifies a delegate for an event which indicates when the round gauge's at its minimum
	/// value.
	/// </summary>
	/// <para>Constructs a event handler that handles the
	/// <see cref="RoundGauge.MinValueReached"/> event.</para>
	/// <remarks>
	/// <para>The sender will be the round gauge object.</para>
	/// <para>This event is raised when the round gauge's value attains
	/// its minimum value.</para>
	/// </remarks>
	/// <param name="sender">object sending the event</param>
	public delegate void MinValueHandler(object sender);
}
