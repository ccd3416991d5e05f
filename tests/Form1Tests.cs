/*
 * Drives the real Form1 through reflection. The constructor shows a new form and waits out its
 * one-shot timer. Get and Call reach private fields and handlers, and Drag, Tap, TapCell,
 * TapMonthButton and TapConverter turn a target into a mouse-down and mouse-up at pixel points.
 * Expected dates come from DateConverter and DateTime, and are checked against the form's date
 * fields and the lblEvents text. Tests run one at a time because each one sets the process-wide
 * current directory and pumps messages with Application.DoEvents.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElteTec.Tests
	{
	/// <summary>
	/// Each test starts the real Form1 from the folder that holds "Program files", shows it and
	/// lets its first timer tick draw today's month. The handlers are then called as the form's
	/// events call them.
	/// </summary>
	public class Form1Tests : IDisposable
		{
		/// <summary>
		/// xUnit builds a new class instance for each test, so every test gets its own form, and
		/// Dispose frees it.
		/// </summary>
		private Form1 form;

		public Form1Tests()
			{
			// This is set before Form1 is built, so relative paths the form opens resolve against
			// the test output folder.
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
			form = new Form1();
			// A child control's Visible reads true only while its form is shown, so the page
			// checks depend on this.
			form.Show();
			WaitForTick();
			}

		/// <summary>
		/// timer1 is in no container, so the form does not stop it: a re-armed tick would draw on
		/// the disposed form.
		/// </summary>
		public void Dispose()
			{
			Get<Timer>("timer1").Dispose();
			form.Dispose();
			}

		/// <summary>
		/// Runs the message loop until the one-shot timer has ticked and disabled itself.
		/// </summary>
		private void WaitForTick()
			{
			// The loop runs at most 300 rounds of 10 ms, about three seconds; if timer1 stays on,
			// the loop just ends and the test goes on.
			for(int n = 0; n < 300 && Get<Timer>("timer1").Enabled; n++)
				{
				// DoEvents dispatches the pending timer message, so the tick handler runs on this
				// thread.
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
				}
			}

		private T Get<T>(string name)
			{
			// A PCDate field comes back as the form's own object, so tests see later changes and
			// can set iYear in place.
			return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			}

		private object Call(string name, params object[] args)
			{
			// Handlers get a null sender, and the result comes back boxed.
			return typeof(Form1).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
			}

		/// <summary>
		/// Presses at x1 and lets go at x2, at the height y.
		/// </summary>
		private void Drag(string box, int x1, int x2, int y = 10)
			{
			// Both events go to the same box: the distance from x1 to x2 decides between a tap and
			// a page drag.
			Call(box + "_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, x1, y, 0));
			Call(box + "_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, x2, y, 0));
			}

		private void Tap(string box, int x, int y)
			{
			// With no movement FDragDetection gives 0, since a move must reach 100 px, so the
			// press counts as a tap at (x, y).
			Drag(box, x, x, y);
			}

		/// <summary>
		/// Taps grid cell 1..42: weeks run from the right, weekdays from the top.
		/// </summary>
		private void TapCell(int cell)
			{
			// Cells are 59 px wide, with column 5 - (cell-1)/7 and row (cell-1)%7, and are tapped
			// at the centre. Cell 1 gives (339, 234); cell 9 is column 4, row 1, which gives (280,
			// 293).
			Tap("pictureBox1", 15 + (5 - (cell - 1) / 7) * 59 + 29, 205 + (cell - 1) % 7 * 59 + 29);
			}

		private void TapMonthButton(int times, int x)
			{
			// At y 160, x 300 steps forward a month and x 60 steps back, held within 1..12, so 12
			// taps at 60 reach month 1 from any month.
			for(int n = 0; n < times; n++)
				Tap("pictureBox1", x, 160);
			}

		private void TapConverter(int button, int times)
			{
			// Buttons run down columns of four: button b sits at xs[(b-1)/4], ys[(b-1)%4], so
			// button 6 is at (240, 120).
			int[] xs = { 100, 240, 370 };
			int[] ys = { 50, 120, 560, 630 };
			for(int n = 0; n < times; n++)
				Tap("pictureBox2", xs[(button - 1) / 4], ys[(button - 1) % 4]);
			}

		/// <summary>
		/// Gregorian date of day 1 of the browsed month.
		/// </summary>
		private DateTime FirstDay()
			{
			PCDate current = Get<PCDate>("currentDate");
			PCDate first = new DateConverter().FShamsiToMiladi(1, current.iMonth, current.iYear);
			return new DateTime(first.iYear, first.iMonth, first.iDay);
			}

		/// <summary>
		/// The cell of day 1: Saturday is 1 and Friday is 7.
		/// </summary>
		private int FirstCell()
			{
			// DayOfWeek counts Sunday as 0. Saturday (6) gives 7%7+1 = 1, Sunday gives 2, and
			// Friday (5) gives 7.
			return ((int)FirstDay().DayOfWeek + 1) % 7 + 1;
			}

		private static string GregorianText(DateTime DT)
			{
			return "(" + DT.Day + "/" + DT.Month + "/" + DT.Year + ")\n";
			}

		private string Events()
			{
			return Get<Label>("lblEvents").Text;
			}

		[Fact]
		public void StartShowsTodaysGregorianDate()
			{
			Assert.False(Get<Timer>("timer1").Enabled);
			Assert.Equal(GregorianText(DateTime.Today), Events());
			Assert.Equal(Get<int>("todayDay"), Get<int>("selectedDay"));
			}

		[Fact]
		public void EventsGiveTheGregorianDateDescriptionAndHoliday()
			{
			// FEvents also sets holidayFlag: 1 after a holiday and 0 after the working day below.
			Assert.Equal("(21/3/2011)\nآغاز نوروز", form.FEvents(new PCDate { iDay = 1, iMonth = 1, iYear = 1390 }));
			Assert.Equal(1, Get<int>("holidayFlag"));
			Assert.Equal("(9/4/2011)\nولادت حضرت زينب سلام الله عليها و روز پرستار-روز ملي فناوري هسته اي", form.FEvents(new PCDate { iDay = 20, iMonth = 1, iYear = 1390 }));
			Assert.Equal(0, Get<int>("holidayFlag"));
			// A day with no entry yields only the Gregorian line.
			Assert.Equal("(20/3/2012)\n", form.FEvents(new PCDate { iDay = 1, iMonth = 1, iYear = 1391 }));
			}

		[Fact]
		public void TapOnADayShowsItsDateAndCellsBeforeDayOneAreIgnored()
			{
			// With day 1 in cell 1 no cell lies before it, so the test moves a month, going back
			// from month 12. No month length of 29 to 31 is a multiple of 7, so the new month's
			// day 1 is not in cell 1.
			if(FirstCell() == 1)
				TapMonthButton(1, Get<PCDate>("currentDate").iMonth == 12 ? 60 : 300);
			int first = FirstCell();
			DateTime day1 = FirstDay();

			TapCell(first + 9);
			Assert.Equal(10, Get<int>("selectedDay"));
			Assert.Equal(GregorianText(day1.AddDays(9)), Events());

			// A cell before day 1 must leave selectedDay and the text unchanged.
			TapCell(first - 1);
			Assert.Equal(10, Get<int>("selectedDay"));
			Assert.Equal(GregorianText(day1.AddDays(9)), Events());
			}

		[Theory]
		[InlineData(1, 31)]
		[InlineData(7, 30)]
		[InlineData(12, 29)]
		public void GridTapsStopAtTheMonthLength(int month, int length)
			{
			// 1404 is a common year, so month 12 has 29 days.
			Get<PCDate>("currentDate").iYear = 1404;
			// Twelve back taps reach month 1, and month-1 forward taps then land on the month
			// wanted.
			TapMonthButton(12, 60);
			TapMonthButton(month - 1, 300);
			int first = FirstCell();
			DateTime day1 = FirstDay();

			// One cell past the last day changes nothing. first + 31 is at most 38, so the cell
			// stays inside the grid.
			TapCell(first + length - 1);
			Assert.Equal(length, Get<int>("selectedDay"));
			TapCell(first + length);
			Assert.Equal(length, Get<int>("selectedDay"));
			Assert.Equal(GregorianText(day1.AddDays(length - 1)), Events());
			}

		[Fact]
		public void MonthButtonsStepStopAtTheYearEndsAndTodayReturns()
			{
			int month = Get<int>("todayMonth");
			TapMonthButton(1, 300);
			Assert.Equal(Math.Min(month + 1, 12), Get<PCDate>("currentDate").iMonth);
			TapMonthButton(12, 60);
			Assert.Equal(1, Get<PCDate>("currentDate").iMonth);
			TapMonthButton(12, 300);
			Assert.Equal(12, Get<PCDate>("currentDate").iMonth);

			// The tap at (200, 100) returns to today's month. WaitForTick lets any tick that the
			// tap arms run, and it returns at once if timer1 is off.
			Tap("pictureBox1", 200, 100);
			WaitForTick();
			Assert.Equal(month, Get<PCDate>("currentDate").iMonth);
			Assert.Equal(GregorianText(DateTime.Today), Events());
			}

		[Fact]
		public void DragsChangePageAndActivationShowsPageOne()
			{
			// Leftward 120 px drags go from page 1 to 2, to 3 and back to 1, and a rightward drag
			// goes from 1 to 3. The 50 px move leaves page 3 in place.
			Drag("pictureBox1", 300, 180);
			Assert.True(Get<PictureBox>("pictureBox2").Visible);
			Assert.False(Get<PictureBox>("pictureBox1").Visible);
			Drag("pictureBox2", 300, 180);
			Assert.True(Get<PictureBox>("pictureBox3").Visible);
			Drag("pictureBox3", 300, 180);
			Assert.True(Get<PictureBox>("pictureBox1").Visible);
			Drag("pictureBox1", 180, 300);
			Assert.True(Get<PictureBox>("pictureBox3").Visible);
			Drag("pictureBox3", 300, 250);
			Assert.Equal(3, Get<int>("currentPageNo"));

			Call("Form1_Activated", null, EventArgs.Empty);
			Assert.True(Get<PictureBox>("pictureBox1").Visible);
			Assert.True(Get<Label>("lblEvents").Visible);
			Assert.False(Get<PictureBox>("pictureBox3").Visible);
			}

		[Fact]
		public void ConverterButtonsChangeYearMonthAndDay()
			{
			// These are the form's own objects, so they reflect each later tap.
			PCDate sh = Get<PCDate>("sh2miDate");
			PCDate mi = Get<PCDate>("mi2shDate");
			int year = sh.iYear, miYear = mi.iYear;

			// Button 1 adds 10 and button 2 adds 1 to both years, and buttons 3 and 4 together
			// take 11 away.
			TapConverter(1, 1);
			TapConverter(2, 1);
			Assert.Equal(new[] { year + 11, miYear + 11 }, new[] { sh.iYear, mi.iYear });
			TapConverter(3, 1);
			TapConverter(4, 1);
			Assert.Equal(new[] { year, miYear }, new[] { sh.iYear, mi.iYear });

			// Buttons 5 and 8 move the month by 3, and 6 and 7 by 1, within 1..12: 1+3+1 = 5, then
			// 5+9 = 14 is held at 12, then 12-3-1 = 8.
			TapConverter(8, 4);
			Assert.Equal(new[] { 1, 1 }, new[] { sh.iMonth, mi.iMonth });
			TapConverter(5, 1);
			TapConverter(6, 1);
			Assert.Equal(new[] { 5, 5 }, new[] { sh.iMonth, mi.iMonth });
			TapConverter(5, 3);
			Assert.Equal(new[] { 12, 12 }, new[] { sh.iMonth, mi.iMonth });
			TapConverter(8, 1);
			TapConverter(7, 1);
			Assert.Equal(new[] { 8, 8 }, new[] { sh.iMonth, mi.iMonth });

			// Buttons 9 and 12 move the day by 10, and 10 and 11 by 1, within 1..31: 1+10+1 = 12,
			// then 12+20 = 32 is held at 31, then 31-10-1 = 20.
			TapConverter(12, 3);
			Assert.Equal(new[] { 1, 1 }, new[] { sh.iDay, mi.iDay });
			TapConverter(9, 1);
			TapConverter(10, 1);
			Assert.Equal(new[] { 12, 12 }, new[] { sh.iDay, mi.iDay });
			TapConverter(9, 2);
			Assert.Equal(new[] { 31, 31 }, new[] { sh.iDay, mi.iDay });
			TapConverter(12, 1);
			TapConverter(11, 1);
			Assert.Equal(new[] { 20, 20 }, new[] { sh.iDay, mi.iDay });
			}

		[Fact]
		public void ConverterYearsStopOrWrapAtTheirBounds()
			{
			PCDate sh = Get<PCDate>("sh2miDate");
			PCDate mi = Get<PCDate>("mi2shDate");

			// Twenty taps put both years at 1300 and 1900, and one more tap leaves them there.
			TapConverter(4, 20);
			TapConverter(3, 1);
			Assert.Equal(new[] { 1300, 1900 }, new[] { sh.iYear, mi.iYear });
			TapConverter(2, 149);
			Assert.Equal(new[] { 1449, 2049 }, new[] { sh.iYear, mi.iYear });
			// At the top the Shamsi year stops at 1450 while the Gregorian year wraps from 2049 to
			// 1900. Button 1 then adds 10 only to the Gregorian year.
			TapConverter(2, 1);
			Assert.Equal(new[] { 1450, 1900 }, new[] { sh.iYear, mi.iYear });
			TapConverter(1, 1);
			Assert.Equal(new[] { 1450, 1910 }, new[] { sh.iYear, mi.iYear });
			}

		[Fact]
		public void TapOnTheAboutPictureHidesIt()
			{
			Assert.True(Get<PictureBox>("picAbout").Visible);
			Call("picAbout_Click", null, EventArgs.Empty);
			Assert.False(Get<PictureBox>("picAbout").Visible);
			}

		[Theory]
		[InlineData(330, 205, 1)]
		[InlineData(15, 135, 101)]
		[InlineData(370, 190, 102)]
		[InlineData(133, 72, 103)]
		[InlineData(480, 0, 110)]
		[InlineData(131, 160, 0)]
		public void TouchDetectionMapsPage1Bands(int x, int y, int key)
			{
			// Outside every band, as at (131, 160), the key is 0.
			Assert.Equal(key, Call("TouchDetection", x, y));
			}

		[Theory]
		[InlineData(52, 30, 1)]
		[InlineData(300, 152, 6)]
		[InlineData(312, 534, 11)]
		[InlineData(429, 657, 12)]
		[InlineData(171, 50, 0)]
		[InlineData(100, 90, 0)]
		public void FPositionClickedMapsConverterButtons(int x, int y, int button)
			{
			// In the gaps between columns or rows the result is 0.
			Assert.Equal(button, Call("FPositionClicked", x, y));
			}

		[Theory]
		[InlineData(300, 200, 1)]
		[InlineData(200, 300, 2)]
		[InlineData(300, 201, 0)]
		public void FDragDetectionNeedsAHundredPixels(int x1, int x2, int move)
			{
			// A move must reach 100 px: 1 means leftward, 2 means rightward, and 99 px gives 0.
			Assert.Equal(move, Call("FDragDetection", x1, x2));
			}
		}
	}
