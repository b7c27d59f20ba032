/*
 * Checks each demo in Program by sending its console output to a string and comparing it with the
 * exact expected text. Every test goes through Run, which swaps the process-wide Console.Out and
 * Console.In, calls the demo, then puts the old streams back. Expected strings use NL for line
 * ends that WriteLine adds, but literal "\r\n" where the demo builds the separator into its own
 * text.
 */
using System;
using System.IO;
using AggregateLinQOperators.ConsoleTests;
using Xunit;

namespace AggregateLinQOperators.Tests
{
	/// <summary>
	/// Runs each demo of Program and checks the lines it prints. One class, since the tests swap the console.
	/// </summary>
	public class ProgramTests
	{
		/// <summary>
		/// WriteLine ends lines with Environment.NewLine, so expected endings must follow the
		/// platform.
		/// </summary>
		static readonly string NL = Environment.NewLine;

		/// <summary>
		/// Runs a demo with an empty input, so its Console.Read() returns at once, and returns what it printed.
		/// </summary>
		static string Run(Action demo)
		{
			TextWriter oldOut = Console.Out;
			TextReader oldIn = Console.In;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			Console.SetIn(new StringReader(""));
			try
			{
				demo();
			}
			finally
			{
				// Restoring in finally keeps later tests from writing into this test's
				// StringWriter when a demo throws.
				Console.SetOut(oldOut);
				Console.SetIn(oldIn);
			}
			return output.ToString();
		}

		[Fact]
		public void CountAndLongCountPrintTheirTypes()
		{
			// Count returns int and LongCount returns long, hence Int32 and Int64.
			Assert.Equal($"numSmallFiltered type: Int32{NL}numBigFiltered   type: Int64{NL}", Run(Program.CountAndLongCountTests));
		}

		[Fact]
		public void SumTotalsTheValuesAndGivesZeroWhenAllAreNull()
		{
			Assert.Equal($"resultNumbers = 6000{NL}sumAmount     = 16000{NL}", Run(Program.SumTests1));
			Assert.Equal($"sumAmount = 16000{NL}", Run(Program.SumTests2));
			// Enumerable.Sum over nullable values skips nulls, so an all-null input gives 0, not
			// null.
			Assert.Equal($"sumAmount = 0{NL}", Run(Program.SumTestsNull));
		}

		[Fact]
		public void MinMaxFindTheExtremes()
		{
			Assert.Equal($"maxNumbers = 3000{NL}minNumbers = 1000{NL}", Run(Program.MinMaxTests1));
			Assert.Equal($"maxAmountForSelect = 10000{NL}minAmountForSelect = 1000{NL}"
				+ $"maxAmountForField = 10000{NL}minAmountForField = 1000{NL}", Run(Program.MinMaxTests2));
		}

		[Fact]
		public void AverageDividesTheTotalByTheCount()
		{
			Assert.Equal($"mediaNumbers = 2000{NL}", Run(Program.Average1));
			Assert.Equal($"mediaForSelect = 4000{NL}mediaForField = 4000{NL}", Run(Program.Average2));
		}

		[Fact]
		public void AggregateJoinsTheNames()
		{
			string names = "Mike\r\nJulie\r\nJohn\r\nLaura\r\nOther name";
			string seeded = "Inital Date\r\n" + names;
			Assert.Equal(names + NL, Run(Program.Aggregate1));
			Assert.Equal(seeded + NL, Run(Program.Aggregate2));
			// 49 is the length of seeded: the six names have 39 characters, and the five "\r\n"
			// separators add 10.
			Assert.Equal(seeded + " \r\n --> Total characters:  49 " + NL, Run(Program.Aggregate3));
			Assert.Equal($"(Inital Date, 11){NL}(Mike, 4){NL}(Julie, 5){NL}(John, 4){NL}(Laura, 5){NL}(Other name, 10){NL}",
				Run(Program.Aggregate4));
		}

		[Fact]
		public void AggregateBuildsSumMinMaxAndAverage()
		{
			Assert.Equal($"The sum value is 45{NL}", Run(Program.Sum_Aggregate));
			Assert.Equal($"The min value is 0{NL}", Run(Program.Min_Aggregate));
			Assert.Equal($"The max value is 9{NL}", Run(Program.Max_Aggregate));
			Assert.Equal($"The average value is 4.5{NL}", Run(Program.Average_Aggregate));
		}
	}
}
