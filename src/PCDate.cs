/*
 * Mutable holder for a year, month and day, each starting at zero.
 */
namespace ElteTec
{
    public class PCDate
    {
        public int iYear = 0;
        public int iMonth = 0;
        public int iDay = 0;

    }
}
