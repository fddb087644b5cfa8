namespace OBDKeyLibCF
{
	/// <summary>
	/// UNITS_SI is first and is therefore the default for an unset field.
	/// </summary>
	internal enum eUnits
	{
		/// <summary>
		/// Metric
		/// </summary>
		UNITS_SI,
		/// <summary>
		/// US
		/// </summary>
		UNITS_US,
		/// <summary>
		/// UK
		/// </summary>
		UNITS_UK
	}
}
