using Xunit;

namespace ElteTec.Tests
	{
	public class DateConverterTests
		{
		private DateConverter DCE = new DateConverter();

		private void AssertDate(int day, int month, int year, PCDate PCD)
			{
			Assert.Equal(new[] { day, month, year }, new[] { PCD.iDay, PCD.iMonth, PCD.iYear });
			}

		[Fact]
		public void ConvertsBothWays()
			{
			AssertDate(21, 3, 2011, DCE.FShamsiToMiladi(1, 1, 1390));
			AssertDate(1, 1, 1390, DCE.FMiladiToShamsi(21, 3, 2011));
			AssertDate(14, 12, 2026, DCE.FShamsiToMiladi(23, 9, 1405));
			AssertDate(23, 9, 1405, DCE.FMiladiToShamsi(14, 12, 2026));
			}

		/// <summary>
		/// Each row is one date in both calendars, converted each way: 29 February 2000 (2000 is
		/// leap), 1 March 1900 (1900 is not), 1 January (before Farvardin 1), the last day of a
		/// 31-day and of a 30-day month, and Esfand 30 after a leap Gregorian year.
		/// </summary>
		[Theory]
		[InlineData(29, 2, 2000, 10, 12, 1378)]
		[InlineData(1, 3, 1900, 10, 12, 1278)]
		[InlineData(1, 1, 2011, 11, 10, 1389)]
		[InlineData(22, 9, 2011, 31, 6, 1390)]
		[InlineData(22, 10, 2011, 30, 7, 1390)]
		[InlineData(20, 3, 2021, 30, 12, 1399)]
		public void ConvertsAcrossLeapYearsAndMonthEnds(int miDay, int miMonth, int miYear, int shDay, int shMonth, int shYear)
			{
			AssertDate(shDay, shMonth, shYear, DCE.FMiladiToShamsi(miDay, miMonth, miYear));
			AssertDate(miDay, miMonth, miYear, DCE.FShamsiToMiladi(shDay, shMonth, shYear));
			}
		}
	}
