/*
 * Shows a Shamsi month calendar with Gregorian captions, a two-way date conversion page and a
 * third page, and moves between them by horizontal swipes. Form1_Load works out today through
 * DateConverter and fills the event table. Activated then opens page 1, whose one-shot timer draws
 * today's month. Taps on page 1 are mapped to grid cells or buttons, which update currentDate, the
 * event label and the drawing. All drawing goes straight onto the picture boxes with
 * CreateGraphics, so each redraw first repaints the box from its background image. The handlers
 * share the date fields, selectedDay and holidayFlag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;
using System.Globalization;

namespace ElteTec
	{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
		{
		private System.Windows.Forms.MainMenu mainMenu1;

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblEvents;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.PictureBox picAbout;
		/// <summary>
		/// Shared counters: FSortMonthView uses i as the grid cell and j as the day number, and
		/// FEvents uses k for its scan, so the FEvents call inside the month loop does not disturb
		/// i or j.
		/// </summary>
		private int i, j, k;
		/// <summary>
		/// Holds the last result of FDayOfWeekInNumberMod, 1 for Saturday through 7 for Friday.
		/// </summary>
		private int dayOfWeekNumber;
		/// <summary>
		/// Last code returned by TouchDetection: 1..42 for a grid cell, 101, 102, 103 or 110 for a
		/// button region, and 0 for anything else.
		/// </summary>
		private int keyPressed;
		/// <summary>
		/// Day number that FSortMonthView draws in orange in whatever month it shows; 0 matches no
		/// day, because days start at 1.
		/// </summary>
		private int selectedDay = 0;
		/// <summary>
		/// Today as a Shamsi date, split into parts. It is set in Form1_Load and again by the 103
		/// button, and used to pick the day drawn in the outlined today style.
		/// </summary>
		private int todayDay;
		private int todayMonth;
		private int todayYear;
		
		/// <summary>
		/// Converts in both directions; each result is a PCDate read through iDay, iMonth and
		/// iYear.
		/// </summary>
		private DateConverter DCE = new DateConverter();
		/// <summary>
		/// Scratch date used by the timer tick and the page 1 MouseDown handler when they prepare a
		/// month for drawing.
		/// </summary>
		private PCDate pcDateTemp = new PCDate();

		/// <summary>
		/// Parallel event table indexed 1..104; index 0 is never filled. LoadEvents fills 1..25
		/// with holidays, 26..29, 30..51 and 52..104 with other events. Unfilled slots keep day 0,
		/// which never matches a real day.
		/// </summary>
		private bool[] holyDay = new bool[105];
		private int[] eDay = new int[105];
		private int[] eMonth = new int[105];
		private int[] eYear = new int[105];
		private string[] eventDescription = new string[105];
		/// <summary>
		/// Persian weekday name picked from shownDayOfWeek; it keeps its previous text when
		/// shownDayOfWeek is outside 1..7.
		/// </summary>
		private string dayToUse;
		/// <summary>
		/// Weekday (1 = Saturday) of the Gregorian date on page 2. It is left unchanged when that
		/// date cannot be built.
		/// </summary>
		private int shownDayOfWeek;
		/// <summary>
		/// Side output of FEvents: 1 when the day it looked up is a holiday entry, otherwise 0.
		/// </summary>
		private int holidayFlag = 0;

		private System.Windows.Forms.PictureBox pictureBox2;

		private System.Windows.Forms.PictureBox pictureBox3;

		private Font fnt1 = new Font("2  Mitra_4 (MRT)", 10, FontStyle.Bold);
		private Font fnt2 = new Font("2  Mitra_4 (MRT)", 9);
		/// <summary>
		/// Normal day numbers in the month grid.
		/// </summary>
		private Font fntToday = new Font("2  Mitra_4 (MRT)", 11);
		/// <summary>
		/// Selected day number, drawn larger in orange.
		/// </summary>
		private Font fntTodayT = new Font("2  Mitra_4 (MRT)", 13);
		/// <summary>
		/// Month names and the Shamsi date lines on the conversion page.
		/// </summary>
		private Font fntMonth = new Font("2  Mitra_4 (MRT)", 11);
		/// <summary>
		/// Today's day number, drawn with a light gray outline.
		/// </summary>
		private Font fntTodayNow = new Font("2  Mitra_4 (MRT)", 15, FontStyle.Bold);
		/// <summary>
		/// Gregorian values on the conversion page.
		/// </summary>
		private Font fntEng = new Font("tahoma", 10, FontStyle.Bold);
		/// <summary>
		/// Small Gregorian caption under each day cell.
		/// </summary>
		private Font fntEng2 = new Font("tahoma", 5);

		private System.Windows.Forms.Label[] lblMV = new System.Windows.Forms.Label[43];

		/// <summary>
		/// Shamsi date edited on page 2. Form1_Load starts it at today.
		/// </summary>
		private PCDate sh2miDate = new PCDate();
		/// <summary>
		/// Gregorian date edited on page 2. It starts at today's Gregorian date, and the page 2
		/// buttons step its year separately from sh2miDate but copy month and day from it.
		/// </summary>
		private PCDate mi2shDate = new PCDate();
		/// <summary>
		/// Month browsed on page 1; its iDay is the day whose events lblEvents shows.
		/// </summary>
		private PCDate currentDate = new PCDate();
		/// <summary>
		/// X position at MouseDown and at MouseUp on any of the three pages; FDragDetection
		/// compares them to detect a swipe.
		/// </summary>
		private int pageDragDetectionX1 = 0;
		private int pageDragDetectionX2 = 0;
		/// <summary>
		/// Visible page, 1..3. Form1_Activated briefly sets it to 0 so that a forward move lands on
		/// 1.
		/// </summary>
		private int currentPageNo = 1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds default constructor
		/// </summary>
		public Form1()
			{
			// Required for Windows Form Designer support
			InitializeComponent();			
			}
		
		/// <summary>
		/// pageMovement is the FDragDetection code: 1 moves to the next page, 2 to the previous one,
		/// and 0 leaves the page as it is. Pages run 1..3 and wrap at both ends, so 3 goes forward
		/// to 1 and 1 goes back to 3.
		/// </summary>
		private void FShowCurrentPage(int pageMovement)
			{
			if(pageMovement == 1)
				{
				currentPageNo++;
				if(currentPageNo>3) currentPageNo = 1;
				}
			else if(pageMovement == 2)
				{
				currentPageNo--;
				if(currentPageNo<1) currentPageNo = 3;
				}

			// A tap without a swipe returns 0 here, so the current page is left untouched and not
			// repainted.
			if(pageMovement != 0)
				{
				// Every page element is hidden first so that only the chosen page shows; lblEvents
				// belongs to page 1.
				pictureBox1.Visible = false;
				pictureBox2.Visible = false;
				pictureBox3.Visible = false;
				lblEvents.Visible = false;
				switch(currentPageNo)
					{
					case 1:
						// show as is
						// bg1 is the pic
						pictureBox1.Visible = true;
						lblEvents.Visible = true;
						// Re-enabling the timer makes its next tick redraw today's month, so
						// coming back to page 1 always shows today.
						timer1.Enabled = true;
						break;
					case 2:
						// convert some selected date
						// bg2 is the pic
						pictureBox2.Visible = true;
						// Page 2 is redrawn from the kept sh2miDate and mi2shDate, so the last
						// values entered come back.
						FShowConvertedDateSh2Mi(sh2miDate,mi2shDate);
						break;
					case 3:
						// other stuff
						pictureBox3.Visible = true;
						break;
					}
				}
			}

		/// <summary>
		/// Returns 1 when the pointer moved left by at least 100 pixels, 2 when it moved right by
		/// at least 100, otherwise 0. Example: down at 300 and up at 150 gives 150, so 1 (next
		/// page); down at 100 and up at 250 gives -150, so 2; down at 200 and up at 260 gives -60,
		/// so 0.
		/// </summary>
		private int FDragDetection(int x1, int x2)
			{
			if((x1-x2)>=100) return 1;
			else if((x1-x2)<=-100) return 2;
			return 0;
			}

		/// <summary>
		/// Every entry is for year 1390 only, and FEvents needs an exact year match, so no other
		/// year shows events. The blocks fill slots 1..25, then 30..51, then 26..29, then 52..104.
		/// The last counter++ leaves 105, one past the end, and it is not used.
		/// </summary>
		private void LoadEvents()
			{
			eDay[1] = 1;
			eMonth[1] = 1;
			eYear[1] = 1390;
			eventDescription[1] = "آغاز نوروز";
			holyDay[1] = true;

			eDay[2] = 2;
			eMonth[2] = 1;
			eYear[2] = 1390;
			eventDescription[2] = "عید نوروز";
			holyDay[2] = true;

			eDay[3] = 3;
			eMonth[3] = 1;
			eYear[3] = 1390;
			eventDescription[3] = "عید نوروز";
			holyDay[3] = true;

			eDay[4] = 4;
			eMonth[4] = 1;
			eYear[4] = 1390;
			eventDescription[4] = "عید نوروز-ولادت حضرت امام حسن عسكري عليه السلام ";
			holyDay[4] = true;

			eDay[5] = 12;
			eMonth[5] = 1;
			eYear[5] = 1390;
			eventDescription[5] = "روز جمهوری اسلامی";
			holyDay[5] = true;

			eDay[6] = 17;
			eMonth[6] = 2;
			eYear[6] = 1390;
			eventDescription[6] = "شهادت حضرت فاطمه زهرا سلام الله عليها";
			holyDay[6] = true;

			eDay[7] = 14;
			eMonth[7] = 3;
			eYear[7] = 1390;
			eventDescription[7] = "ولادت حضرت امام محمد باقر عليه السلام-رحلت حضرت امام خمینی ره";
			holyDay[7] = true;

			eDay[8] = 15;
			eMonth[8] = 3;
			eYear[8] = 1390;
			eventDescription[8] = "قیام خونین 15 خرداد";
			holyDay[8] = true;

			eDay[9] = 26;
			eMonth[9] = 3;
			eYear[9] = 1390;
			eventDescription[9] = "ولادت حضرت علی ع و روز مرد";
			holyDay[9] = true;

			eDay[10] = 9;
			eMonth[10] = 4;
			eYear[10] = 1390;
			eventDescription[10] = "مبعث حضرت رسول اكرم صلي الله عليه و آله";
			holyDay[10] = true;

			eDay[11] = 26;
			eMonth[11] = 4;
			eYear[11] = 1390;
			eventDescription[11] = "ولادت حضرت قائم عجل الله تعالي فرجه";
			holyDay[11] = true;

			eDay[12] = 30;
			eMonth[12] = 5;
			eYear[12] = 1390;
			eventDescription[12] = "شهادت حضرت علی ع";
			holyDay[12] = true;

			eDay[13] = 9;
			eMonth[13] = 6;
			eYear[13] = 1390;
			eventDescription[13] = "عید سعید فطر";
			holyDay[13] = true;

			eDay[14] = 2;
			eMonth[14] = 7;
			eYear[14] = 1390;
			eventDescription[14] = "شهادت حضرت امام جعفر صادق عليه السلام";
			holyDay[14] = true;

			eDay[15] = 6;
			eMonth[15] = 8;
			eYear[15] = 1390;
			eventDescription[15] = "عید سعید قربان";
			holyDay[15] = true;

			eDay[16] = 24;
			eMonth[16] = 8;
			eYear[16] = 1390;
			eventDescription[16] = "عید سعید غدیر خم";
			holyDay[16] = true;

			eDay[17] = 14;
			eMonth[17] = 9;
			eYear[17] = 1390;
			eventDescription[17] = "تاسوعای حسینی";
			holyDay[17] = true;

			eDay[18] = 15;
			eMonth[18] = 9;
			eYear[18] = 1390;
			eventDescription[18] = "عاشورای حسینی";
			holyDay[18] = true;

			eDay[19] = 24;
			eMonth[19] = 10;
			eYear[19] = 1390;
			eventDescription[19] = "اربعین حسینی";
			holyDay[19] = true;

			eDay[20] = 2;
			eMonth[20] = 11;
			eYear[20] = 1390;
			eventDescription[20] = "رحلت حضرت رسول اكرم صلي الله عليه و آله-شهادت حضرت امام حسن مجتبي عليه السلام";
			holyDay[20] = true;

			eDay[21] = 4;
			eMonth[21] = 11;
			eYear[21] = 1390;
			eventDescription[21] = "شهادت حضرت امام رضا عليه السلام";
			holyDay[21] = true;

			eDay[22] = 22;
			eMonth[22] = 11;
			eYear[22] = 1390;
			eventDescription[22] = "پیروزی انقلاب اسلامی ایران-بادروز، جشن بادروزي";
			holyDay[22] = true;

			eDay[23] = 21;
			eMonth[23] = 10;
			eYear[23] = 1390;
			eventDescription[23] = "ميلاد حضرت رسول اكرم صلي الله عليه و آله-ميلاد حضرت امام جعفر صادق عليه السلام";
			holyDay[23] = true;

			eDay[24] = 29;
			eMonth[24] = 12;
			eYear[24] = 1390;
			eventDescription[24] = "روز ملی شدن صنعت نفت";
			holyDay[24] = true;

			eDay[25] = 13;
			eMonth[25] = 1;
			eYear[25] = 1390;
			eventDescription[25] = "روز طبیعت";
			holyDay[25] = true;

			// Non-holiday events start at slot 30; its 22 entries fill 30..51.
			int counter = 30;

			eDay[counter] = 20;
			eMonth[counter] = 1;
			eYear[counter] = 1390;
			eventDescription[counter] = "ولادت حضرت زينب سلام الله عليها و روز پرستار-روز ملي فناوري هسته اي";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 13;
			eMonth[counter] = 2;
			eYear[counter] = 1390;
			eventDescription[counter] = "شهادت استاد مرتضي مطهري-روز معلم";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 3;
			eMonth[counter] = 3;
			eYear[counter] = 1390;
			eventDescription[counter] = "ولادت حضرت فاطمه زهرا سلام الله عليها و روز زن-تولد حضرت امام خميني (ره) رهبر كبير انقلاب اسلامي";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 16;
			eMonth[counter] = 3;
			eYear[counter] = 1390;
			eventDescription[counter] = "شهادت حضرت امام علي النقي الهادي عليه السلام";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 23;
			eMonth[counter] = 3;
			eYear[counter] = 1390;
			eventDescription[counter] = "ولادت حضرت امام محمد تقي عليه السلام";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 28;
			eMonth[counter] = 3;
			eYear[counter] = 1390;
			eventDescription[counter] = "وفات حضرت زينب سلام الله عليها";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 7;
			eMonth[counter] = 4;
			eYear[counter] = 1390;
			eventDescription[counter] = "شهادت حضرت امام موسي كاظم عليه السلام";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 14;
			eMonth[counter] = 4;
			eYear[counter] = 1390;
			eventDescription[counter] = "ولادت حضرت امام حسين عليه السلام";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 15;
			eMonth[counter] = 4;
			eYear[counter] = 1390;
			eventDescription[counter] = "ولادت حضرت ابوالفضل العباس عليه السلام";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 16;
			eMonth[counter] = 4;
			eYear[counter] = 1390;
			eventDescription[counter] = "ولادت حضرت امام زين العابدين عليه السلام";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 24;
			eMonth[counter] = 5;
			eYear[counter] = 1390;
			eventDescription[counter] = "ولادت حضرت امام حسن مجتبي عليه السلام";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 28;
			eMonth[counter] = 5;
			eYear[counter] = 1390;
			eventDescription[counter] = "ضربت خوردن حضرت علي عليه السلام";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 17;
			eMonth[counter] = 7;
			eYear[counter] = 1390;
			eventDescription[counter] = "ولادت حضرت امام رضا عليه السلام";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 6;
			eMonth[counter] = 8;
			eYear[counter] = 1390;
			eventDescription[counter] = "شهادت امام محمد تقي عليه السلام";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 13;
			eMonth[counter] = 8;
			eYear[counter] = 1390;
			eventDescription[counter] = "شهادت حضرت امام محمد باقر عليه السلام";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 21;
			eMonth[counter] = 8;
			eYear[counter] = 1390;
			eventDescription[counter] = "ولادت حضرت امام علي النقي الهادي عليه السلام";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 17;
			eMonth[counter] = 9;
			eYear[counter] = 1390;
			eventDescription[counter] = "شهادت حضرت امام زين العابدين عليه السلام";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 11;
			eMonth[counter] = 10;
			eYear[counter] = 1390;
			eventDescription[counter] = "ولادت حضرت امام موسي كاظم عليه السلام";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 4;
			eMonth[counter] = 10;
			eYear[counter] = 1390;
			eventDescription[counter] = "ميلاد حضرت عيسي مسيح عليه السلام";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 12;
			eMonth[counter] = 11;
			eYear[counter] = 1390;
			eventDescription[counter] = "آغاز دهه مبارك فجر انقلاب اسلامي-شهادت حضرت امام حسن عسكري عليه السلام";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 13;
			eMonth[counter] = 11;
			eYear[counter] = 1390;
			eventDescription[counter] = "آغاز ولایت حضرت مهدی عليه السلام";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 11;
			eMonth[counter] = 12;
			eYear[counter] = 1390;
			eventDescription[counter] = "ولادت حضرت امام حسن عسکري عليه السلام";
			holyDay[counter] = false;
			counter++;

			// These four entries fill slots 26..29, between the holidays and the block above.
			counter = 26;

			eDay[counter] = 1;
			eMonth[counter] = 7;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن ميتراكانا/ سال نو هخامنشي";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 30;
			eMonth[counter] = 9;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن شب يلدا";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 4;
			eMonth[counter] = 11;
			eYear[counter] = 1390;
			eventDescription[counter] = "شهريور روز، آغاز پادشاهي كورش کبیر";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 23;
			eMonth[counter] = 12;
			eYear[counter] = 1390;
			eventDescription[counter] = "چارشنبه سوري، جشن شب چهارشنبه آخر سال";
			holyDay[counter] = false;
			counter++;

			// These 53 entries fill slots 52..104, the last index the arrays hold.
			counter = 52;

			eDay[counter] = 6;
			eMonth[counter] = 1;
			eYear[counter] = 1390;
			eventDescription[counter] = "روز اميد / روز شادباش نويسي / جشن نخستين شنبه سال";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 10;
			eMonth[counter] = 1;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن آبانگاه";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 17;
			eMonth[counter] = 1;
			eYear[counter] = 1390;
			eventDescription[counter] = "سروش روز، جشن سروشگان";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 19;
			eMonth[counter] = 1;
			eYear[counter] = 1390;
			eventDescription[counter] = "فروردين روز، جشن فروردينگان";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 2;
			eMonth[counter] = 2;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن گياه آوري";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 3;
			eMonth[counter] = 2;
			eYear[counter] = 1390;
			eventDescription[counter] = "ارديبهشت روز، جشن ارديبهشتگان";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 10;
			eMonth[counter] = 2;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن چهلم نوروز";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 15;
			eMonth[counter] = 2;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن ميانه بهار-روز پيام آوري زرتشت";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 1;
			eMonth[counter] = 3;
			eYear[counter] = 1390;
			eventDescription[counter] = "ارغاسوان، جشن گرما";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 6;
			eMonth[counter] = 3;
			eYear[counter] = 1390;
			eventDescription[counter] = "خردادروز، جشن خردادگان";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 1;
			eMonth[counter] = 4;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن آب پاشونك، جشن آغاز تابستان/ سال نو در گاهشماري گاهنباري";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 6;
			eMonth[counter] = 4;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن نيلوفر";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 13;
			eMonth[counter] = 4;
			eYear[counter] = 1390;
			eventDescription[counter] = "تيرروز، جشن تيرگان";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 15;
			eMonth[counter] = 4;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن خام خواري";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 7;
			eMonth[counter] = 5;
			eYear[counter] = 1390;
			eventDescription[counter] = "مردادروز، جشن مردادگان";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 10;
			eMonth[counter] = 5;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن چله تابستان";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 15;
			eMonth[counter] = 5;
			eYear[counter] = 1390;
			eventDescription[counter] = "گاهنبار ميديوشم، جشن ميانه تابستان";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 18;
			eMonth[counter] = 5;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن مي خواره";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 1;
			eMonth[counter] = 6;
			eYear[counter] = 1390;
			eventDescription[counter] = "فغديه، جشن خنكي هوا";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 3;
			eMonth[counter] = 6;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن كشمين";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 4;
			eMonth[counter] = 6;
			eYear[counter] = 1390;
			eventDescription[counter] = "شهريورروز، جشن شهريورگان / زادروز داراب (كورش )/ عروج ماني";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 8;
			eMonth[counter] = 6;
			eYear[counter] = 1390;
			eventDescription[counter] = "خزان جشن";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 15;
			eMonth[counter] = 6;
			eYear[counter] = 1390;
			eventDescription[counter] = "بازارجشن";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 31;
			eMonth[counter] = 6;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن پايان تابستان";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 8;
			eMonth[counter] = 7;
			eYear[counter] = 1390;
			eventDescription[counter] = "آيين قاليشويان اردهال، بازماندي از تيرگان";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 13;
			eMonth[counter] = 7;
			eYear[counter] = 1390;
			eventDescription[counter] = "تيرر وز، جشن تيرروزي";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 16;
			eMonth[counter] = 7;
			eYear[counter] = 1390;
			eventDescription[counter] = "مهرروز، جشن مهرگان";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 21;
			eMonth[counter] = 7;
			eYear[counter] = 1390;
			eventDescription[counter] = "رام روز، جشن رام روزي/ جشن پيروزي كاوه و فريدون";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 10;
			eMonth[counter] = 8;
			eYear[counter] = 1390;
			eventDescription[counter] = "آبان روز، جشن آبانگان";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 15;
			eMonth[counter] = 8;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن ميانه پاييز";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 1;
			eMonth[counter] = 9;
			eYear[counter] = 1390;
			eventDescription[counter] = "آذرجشن";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 9;
			eMonth[counter] = 9;
			eYear[counter] = 1390;
			eventDescription[counter] = "آذرروز، جشن آذرگان";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 1;
			eMonth[counter] = 10;
			eYear[counter] = 1390;
			eventDescription[counter] = "روز ميلاد خورشيد، جشن خرم روز/ نخستين جشن ديگان";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 5;
			eMonth[counter] = 10;
			eYear[counter] = 1390;
			eventDescription[counter] = "بازارجشن";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 8;
			eMonth[counter] = 10;
			eYear[counter] = 1390;
			eventDescription[counter] = "دي به آذرروز، دومين جشن ديگان";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 14;
			eMonth[counter] = 10;
			eYear[counter] = 1390;
			eventDescription[counter] = "سيرسور، جشن گياه خواري";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 15;
			eMonth[counter] = 10;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن پيكرتراشي-دي به مهرروز، سومين جشن ديگان";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 16;
			eMonth[counter] = 10;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن درامزينان، جشن درفش ها";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 23;
			eMonth[counter] = 10;
			eYear[counter] = 1390;
			eventDescription[counter] = "دي به دين روز، چهارمين جشن ديگان";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 1;
			eMonth[counter] = 11;
			eYear[counter] = 1390;
			eventDescription[counter] = "زادروز فردوسي";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 2;
			eMonth[counter] = 11;
			eYear[counter] = 1390;
			eventDescription[counter] = "بهمن روز، جشن بهمنگان";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 4;
			eMonth[counter] = 11;
			eYear[counter] = 1390;
			eventDescription[counter] = "شهريور روز، آغاز پادشاهي كورش";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 5;
			eMonth[counter] = 11;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن نوسره";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 10;
			eMonth[counter] = 11;
			eYear[counter] = 1390;
			eventDescription[counter] = "آبان روز، جشن سده، آتش افروزي بر با م ها/نمايش بازي همگاني";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 15;
			eMonth[counter] = 11;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن ميانه زمستان";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 1;
			eMonth[counter] = 12;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن اسفندي / جشن آبسالان، بهارجشن / نمايش بازي همگاني";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 5;
			eMonth[counter] = 12;
			eYear[counter] = 1390;
			eventDescription[counter] = "اسفندروز، جشن اسفندگان، گرامي داشت زمين و بانوان / جشن برزگران";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 10;
			eMonth[counter] = 12;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن وخشنكام";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 19;
			eMonth[counter] = 12;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن نوروز رودها";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 20;
			eMonth[counter] = 12;
			eYear[counter] = 1390;
			eventDescription[counter] = "جشن گلدان";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 24;
			eMonth[counter] = 12;
			eYear[counter] = 1390;
			eventDescription[counter] = "چارشنبه آخر";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 25;
			eMonth[counter] = 12;
			eYear[counter] = 1390;
			eventDescription[counter] = "پايان سرايش شاهنامه فردوسي";
			holyDay[counter] = false;
			counter++;

			eDay[counter] = 26;
			eMonth[counter] = 12;
			eYear[counter] = 1390;
			eventDescription[counter] = "فروردگان";
			holyDay[counter] = false;
			counter++;
			}

		/// <summary>
		/// Maps a tap on page 1 to a code. Inside the grid rectangle, cells are 59 pixels square.
		/// Columns run right to left as weeks: the rightmost column is week 0, worth 0, and each
		/// column to its left adds 7. Rows are weekdays 1..7 from the top. Example: a tap at (340,
		/// 270) gives column 325/59 = 5, so (5-5)*7 = 0, and row 65/59+1 = 2, so code 2. The caller
		/// acts only on codes 1..42 from the grid.
		/// </summary>
		private int TouchDetection(int xx, int yy)
			{
			int x = 0;
			int y = 0;
			int keyTouched = 0;

			if((xx<=370) && (xx>=15) && (yy<=620) && (yy>=205))
				{
				x = xx-15;
				y = yy-205;
				x = (5-x/59)*7;
				y = (y/59)+1;
				keyTouched = x+y;
				}
			else if((xx<=130) && (xx>=15) && (yy<=190) && (yy>=135))
				keyTouched = 101;
			else if((xx<=370) && (xx>=255) && (yy<=190) && (yy>=135))
				keyTouched = 102;
			else if((xx<=252) && (xx>=133) && (yy<=128) && (yy>=72))
				keyTouched = 103;
			else if((xx<=480) && (xx>=350) && (yy<=90) && (yy>=0))
				keyTouched = 110;

			return keyTouched;
			}

		/// <summary>
		/// Toggling Visible, taking in the pending repaints and then calling Update repaints the
		/// box from its image at once. This erases the text drawn with CreateGraphics before the
		/// new drawing starts.
		/// </summary>
		private void FCleanMonthView()
			{
			pictureBox1.Visible = false;
			pictureBox1.Visible = true;
			Application.DoEvents();
			pictureBox1.Update();
			}

		/// <summary>
		/// Returns the Gregorian equivalent of the date in brackets, followed by a newline and the
		/// description of the first event that matches the day, month and year exactly. holidayFlag
		/// is a side output: it is 1 only when the matching entry is a holiday. Callers read
		/// holidayFlag right after this call to pick the day colour.
		/// </summary>
		public string FEvents(PCDate PCD)
			{
			holidayFlag = 0;
			string ret;
			PCDate miladiEvent;
			// The Gregorian date is worked out before the lookup, so the bracketed date is
			// returned even when no event matches.
			miladiEvent = DCE.FShamsiToMiladi(PCD.iDay, PCD.iMonth, PCD.iYear);
			ret = "(" + miladiEvent.iDay.ToString() + "/"+ miladiEvent.iMonth.ToString() + "/"+ miladiEvent.iYear.ToString() + ")\n"; 

			// Slots are scanned in index order and the first match wins, so a holiday in 1..25
			// hides any later entry for the same date. Example: 4/11/1390 is in slots 21, 28 and
			// 93; only slot 21's text is returned, with holidayFlag 1.
			for(k=1;k<=104;k++)
				{
				if((eDay[k] == PCD.iDay) && (eMonth[k] == PCD.iMonth) && (eYear[k] == PCD.iYear) && (holyDay[k]) )
					{
					holidayFlag = 1;
					return ret+eventDescription[k];
					}
				else if((eDay[k] == PCD.iDay) && (eMonth[k] == PCD.iMonth) && (eYear[k] == PCD.iYear) && (!holyDay[k]) )
					{
					return ret+eventDescription[k];
					}
				}

			return ret;
			}

		/// <summary>
		/// Maps a tap on page 2 to a button code 1..12, or 0 for none. The row band gives 1..4, and
		/// the column adds 0, 4 or 8. Example: px 200, py 120 gives row 2 plus 4, so 6. A py
		/// outside the bands sets 400, which stays at 400 or more after any column is added and so
		/// returns 0. A px outside the columns gives 0 directly.
		/// </summary>
		private int FPositionClicked(int px, int py)
			{
			int counter = 0;

			if((py >= 30) && (py <= 86))
				counter = 1;
			else if((py >= 96) && (py <= 152))
				counter = 2;
			else if((py >= 534) && (py <= 590))
				counter = 3;
			else if((py >= 600) && (py <= 657))
				counter = 4;
			else
				counter = 400;

			if((px >= 52) && (px <= 170))
				counter = counter;
			else if((px >= 182) && (px <= 300))
				counter = counter+4;
			else if((px >= 312) && (px <= 429))
				counter = counter+8;
			else
				counter = 0;

			if(counter<400)
				return counter;
			else
				return 0;
			}

		/// <summary>
		/// True only when year, month and day are all equal. FShowConvertedDateSh2Mi uses it to
		/// check that a date comes back unchanged from a round-trip conversion.
		/// </summary>
		private bool FCompare2PCD(PCDate PCD1, PCDate PCD2)
			{
			if ( (PCD1.iYear == PCD2.iYear)  &&  (PCD1.iMonth == PCD2.iMonth)  &&  (PCD1.iDay == PCD2.iDay) )
				return true;
			else
				return false;
			}

		/// <summary>
		/// PCD is the Shamsi date and PCDen the Gregorian date entered on page 2. Each is drawn as
		/// entered, in black. Each is also converted to the other calendar and back, and the
		/// converted result is drawn in white only when the round trip returns the entered date.
		/// The box is first repainted from its image so that earlier text is erased.
		/// </summary>
		private void FShowConvertedDateSh2Mi(PCDate PCD, PCDate PCDen)
			{
			pictureBox2.Visible = false;
			pictureBox2.Visible = true;
			Application.DoEvents();
			pictureBox2.Update();

			Graphics gr = pictureBox2.CreateGraphics();
			SolidBrush brSh4 = new SolidBrush(Color.Black);
			SolidBrush brSh7 = new SolidBrush(Color.White);

			PCDate checkingDateMi2Sh;
			// Gregorian to Shamsi, then back again, to check that PCDen survives conversion before
			// its Shamsi form is shown.
			checkingDateMi2Sh = DCE.FMiladiToShamsi(PCDen.iDay, PCDen.iMonth, PCDen.iYear);

			PCDate checkingDateSh2Mi;
			checkingDateSh2Mi = DCE.FShamsiToMiladi(checkingDateMi2Sh.iDay, checkingDateMi2Sh.iMonth, checkingDateMi2Sh.iYear);
			
			// A Gregorian date that is not valid makes DateTime throw. shownDayOfWeek then keeps
			// the weekday from the previous call.
			try
				{
				DateTime tempDateTime = new DateTime(PCDen.iYear, PCDen.iMonth, PCDen.iDay);
				shownDayOfWeek = FDayOfWeekInNumberMod(tempDateTime);
				}
			catch (Exception) { }

			// shownDayOfWeek is 1 (Saturday) to 7 (Friday), as set by FDayOfWeekInNumberMod.
			switch (shownDayOfWeek)
                    	  {
                      	  case 1:
                      	      dayToUse = "شنبه";
                      	      break;
                      	  case 2:
                      	      dayToUse = "یکشنبه";
                      	      break;
                      	  case 3:
                      	      dayToUse = "دوشنبه";
                      	      break;
                      	  case 4:
                      	      dayToUse = "سه شنبه";
                      	      break;
                      	  case 5:
                      	      dayToUse = "چهارشنبه";
                      	      break;
                      	  case 6:
                      	      dayToUse = "پنج شنبه";
                      	      break;
                      	  case 7:
                      	      dayToUse = "آدینه";
                      	      break;
                          }
				
			if(FCompare2PCD(PCDen, checkingDateSh2Mi))
				{
				// The converted Shamsi line lands at (150, 460), from 400-250 and 144+316.
				int xcorrection = (-250);
				int ycorrection = (316);
				
				gr.DrawString(dayToUse + "، " + checkingDateMi2Sh.iDay + "/" + checkingDateMi2Sh.iMonth + "/" + checkingDateMi2Sh.iYear, fntMonth, brSh7, 400+xcorrection, 144+ycorrection);
				}

			int x = (-45);
			int y = (255);

			// The Gregorian inputs are drawn at y = 399: day at x 355, year at x 76 and month
			// abbreviation at x 210.
			gr.DrawString(PCDen.iDay.ToString(), fntEng, brSh4, 400+x, 144+y);

			x = 25;
			y = 255;

			gr.DrawString(PCDen.iYear.ToString(), fntEng, brSh4, 51+x, 144+y);

			x = 210;
			y = 255;

			switch(PCDen.iMonth)
				{
				case 1: gr.DrawString("Jan.", fntEng, brSh4, x, 144+y); break;
				case 2: gr.DrawString("Feb.", fntEng, brSh4, x, 144+y); break;
				case 3: gr.DrawString("Mar.", fntEng, brSh4, x, 144+y); break;
				case 4: gr.DrawString("Apr.", fntEng, brSh4, x, 144+y); break;
				case 5: gr.DrawString("May.", fntEng, brSh4, x, 144+y); break;
				case 6: gr.DrawString("Jun.", fntEng, brSh4, x, 144+y); break;
				case 7: gr.DrawString("Jul.", fntEng, brSh4, x, 144+y); break;
				case 8: gr.DrawString("Aug.", fntEng, brSh4, x, 144+y); break;
				case 9: gr.DrawString("Sep.", fntEng, brSh4, x, 144+y); break;
				case 10: gr.DrawString("Oct.", fntEng, brSh4, x, 144+y); break;
				case 11: gr.DrawString("Nov.", fntEng, brSh4, x, 144+y); break;
				case 12: gr.DrawString("Dec.", fntEng, brSh4, x, 144+y); break;
				}
			PCDate PCTemp;
			// Shamsi to Gregorian, then back, so the Gregorian form of PCD is shown only when the
			// round trip matches.
			PCTemp = DCE.FShamsiToMiladi(PCD.iDay, PCD.iMonth, PCD.iYear);

			PCDate PCTemp2;
			PCTemp2 = DCE.FMiladiToShamsi(PCTemp.iDay, PCTemp.iMonth, PCTemp.iYear);

			DateTime DT;
			DT = new DateTime(PCTemp.iYear, PCTemp.iMonth, PCTemp.iDay);
			
			if(FCompare2PCD(PCD, PCTemp2))
				{
				int xcorrection = (-320);
				int ycorrection = (135);
				
				// DayOfWeek turns into its English name in the string, so this line reads as the
				// English weekday followed by the Gregorian date, at (80, 279).
				gr.DrawString(DT.DayOfWeek + ", " + PCTemp.iDay + "/" + PCTemp.iMonth + "/" + PCTemp.iYear, fntEng, brSh7, 400+xcorrection, 144+ycorrection);
				}

			x = (-45);
			y = (70);
			// The Shamsi inputs are drawn at y = 214. Each month name has its own x offset, which
			// places names of different widths.
			gr.DrawString(PCD.iDay.ToString(), fntMonth, brSh4, 400+x, 144+y);

			x = 30;
			y = 70;

			gr.DrawString(PCD.iYear.ToString(), fntMonth, brSh4, 51+x, 144+y);

			x = 47;
			y = 70;

			switch(PCD.iMonth)
				{
				case 1: gr.DrawString("فروردین", fntMonth, brSh4, 151+x, 144+y); break;
				case 2: gr.DrawString("اردیبهشت", fntMonth, brSh4, 136+x, 144+y); break;
				case 3: gr.DrawString("خرداد", fntMonth, brSh4, 166+x, 144+y); break;
				case 4: gr.DrawString("تیر", fntMonth, brSh4, 176+x, 144+y); break;
				case 5: gr.DrawString("مرداد", fntMonth, brSh4, 171+x, 144+y); break;
				case 6: gr.DrawString("شهریور", fntMonth, brSh4, 151+x, 144+y); break;
				case 7: gr.DrawString("مهر", fntMonth, brSh4, 176+x, 144+y); break;
				case 8: gr.DrawString("آبان", fntMonth, brSh4, 168+x, 144+y); break;
				case 9: gr.DrawString("آذر", fntMonth, brSh4, 178+x, 144+y); break;
				case 10: gr.DrawString("دی", fntMonth, brSh4, 176+x, 144+y); break;
				case 11: gr.DrawString("بهمن", fntMonth, brSh4, 161+x, 144+y); break;
				case 12: gr.DrawString("اسفند", fntMonth, brSh4, 161+x, 144+y); break;
				}			
			gr.Dispose();
			brSh4.Dispose(); brSh7.Dispose();
			}

		/// <summary>
		/// Draws the month of PCD onto pictureBox1 after repainting it from its image. The weekday
		/// of day 1 (1 = Saturday) gives the first cell. Cell i sits in week column (i-1)/7,
		/// counted from the right at x = (5 - week)*60 + 26, and in weekday row (i-1)%7 at y =
		/// row*60 + 220. Example: start 4 puts day 1 at i = 4, so x 326 and y 400; day 5 at i = 8
		/// lands at x 266 and y 220. At most i = 37 gives week 5 at x 26, so six columns hold any
		/// month.
		/// </summary>
		private void FSortMonthView(PCDate PCD)
			{
			int cx = -5; 
			int cy = -10;
			PCDate tempMonitoring;

			FCleanMonthView();
			
			Graphics gr = pictureBox1.CreateGraphics();
			SolidBrush brSh = new SolidBrush(Color.Black);
			SolidBrush brSh2 = new SolidBrush(Color.DarkRed);
			SolidBrush brSh3 = new SolidBrush(Color.Red);
			SolidBrush brSh4 = new SolidBrush(Color.Black);
			SolidBrush brSh5 = new SolidBrush(Color.Orange);
			SolidBrush brSh6 = new SolidBrush(Color.Green);
			SolidBrush brSh7 = new SolidBrush(Color.White);
			SolidBrush brSh8 = new SolidBrush(Color.Black);
			SolidBrush brSh9 = new SolidBrush(Color.LightGray);

			// Starting from day 1 gives the weekday of the first cell. The loop then moves
			// PCD.iDay forward with j, so FEvents looks up each drawn day in turn.
			PCD.iDay = 1;
			pcDateTemp = DCE.FShamsiToMiladi(PCD.iDay, PCD.iMonth, PCD.iYear);

			DateTime dt = new DateTime(pcDateTemp.iYear, pcDateTemp.iMonth, pcDateTemp.iDay);

			int StartDayOfWeek = FDayOfWeekInNumberMod(dt);

			j = 1;

			int effective1DayPosition, effective2DayPosition;
			int monthLength = 0;
			// Month 12 has 30 days when the Gregorian year that the Shamsi year starts in is leap,
			// as DateConverter counts it, and 29 otherwise.
			if((PCD.iMonth <= 6) && (PCD.iMonth >= 1))
				monthLength = 31;
			else if((PCD.iMonth <= 11) && (PCD.iMonth >= 7))
				monthLength = 30;
			else if(PCD.iMonth == 12)
				monthLength = DateTime.IsLeapYear(PCD.iYear + 621) ? 30 : 29;

			// Today's outlined style applies only when the month and year shown are today's.
			int isThisShownMonth = 0;
			if((PCD.iMonth == todayMonth) && (PCD.iYear == todayYear))
				isThisShownMonth = 1;

			

			for (i=StartDayOfWeek;i<monthLength+StartDayOfWeek;i++)
				{
				effective2DayPosition = ( (i - 1) % 7 ) * 60 + 220;        
				effective1DayPosition = (5 - (i - 1) / 7 ) * 60 + 26;
	
				// Called only for its side effect, which sets holidayFlag for this day.
				FEvents(PCD);

				// Today is drawn three times: light gray copies offset by (-7,-8) and (-5,-6)
				// around a red (holiday) or green copy at (-6,-7), which gives an outline.
				if((isThisShownMonth == 1) && (todayDay == PCD.iDay))
					{
					if(holidayFlag == 1)
						{
						gr.DrawString(j.ToString(), fntTodayNow, brSh9, effective1DayPosition-7, effective2DayPosition-8);
						gr.DrawString(j.ToString(), fntTodayNow, brSh9, effective1DayPosition-5, effective2DayPosition-6);
						gr.DrawString(j.ToString(), fntTodayNow, brSh3, effective1DayPosition-6, effective2DayPosition-7);
						}
					else
						{
						gr.DrawString(j.ToString(), fntTodayNow, brSh9, effective1DayPosition-7, effective2DayPosition-8);
						gr.DrawString(j.ToString(), fntTodayNow, brSh9, effective1DayPosition-5, effective2DayPosition-6);
						gr.DrawString(j.ToString(), fntTodayNow, brSh6, effective1DayPosition-6, effective2DayPosition-7);
						}
					}
				else if(selectedDay == PCD.iDay)
					{
					if(holidayFlag == 1)
						gr.DrawString(j.ToString(), fntTodayT, brSh5, effective1DayPosition-3, effective2DayPosition-5);
					else
						gr.DrawString(j.ToString(), fntTodayT, brSh5, effective1DayPosition-3, effective2DayPosition-5);
					}
				else
					{
					// Other days are dark red for holidays and black otherwise.
					if(holidayFlag == 1)
						gr.DrawString(j.ToString(), fntToday, brSh2, effective1DayPosition, effective2DayPosition);
					else
						gr.DrawString(j.ToString(), fntToday, brSh, effective1DayPosition, effective2DayPosition);
					}

				// Each cell gets its Gregorian day, converted from day j, as a small caption 5
				// pixels left of and 10 pixels above the day number.
				tempMonitoring = DCE.FShamsiToMiladi(j, PCD.iMonth, PCD.iYear);
				switch(tempMonitoring.iMonth)
					{
					case 1: gr.DrawString("Jan. "+tempMonitoring.iDay.ToString(), fntEng2, brSh8, effective1DayPosition+cx, cy+effective2DayPosition); break;
					case 2: gr.DrawString("Feb. "+tempMonitoring.iDay.ToString(), fntEng2, brSh8, effective1DayPosition+cx, cy+effective2DayPosition); break;
					case 3: gr.DrawString("Mar. "+tempMonitoring.iDay.ToString(), fntEng2, brSh8, effective1DayPosition+cx, cy+effective2DayPosition); break;
					case 4: gr.DrawString("Apr. "+tempMonitoring.iDay.ToString(), fntEng2, brSh8, effective1DayPosition+cx, cy+effective2DayPosition); break;
					case 5: gr.DrawString("May. "+tempMonitoring.iDay.ToString(), fntEng2, brSh8, effective1DayPosition+cx, cy+effective2DayPosition); break;
					case 6: gr.DrawString("Jun. "+tempMonitoring.iDay.ToString(), fntEng2, brSh8, effective1DayPosition+cx, cy+effective2DayPosition); break;
					case 7: gr.DrawString("Jul. "+tempMonitoring.iDay.ToString(), fntEng2, brSh8, effective1DayPosition+cx, cy+effective2DayPosition); break;
					case 8: gr.DrawString("Aug. "+tempMonitoring.iDay.ToString(), fntEng2, brSh8, effective1DayPosition+cx, cy+effective2DayPosition); break;
					case 9: gr.DrawString("Sep. "+tempMonitoring.iDay.ToString(), fntEng2, brSh8, effective1DayPosition+cx, cy+effective2DayPosition); break;
					case 10: gr.DrawString("Oct. "+tempMonitoring.iDay.ToString(), fntEng2, brSh8, effective1DayPosition+cx, cy+effective2DayPosition); break;
					case 11: gr.DrawString("Nov. "+tempMonitoring.iDay.ToString(), fntEng2, brSh8, effective1DayPosition+cx, cy+effective2DayPosition); break;
					case 12: gr.DrawString("Dec. "+tempMonitoring.iDay.ToString(), fntEng2, brSh8, effective1DayPosition+cx, cy+effective2DayPosition); break;
					}

				PCD.iDay++;
				j++;
				}

			// The month name is drawn in white one pixel right of and below the black copy, which
			// gives a light shadow.
			switch(PCD.iMonth)
				{
				case 1: gr.DrawString("فروردین", fntMonth, brSh7, 151, 144); gr.DrawString("فروردین", fntMonth, brSh4, 150, 143); break;
				case 2: gr.DrawString("اردیبهشت", fntMonth, brSh7, 136, 144); gr.DrawString("اردیبهشت", fntMonth, brSh4, 135, 143); break;
				case 3: gr.DrawString("خرداد", fntMonth, brSh7, 166, 144); gr.DrawString("خرداد", fntMonth, brSh4, 165, 143); break;
				case 4: gr.DrawString("تیر", fntMonth, brSh7, 176, 144); gr.DrawString("تیر", fntMonth, brSh4, 175, 143); break;
				case 5: gr.DrawString("مرداد", fntMonth, brSh7, 171, 144); gr.DrawString("مرداد", fntMonth, brSh4, 170, 143); break;
				case 6: gr.DrawString("شهریور", fntMonth, brSh7, 151, 144); gr.DrawString("شهریور", fntMonth, brSh4, 150, 143); break;
				case 7: gr.DrawString("مهر", fntMonth, brSh7, 176, 144); gr.DrawString("مهر", fntMonth, brSh4, 175, 143); break;
				case 8: gr.DrawString("آبان", fntMonth, brSh7, 168, 144); gr.DrawString("آبان", fntMonth, brSh4, 167, 143); break;
				case 9: gr.DrawString("آذر", fntMonth, brSh7, 178, 144); gr.DrawString("آذر", fntMonth, brSh4, 177, 143); break;
				case 10: gr.DrawString("دی", fntMonth, brSh7, 176, 144); gr.DrawString("دی", fntMonth, brSh4, 175, 143); break;
				case 11: gr.DrawString("بهمن", fntMonth, brSh7, 161, 144); gr.DrawString("بهمن", fntMonth, brSh4, 160, 143); break;
				case 12: gr.DrawString("اسفند", fntMonth, brSh7, 161, 144); gr.DrawString("اسفند", fntMonth, brSh4, 160, 143); break;
				}
			gr.Dispose();
			brSh.Dispose(); brSh2.Dispose(); brSh3.Dispose(); brSh4.Dispose(); brSh5.Dispose(); brSh6.Dispose(); brSh7.Dispose(); brSh8.Dispose(); brSh9.Dispose();
			}

		/// <summary>
		/// Persian week order: Saturday is 1 and Friday is 7. This value is both the grid row and
		/// the index for the day names. Every DayOfWeek value sets dayOfWeekNumber.
		/// </summary>
		private int FDayOfWeekInNumberMod(DateTime DT)
			{
			switch(DT.DayOfWeek)
				{
				case DayOfWeek.Saturday: dayOfWeekNumber = 1; break;
				case DayOfWeek.Sunday: dayOfWeekNumber = 2; break;
				case DayOfWeek.Monday: dayOfWeekNumber = 3; break;
				case DayOfWeek.Tuesday: dayOfWeekNumber = 4; break;
				case DayOfWeek.Wednesday: dayOfWeekNumber = 5; break;
				case DayOfWeek.Thursday: dayOfWeekNumber = 6; break;
				case DayOfWeek.Friday: dayOfWeekNumber = 7; break;
				}
			return dayOfWeekNumber;
			}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
			{
			if( disposing )
				{
				if(components != null)
					{
					components.Dispose();
					}
				}
			base.Dispose( disposing );
			}		

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
			{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblEvents = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer();
			this.picAbout = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
			this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
			// 
			// lblEvents
			// 
			this.lblEvents.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
			resources.ApplyResources(this.lblEvents, "lblEvents");
			this.lblEvents.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.lblEvents.Name = "lblEvents";
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 10;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// picAbout
			// 
			resources.ApplyResources(this.picAbout, "picAbout");
			this.picAbout.Name = "picAbout";
			this.picAbout.Click += new System.EventHandler(this.picAbout_Click);
			// 
			// pictureBox2
			// 
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox2_MouseMove);
			this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
			this.pictureBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox2_MouseDown);
			this.pictureBox2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox2_MouseUp);
			// 
			// pictureBox3
			// 
			resources.ApplyResources(this.pictureBox3, "pictureBox3");
			this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
			this.pictureBox3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox3_MouseDown);
			this.pictureBox3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox3_MouseUp);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.picAbout);
			this.Controls.Add(this.lblEvents);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Activated += new System.EventHandler(this.Form1_Activated);
			this.ResumeLayout(false);

			}
#endregion

		/// <summary>
		/// Bitmap resolves these relative paths against the current working directory, so the
		/// images load only when the program starts where that folder is reachable. LoadEvents runs
		/// here, before Activated triggers the first drawing that reads the table.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
			{
			Bitmap bm1 = new Bitmap("./Program files/Persian Calendar/bg1.jpg");
			Bitmap bm2 = new Bitmap("./Program files/Persian Calendar/bg2.jpg");

			pictureBox1.Image = bm1;
			pictureBox2.Image = bm2;

			currentDate = DCE.FMiladiToShamsi(System.DateTime.Today.Day, System.DateTime.Today.Month, System.DateTime.Today.Year);
			todayDay = currentDate.iDay;
			todayMonth = currentDate.iMonth;
			todayYear = currentDate.iYear;

			// The conversion page starts on today in both calendars.
			sh2miDate = currentDate;
			mi2shDate = DCE.FShamsiToMiladi(sh2miDate.iDay, sh2miDate.iMonth, sh2miDate.iYear);

			LoadEvents();
			}

		/// <summary>
		/// Handles taps and swipe starts on page 1. A grid code equals the cell index i in
		/// FSortMonthView's layout, so the day is key - StartDayOfWeek + 1 when StartDayOfWeek is
		/// the weekday of day 1. Example: start 4 and key 10 give day 7. Codes that fall before day
		/// 1 or after the month's last day are ignored.
		/// </summary>
		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
			{
			pageDragDetectionX1 = e.X;
			pcDateTemp = currentDate;
			pcDateTemp.iDay = 1;
			PCDate PCDTemp = DCE.FShamsiToMiladi(currentDate.iDay, currentDate.iMonth, currentDate.iYear);

			DateTime DT = new DateTime(PCDTemp.iYear, PCDTemp.iMonth, PCDTemp.iDay);

			int StartDayOfWeek = FDayOfWeekInNumberMod(DT);

			// The start of a swipe also counts as a tap here, so a swipe that begins on a cell or
			// button acts on it before the page changes.
			keyPressed = TouchDetection(e.X, e.Y);
			
			if((keyPressed<=42) && (keyPressed>=1))
				{
				// The month lengths here are the same as in FSortMonthView: 31 days for months
				// 1-6, 30 for months 7-11, and 29 for month 12, or 30 in a leap year.
				if( (currentDate.iMonth <= 6) && (currentDate.iMonth >= 1) )
					{
					if( (keyPressed-StartDayOfWeek+1 >= 1) && (keyPressed-StartDayOfWeek+1 <= 31) )
						{
						// The event label is refreshed before the redraw, and selectedDay is set
						// to the same day.
						currentDate.iDay = keyPressed-StartDayOfWeek+1;
						lblEvents.Text = FEvents(currentDate);
						// FSortMonthView highlights selectedDay in orange.
						selectedDay = currentDate.iDay;
						FSortMonthView(currentDate);
						}
					}
				else if( (currentDate.iMonth <= 11) && (currentDate.iMonth >= 7) )
					{
					if( (keyPressed-StartDayOfWeek+1 >= 1) && (keyPressed-StartDayOfWeek+1 <= 30) )
						{
						currentDate.iDay = keyPressed-StartDayOfWeek+1;
						lblEvents.Text = FEvents(currentDate);
						selectedDay = currentDate.iDay;
						FSortMonthView(currentDate);
						}
					}
				else if(currentDate.iMonth == 12)
					{
					if( (keyPressed-StartDayOfWeek+1 >= 1) && (keyPressed-StartDayOfWeek+1 <= (DateTime.IsLeapYear(currentDate.iYear + 621) ? 30 : 29)) )
						{
						currentDate.iDay = keyPressed-StartDayOfWeek+1;
						lblEvents.Text = FEvents(currentDate);
						selectedDay = currentDate.iDay;
						FSortMonthView(currentDate);
						}
					}
				}
			else if(keyPressed == 101)
				{
				if(currentDate.iMonth>1)
					currentDate.iMonth--;
				lblEvents.Text = FEvents(currentDate);
				FSortMonthView(currentDate);
				}
			else if(keyPressed == 102)
				{
				if(currentDate.iMonth<12)
					currentDate.iMonth++;
				lblEvents.Text = FEvents(currentDate);
				FSortMonthView(currentDate);
				}
			else if(keyPressed == 110)
				{
				}
			else if(keyPressed == 103)
				{
				currentDate = DCE.FMiladiToShamsi(System.DateTime.Today.Day, System.DateTime.Today.Month, System.DateTime.Today.Year);
				todayDay = currentDate.iDay;
				todayMonth = currentDate.iMonth;
				todayYear = currentDate.iYear;
				timer1.Enabled = true;
				}
			}

		/// <summary>
		/// With its 10 ms interval the tick fires right after the timer is enabled, and it disables
		/// itself at the end, so each enable gives exactly one redraw of today.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
			{
			pcDateTemp.iDay = todayDay;
			pcDateTemp.iMonth = todayMonth;
			pcDateTemp.iYear = todayYear;
			// Today becomes the browsed month and the selected day.
			currentDate = pcDateTemp;
			selectedDay = pcDateTemp.iDay;
			FSortMonthView(pcDateTemp);
			// The parts are set again before FEvents because FSortMonthView set iDay to 1 and
			// moved it forward on the date it was given.
			pcDateTemp.iDay = todayDay;
			pcDateTemp.iMonth = todayMonth;
			pcDateTemp.iYear = todayYear;
			lblEvents.Text = FEvents(pcDateTemp);
			timer1.Enabled = false;
			}

		/// <summary>
		/// Text drawn with CreateGraphics is not kept when the area under the hidden box repaints,
		/// so the month is drawn again.
		/// </summary>
		private void picAbout_Click(object sender, System.EventArgs e)
			{
			picAbout.Visible = false;
			FSortMonthView(currentDate);
			}

		private void pictureBox1_Click(object sender, System.EventArgs e)
			{
			}

		private void pictureBox1_DoubleClick(object sender, System.EventArgs e)
			{
			}

		private void pictureBox2_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
			}

		/// <summary>
		/// Page 2 buttons, by FPositionClicked code: the first column changes the year by +10, +1,
		/// -1 and -10, the second the month by +3, +1, -1 and -3, and the third the day by +10, +1,
		/// -1 and -10. The Shamsi year stays within 1300..1450. A Gregorian year of 2050 or more
		/// goes back to 1900, and lower years stop at 1900. Example: Gregorian 2045 plus 10 gives
		/// 2055, which becomes 1900.
		/// </summary>
		private void pictureBox2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
			{
			pageDragDetectionX1 = e.X;

			int buttonPressed = FPositionClicked(e.X, e.Y);

			switch(buttonPressed)
				{
				case 1:
					{
					mi2shDate.iYear+=10;
					sh2miDate.iYear+=10;
					if(sh2miDate.iYear>=1450)
						sh2miDate.iYear = 1450;
					if(mi2shDate.iYear>=2050)
						mi2shDate.iYear = 1900;
					}break;
				case 2:
					{
					mi2shDate.iYear++;
					sh2miDate.iYear++;
					if(sh2miDate.iYear>=1450)
						sh2miDate.iYear = 1450;
					if(mi2shDate.iYear>=2050)
						mi2shDate.iYear = 1900;
					}break;
				case 3:
					{
					mi2shDate.iYear--;
					sh2miDate.iYear--;
					if(sh2miDate.iYear<=1300)
						sh2miDate.iYear = 1300;
					if(mi2shDate.iYear<=1900)
						mi2shDate.iYear = 1900;
					}break;
				case 4:
					{
					mi2shDate.iYear-=10;
					sh2miDate.iYear-=10;
					if(sh2miDate.iYear<=1300)
						sh2miDate.iYear = 1300;
					if(mi2shDate.iYear<=1900)
						mi2shDate.iYear = 1900;
					}break;
				case 5:
					{
					// Month and day are clamped on the Shamsi side to 1..12 and 1..31 and copied
					// to the Gregorian date, so both sides share month and day while their years
					// differ.
					sh2miDate.iMonth+=3;
					if(sh2miDate.iMonth>=12)
						sh2miDate.iMonth = 12;
					mi2shDate.iMonth = sh2miDate.iMonth;
					}break;
				case 6:
					{
					sh2miDate.iMonth++;
					if(sh2miDate.iMonth>=12)
						sh2miDate.iMonth = 12;
					mi2shDate.iMonth = sh2miDate.iMonth;
					}break;
				case 7:
					{
					sh2miDate.iMonth--;
					if(sh2miDate.iMonth<=1)
						sh2miDate.iMonth = 1;
					mi2shDate.iMonth = sh2miDate.iMonth;
					}break;
				case 8:
					{
					sh2miDate.iMonth-=3;
					if(sh2miDate.iMonth<=1)
						sh2miDate.iMonth = 1;
					mi2shDate.iMonth = sh2miDate.iMonth;
					}break;
				case 9:
					{
					sh2miDate.iDay+=10;
					if(sh2miDate.iDay>=31)
						sh2miDate.iDay = 31;
					mi2shDate.iDay = sh2miDate.iDay;
					}break;
				case 10:
					{
					sh2miDate.iDay++;
					if(sh2miDate.iDay>=31)
						sh2miDate.iDay = 31;
					mi2shDate.iDay = sh2miDate.iDay;
					}break;
				case 11:
					{
					sh2miDate.iDay--;
					if(sh2miDate.iDay<=1)
						sh2miDate.iDay = 1;
					mi2shDate.iDay = sh2miDate.iDay;
					}break;
				case 12:
					{
					sh2miDate.iDay-=10;
					if(sh2miDate.iDay<=1)
						sh2miDate.iDay = 1;
					mi2shDate.iDay = sh2miDate.iDay;
					}break;
				}
			// The page is redrawn on every press, including code 0.
			FShowConvertedDateSh2Mi(sh2miDate, mi2shDate);
			}

		private void pictureBox2_Click(object sender, System.EventArgs e)
			{
			
			}

		private void pictureBox3_Click(object sender, System.EventArgs e)
			{
		
			}

		private void pictureBox3_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
			{
			// Page 3 has no buttons; its presses only record where a swipe starts.
			pageDragDetectionX1 = e.X;
			}

		private void pictureBox3_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
			{
			pageDragDetectionX2 = e.X;
			FShowCurrentPage(FDragDetection(pageDragDetectionX1, pageDragDetectionX2));
			}

		private void pictureBox2_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
			{
			pageDragDetectionX2 = e.X;
			FShowCurrentPage(FDragDetection(pageDragDetectionX1, pageDragDetectionX2));
			}

		private void pictureBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
			{
			pageDragDetectionX2 = e.X;
			FShowCurrentPage(FDragDetection(pageDragDetectionX1, pageDragDetectionX2));
			}

		/// <summary>
		/// Runs each time the form is activated. Setting the page to 0 and moving forward lands on
		/// page 1, which also re-enables the timer, so the view returns to today's month.
		/// </summary>
		private void Form1_Activated(object sender, System.EventArgs e)
			{
			currentPageNo = 0;
			FShowCurrentPage(1);
			}

		}
	}//end of namespace
