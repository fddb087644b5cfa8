namespace OBDKeyLibCF
{
	/// <summary>
	/// The default value of a new eLogging field is All, since it is the first member.
	/// </summary>
	internal enum eLogging
	{
		/// <summary>
		/// All
		/// </summary>
		All,
		/// <summary>
		/// Comm only
		/// </summary>
		Comm,
		/// <summary>
		/// ECU only
		/// </summary>
		ECU,
		/// <summary>
		/// None
		/// </summary>
		None
	}
}
