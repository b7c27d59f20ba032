namespace AggregateLinQOperators.ConsoleTests
{
    /// <summary>
	/// Class simulates the element of a table.
	/// </summary>
	class Element
	{
		public int ID { get; set; }
		/// <summary>
		/// Null stands for a missing amount; the nullable Sum, Min, Max and Average overloads skip
		/// it.
		/// </summary>
		public int? Amount { get; set; }
	}
}
