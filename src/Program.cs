/*
 * Demonstrates the LINQ aggregate operators Count, LongCount, Sum, Min, Max, Average and Aggregate
 * on small fixed lists of Element objects and on int or string arrays, printing each result to the
 * console. Each demo method builds its own data, so they share no state and can run in any order.
 * Every demo ends with Console.Read, which blocks until input arrives. Main calls only
 * Average_Aggregate, so the other demos run only when they are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AggregateLinQOperators.ConsoleTests
{
	/// <summary>
	/// Operadores de agregado de LinQ.
	/// </summary>
	class Program
	{
		static void Main(string[] args)
		{
			// The other demo methods are not called from here; replacing this call picks which one
			// runs.
			Average_Aggregate();
		}

		/// <summary>
		/// Count tests.
		/// </summary>
		public static void CountAndLongCountTests()
		{
			List<Element> elements = new List<Element>
			{
				new Element { ID = 0, Amount = 10000 },
				new Element { ID = 1, Amount = 1000 },
				new Element { ID = 2, Amount = 2000 },
				new Element { ID = 3, Amount = 3000 }
			};

			// Both calls give 4; LongCount returns a long for sequences whose count might exceed
			// int.MaxValue.
			int numSmall = elements.Count();
			long numBig = elements.LongCount();

			// Amount is int?, and a null Amount compares as false, so it is not counted; here
			// 10000, 2000 and 3000 match, giving 3.
			int numSmallFiltered = elements.Count(e => e.Amount >= 2000);
			long numBigFiltered = elements.LongCount(e => e.Amount >= 2000);

			// Prints Int32 here and Int64 for the long result on the next line; the extra spaces
			// in the format strings line up the two outputs.
			Console.WriteLine(String.Format("{0} type: {1}", "numSmallFiltered", numSmallFiltered.GetType().Name));
			Console.WriteLine(String.Format("{0}   type: {1}", "numBigFiltered", numBigFiltered.GetType().Name));
			Console.Read();
		}

		/// <summary>
		/// Sum test #1, null values are not used.
		/// </summary>
		public static void SumTests1()
		{
			List<Element> elements = new List<Element>
			{
				new Element { ID = 0, Amount = 10000 },
				new Element { ID = 1, Amount = 1000 },
				new Element { ID = 2, Amount = 2000 },
				new Element { ID = 3, Amount = 3000 }
			};
			int[] numbers = { 1000, 2000, 3000 };

			// 1000 + 2000 + 3000 = 6000.
			int resultNumbers = numbers.Sum();
			// Selecting Amount gives an IEnumerable<int?>, whose Sum skips nulls; 10000 + 1000 +
			// 2000 + 3000 = 16000.
			int? sumAmount = elements.Select(a => a.Amount).Sum();

			Console.WriteLine(String.Format("{0} = {1}", "resultNumbers", resultNumbers));
			Console.WriteLine(String.Format("{0}     = {1}", "sumAmount", sumAmount));
			Console.Read();
		}

		/// <summary>
		/// Sum test #2, if projection (field, param in selection) has null values, but not all, sum the values not null.
		/// </summary>
		public static void SumTests2()
		{
			List<Element> elements = new List<Element>
			{
				new Element { ID = 0, Amount = 10000 },
				new Element { ID = 1, Amount = 1000 },
				new Element { ID = 2, Amount = 2000 },
				new Element { ID = 3, Amount = 3000 }
			};

			// The selector overload gives the same 16000; every Amount is set here, and a null one
			// would be skipped.
			int? sumAmount = elements.Sum(a => a.Amount);

			Console.WriteLine(String.Format("{0} = {1}", "sumAmount", sumAmount));
			Console.Read();
		}

		/// <summary>
		/// Method #3, if projection (field, param in selection) is null in all elements, Sum returns 0.
		/// </summary>
		public static void SumTestsNull()
		{
			List<Element> elements = new List<Element>
			{
				new Element { ID = 0, Amount = null },
				new Element { ID = 1, Amount = null },
				new Element { ID = 2, Amount = null },
				new Element { ID = 3, Amount = null }
			};

			// With every Amount null, the nullable Sum returns 0 rather than null, so "0" is
			// printed.
			int? sumAmount = elements.Sum(a => a.Amount);

			Console.WriteLine(String.Format("{0} = {1}", "sumAmount", sumAmount));
			Console.Read();
		}

		/// <summary>
		/// Max, min test #1.
		/// </summary>
		public static void MinMaxTests1()
		{
			int[] numbers = { 1000, 2000, 3000 };

			// Gives 3000, and Min on the next line gives 1000.
			int maxNumbers = numbers.Max();
			int minNumbers = numbers.Min();

			Console.WriteLine(String.Format("{0} = {1}", "maxNumbers", maxNumbers));
			Console.WriteLine(String.Format("{0} = {1}", "minNumbers", minNumbers));
			Console.Read();
		}

		/// <summary>
		/// Test with selector function.
		/// </summary>
		public static void MinMaxTests2()
		{
			List<Element> elements = new List<Element>
			{
				new Element { ID = 0, Amount = 10000 },
				new Element { ID = 1, Amount = 1000 },
				new Element { ID = 2, Amount = 2000 },
				new Element { ID = 3, Amount = 3000 }
			};

			// Nullable Max and Min ignore null values and return null only when no value is
			// present; here they give 10000 and 1000.
			int? maxAmountForSelect = elements.Max(a => a.Amount);
			int? minAmountForSelect = elements.Min(a => a.Amount);

			// Uses the same selector as above, so these two values always match the first pair.
			int? maxAmountForField = elements.Max(a => a.Amount);
			int? minAmountForField = elements.Min(a => a.Amount);

			Console.WriteLine(String.Format("{0} = {1}", "maxAmountForSelect", maxAmountForSelect));
			Console.WriteLine(String.Format("{0} = {1}", "minAmountForSelect", minAmountForSelect));
			Console.WriteLine(String.Format("{0} = {1}", "maxAmountForField", maxAmountForField));
			Console.WriteLine(String.Format("{0} = {1}", "minAmountForField", minAmountForField));
			Console.Read();
		}

		/// <summary>
		/// Average method.
		/// </summary>
		public static void Average1()
		{
			int[] numbers = { 1000, 2000, 3000 };

			// Average of ints returns a double: 6000 / 3 = 2000. An empty array would throw
			// InvalidOperationException.
			double mediaNumbers = numbers.Average();

			Console.WriteLine(String.Format("{0} = {1}", "mediaNumbers", mediaNumbers));
			Console.Read();
		}

		/// <summary>
		/// Average with selector function:
		/// If only one value is defined, the other not, Average works with
		/// the valid value and returns its value.
		/// </summary>
		public static void Average2()
		{
			List<Element> elements = new List<Element>
			{
				new Element { ID = 0, Amount = 10000 },
				new Element { ID = 1, Amount = 1000 },
				new Element { ID = 2, Amount = 2000 },
				new Element { ID = 3, Amount = 3000 }
			};

			// Nulls are left out of both the total and the count; here 16000 / 4 = 4000.
			double? mediaForSelect = elements.Average(a => a.Amount);

			double? mediaForField = elements.Average(a => a.Amount);
			

			Console.WriteLine(String.Format("{0} = {1}", "mediaForSelect", mediaForSelect));
			Console.WriteLine(String.Format("{0} = {1}", "mediaForField", mediaForField));
			Console.Read();
		}

		/// <summary>
		/// Aggregate method.
		/// </summary>
		public static void Aggregate1()
		{
			string[] listName = { "Mike", "Julie", "John", "Laura", "Other name" };

			// Without a seed, "Mike" becomes the starting accumulator and the lambda runs for the
			// other four names, so each later name is placed after a CRLF. The += only changes the
			// lambda parameter; the value the lambda returns is what carries forward.
			string result = listName.Aggregate((resultAcum, next) =>
				resultAcum += String.Format("\r\n{0:-16}", next));

			Console.WriteLine(result);
			Console.Read();
		}
		
		/// <summary>
		/// Aggregate method with inital value for accumulator.
		/// </summary>
		public static void Aggregate2()
		{
			string[] listName = { "Mike", "Julie", "John", "Laura", "Other name" };

		   // The seed string becomes the first line, and the lambda runs for all five names.
		   string result = listName.Aggregate<string, string>("Inital Date",(resultAcum, next) =>
				resultAcum += String.Format("\r\n{0:-16}", next));

			Console.WriteLine(result);
			Console.Read();
		}
		
		/// <summary>
		/// Aggregate method with result transformation.
		/// </summary>
		public static void Aggregate3()
		{
			string[] listName = { "Mike", "Julie", "John", "Laura", "Other name" };

			string result = listName.Aggregate<string, string>("Inital Date", (resultAcum, next) =>
				resultAcum += String.Format("\r\n{0:-16}", next));

			// The third lambda runs once on the final string. Length counts the CR and LF
			// characters as well: 11 + (2+4) + (2+5) + (2+4) + (2+5) + (2+10) = 49.
			string resultWithTransf = listName.Aggregate<string, string, string>("Inital Date", (resultAcum, next) =>
				resultAcum += String.Format("\r\n{0:-16}", next),
				 res => String.Format("{0} \r\n --> Total characters:  {1} ",res, res.Length));

			Console.WriteLine(resultWithTransf);
			Console.Read();
		}

		/// <summary>
		/// Aggregate method with result transformation.
		/// </summary>
		public static void Aggregate4()
		{
			string[] listName = { "Mike", "Julie", "John", "Laura", "Other name" };

			// The Split(string[], StringSplitOptions) overload needs the separator as an array.
			string[] separador = { "\r\n" };
			// The result selector splits the joined string back into lines and pairs each line
			// with its length, giving ("Inital Date", 11), ("Mike", 4) and so on. The Select is
			// deferred until ToList runs.
			var resultWithTransfArray = listName.Aggregate<string, string, IEnumerable<Tuple<string, int>>>("Inital Date",
				(resultAcum, next) => resultAcum += String.Format("\r\n{0:-16}", next),
				 a => a.Split(separador, StringSplitOptions.None).Select(b => new Tuple<string, int>(b, b.Length)));


			// Each Tuple prints in the form "(Mike, 4)".
			resultWithTransfArray.ToList().ForEach(r => Console.WriteLine(r));

			Console.Read();
		}

		/// <summary>
		/// Sum through Aggregate method.
		/// </summary>
		public static void Sum_Aggregate()
		{
			int[] numbers = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };

			// 0 is the first element, so the fold adds 1 through 9 to it: 45.
			var sum = numbers.Aggregate((total, next) => total = total + next);

			Console.WriteLine(String.Format("The {0} value is {1}", "sum", sum));
			Console.Read();
		}

		/// <summary>
		/// Min through Aggregate method.
		/// </summary>
		public static void Min_Aggregate()
		{
			int[] numbers = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };

			// The accumulator is replaced only when next is smaller, which gives 0. A seedless
			// Aggregate on an empty array throws InvalidOperationException.
			var min = numbers.Aggregate((total, next) => next < total ? next : total);

			Console.WriteLine(String.Format("The {0} value is {1}", "min", min));
			Console.Read();
		}

		/// <summary>
		/// Max through Aggregate method.
		/// </summary>
		public static void Max_Aggregate()
		{
			int[] numbers = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };

			// Keeps the larger value at each step, which gives 9.
			var max = numbers.Aggregate((total, next) => next > total ? next : total);

			Console.WriteLine(String.Format("The {0} value is {1}", "max", max));
			Console.Read();
		}

		/// <summary>
		/// Average through Aggregate method.
		/// </summary>
		public static void Average_Aggregate()
		{
			int[] numbers = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };

			// The int seed 0 accumulates to 45. The result selector then turns both the total and
			// the count into decimals by round-tripping them through strings, and divides: 45 / 10
			// = 4.5.
			decimal average = numbers.Aggregate(0, (total, next) => total = total + next,
				 a => decimal.Parse(a.ToString()) / decimal.Parse(numbers.Count().ToString()));

			// The decimal separator in the printed 4.5 follows the current culture.
			Console.WriteLine(String.Format("The {0} value is {1}", "average", average));
			Console.Read();
		}
	}
}
