namespace DashView
{
	/// <summary>
	/// Constants which define the possible positions of the lamp
	/// </summary>
	public enum LampPosition 
			{
				/// <summary>
				/// The members take the values 0 to 3 in this order.
				/// </summary>
				UpperLeft,
				UpperRight,
				LowerLeft,
				LowerRight
			}
}
