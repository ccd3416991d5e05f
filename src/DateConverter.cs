/*
 * Converts day, month and year between a calendar whose first six months have 31 days and the rest
 * 30, and a calendar using the Gregorian leap rule, offset by 621 or 622 years. Each direction
 * turns the input into a day-of-year count, shifts it by where one year starts in the other, then
 * subtracts month lengths to fill a new PCDate.
 */
namespace ElteTec
{
    public class DateConverter
    {
        /// <summary>
        /// Scratch count of remaining days for FShamsiToMiladi, reset at the start of each call, so
        /// no value carries between conversions.
        /// </summary>
        private int PCRemainDay = 0;

        private bool MiladiIsLeap(int PCMiladiYear)
        {
            if ((((PCMiladiYear % 100) != 0) && ((PCMiladiYear % 4) == 0)) || ((PCMiladiYear % 100) == 0 && (PCMiladiYear % 400) == 0))
                return true;
            else
                return false;
        }

        public PCDate FShamsiToMiladi(int ShamsiDay, int ShamsiMonth, int ShamsiYear)
        {
            PCDate myResultDate = new PCDate();
            int TempMiladiMarsE = 0;
            int TempCounter = 0;
            int TempMiladiYear = 0;
            int TempCounter2 = 0;
            // Month lengths from April through March of the next Gregorian year, so index 10 is
            // the following February.
            int[] PCMiladiDaysInMonth = { 30, 31, 30, 31, 31, 30, 31, 30, 31, 31, 28, 31 };

            TempMiladiYear = ShamsiYear + 621; // یافتن سال میلادی
            PCRemainDay = 0;

            // Days 1 through this count fall in March: with 11, day 1 becomes March 21 and day 11
            // becomes March 31.
            if (MiladiIsLeap(TempMiladiYear)) // یافتن  1 فروردین در میلادی بر اساس کبیسه
                TempMiladiMarsE = 12;
            else
                TempMiladiMarsE = 11;

            // That February belongs to the next Gregorian year, so its leap status decides whether
            // index 10 holds 29.
            if (MiladiIsLeap((TempMiladiYear + 1))) // چک کردن کبیسه بودن سال آینده میلادی
                PCMiladiDaysInMonth[10] = PCMiladiDaysInMonth[10] + 1;


            if (ShamsiMonth >= 1 && ShamsiMonth <= 6)          // برای پیدا کردن روز چندم سال 
                TempCounter = (ShamsiMonth - 1) * 31 + ShamsiDay;
            else
                TempCounter = 186 + ((ShamsiMonth - 7) * 30) + ShamsiDay;

            if (TempCounter <= TempMiladiMarsE)          // چک کردن اینکه سال شمسی زودتر از سال میلادی تمام می شود 
            {
                myResultDate.iDay = TempCounter + (31 - TempMiladiMarsE);
                myResultDate.iMonth = 3;
                myResultDate.iYear = TempMiladiYear;
            }
            else
            {
                PCRemainDay = TempCounter - TempMiladiMarsE;

                // With month 7 day 1 the count is 187, minus 11 leaves 176, which drops by 30, 31,
                // 30, 31 and 31 to 23 at index 5, giving September 23.
                for (TempCounter2 = 0; PCRemainDay > PCMiladiDaysInMonth[TempCounter2]; TempCounter2++)
                {
                    PCRemainDay = PCRemainDay - PCMiladiDaysInMonth[TempCounter2];// به دست آوردن روز میلادی
                }

                myResultDate.iDay = PCRemainDay;

                // Indexes 9 to 11 are January to March of the next year, so index 9 becomes month
                // 1; lower indexes add 4.
                if (TempCounter2 > 8)             // به دست آوردن ماه میلادی
                {
                    myResultDate.iMonth = TempCounter2 - 8;// به دست آوردن ماه میلادی 
                    myResultDate.iYear = TempMiladiYear + 1;// به دست آوردن سال میلادی
                }
                else
                {
                    myResultDate.iMonth = TempCounter2 + 4; // به دست آوردن ماه میلادی
                    myResultDate.iYear = TempMiladiYear;// به دست آوردن سال میلادی
                }

            }
            return myResultDate;
        }

        public PCDate FMiladiToShamsi(int MiladiDay, int MiladiMonth, int MiladiYear)
        {
            int TempPCdayOfYear;
            int TempMarsE;
            int TempAdd;

            // Days before each month; MiladiMonth outside 1 to 12 makes the index throw
            // IndexOutOfRangeException.
            int[] MiladiMonthDayYear = { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334 };
            int[] MiladiMonthDayLeapYear = { 0, 31, 60, 91, 121, 152, 182, 213, 244, 274, 305, 335 };
            PCDate iResCalendar = new PCDate();

            // Day 79 is March 20 in a common year, so March 21 becomes day 1 of month 1.
            TempMarsE = 79; // تعداد روزهایی که فرروردین میلادی از ابتدای سال می گذرد

            if (MiladiIsLeap(MiladiYear))
            {
                TempPCdayOfYear = MiladiMonthDayLeapYear[MiladiMonth - 1] + MiladiDay;
            }
            else
            {
                TempPCdayOfYear = MiladiMonthDayYear[MiladiMonth - 1] + MiladiDay;
            }

            if (MiladiIsLeap(MiladiYear - 1))
                TempAdd = 11;
            else
                TempAdd = 10;

            if (TempPCdayOfYear > TempMarsE)
            {
                TempPCdayOfYear = TempPCdayOfYear - TempMarsE;

                // An exact multiple such as 62 is month 2 day 31, not day 0 of month 3.
                if (TempPCdayOfYear <= 186)
                {
                    if ((TempPCdayOfYear % 31) == 0)
                    {
                        iResCalendar.iMonth = (TempPCdayOfYear / 31);
                        iResCalendar.iDay = 31;
                    }
                    else
                    {
                        iResCalendar.iMonth = (TempPCdayOfYear / 31) + 1;
                        iResCalendar.iDay = (TempPCdayOfYear % 31);
                    }
                    iResCalendar.iYear = (MiladiYear - 621);
                }
                else
                {
                    TempPCdayOfYear = TempPCdayOfYear - 186;
                    if ((TempPCdayOfYear % 30) == 0)
                    {
                        iResCalendar.iMonth = (TempPCdayOfYear / 30) + 6;
                        iResCalendar.iDay = 30;
                    }
                    else
                    {
                        iResCalendar.iMonth = (TempPCdayOfYear / 30) + 7;
                        iResCalendar.iDay = (TempPCdayOfYear % 30);
                    }
                    iResCalendar.iYear = (MiladiYear - 621);

                }
            }
            else
            {
                // For January 1, 2021 the previous year is leap, so 1 + 11 = 12 gives month 10 day
                // 12 of 1399.
                TempPCdayOfYear = TempPCdayOfYear + TempAdd;
                if ((TempPCdayOfYear % 30) == 0)
                {
                    iResCalendar.iMonth = (TempPCdayOfYear / 30) + 9;
                    iResCalendar.iDay = 30;
                }
                else
                {
                    iResCalendar.iMonth = (TempPCdayOfYear / 30) + 10;
                    iResCalendar.iDay = (TempPCdayOfYear % 30);
                }
                iResCalendar.iYear = (MiladiYear - 622);
            }

            return iResCalendar;

        }
    }




}
