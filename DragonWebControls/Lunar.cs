using System;
using System.Globalization;

namespace DragonWebControls
{
	/// <summary>
	/// 农历日期: one Gregorian date converted with ChineseLunisolarCalendar
	/// (valid from 1901-02-19 to 2101-01-28; other dates throw ArgumentOutOfRangeException).
	/// </summary>
	public class Lunar
	{
		private static readonly ChineseLunisolarCalendar cal = new ChineseLunisolarCalendar();
		private static readonly string[] Gan = {"甲","乙","丙","丁","戊","己","庚","辛","壬","癸"};
		private static readonly string[] Zhi = {"子","丑","寅","卯","辰","巳","午","未","申","酉","戌","亥"};
		private static readonly string[] Animal = {"鼠","牛","虎","兔","龙","蛇","马","羊","猴","鸡","狗","猪"};
		private static readonly string[] MonthName = {"正","二","三","四","五","六","七","八","九","十","冬","腊"};
		private static readonly string[] DayName = {
			"初一","初二","初三","初四","初五","初六","初七","初八","初九","初十",
			"十一","十二","十三","十四","十五","十六","十七","十八","十九","二十",
			"廿一","廿二","廿三","廿四","廿五","廿六","廿七","廿八","廿九","三十"};
		// Start (month*100+day) of each western sign, in the order of SignName.
		private static readonly int[] SignStart = {120,219,321,420,521,622,723,823,923,1024,1123,1222};
		private static readonly string[] SignName = {"水瓶座","双鱼座","白羊座","金牛座","双子座","巨蟹座","狮子座","处女座","天秤座","天蝎座","射手座","摩羯座"};

		private DateTime date;
		private int year;
		private int month;	// 1..12; a leap month has the number of the month it repeats
		private int day;
		private bool leap;

		public Lunar() : this(DateTime.Today)
		{
		}

		public Lunar(DateTime dt)
		{
			date = dt.Date;
			year = cal.GetYear(date);
			month = cal.GetMonth(date);
			day = cal.GetDayOfMonth(date);
			// GetMonth counts the leap month too: in a year whose leap month index is n, month n
			// is the leap repeat of month n-1 and every later month is shifted by one.
			int leapMonth = cal.GetLeapMonth(year);
			leap = leapMonth > 0 && month == leapMonth;
			if (leapMonth > 0 && month >= leapMonth) month--;
		}

		/// <summary>
		/// 农历年月日, e.g. 甲辰年(龙年)正月初一
		/// </summary>
		public string formatLunarYear()
		{
			int sexagenary = cal.GetSexagenaryYear(date);
			int branch = cal.GetTerrestrialBranch(sexagenary);
			return Gan[cal.GetCelestialStem(sexagenary) - 1] + Zhi[branch - 1] + "年(" + Animal[branch - 1] + "年)"
				+ (leap ? "闰" : "") + MonthName[month - 1] + "月" + DayName[day - 1];
		}

		/// <summary>
		/// 农历节日, or "" when the day has none
		/// </summary>
		public string GetLunarHolDay()
		{
			if (cal.GetDayOfYear(date.AddDays(1)) == 1) return "除夕";
			if (leap) return "";
			switch (month * 100 + day)
			{
				case 101: return "春节";
				case 115: return "元宵节";
				case 505: return "端午节";
				case 707: return "七夕";
				case 815: return "中秋节";
				case 909: return "重阳节";
				case 1208: return "腊八节";
				default: return "";
			}
		}

		/// <summary>
		/// 公历日期的星座
		/// </summary>
		public string GetConstellationName()
		{
			int md = date.Month * 100 + date.Day;
			int i = 11;
			for (int k = 0; k < SignStart.Length; k++)
			{
				if (md >= SignStart[k]) i = k;
			}
			return SignName[i];
		}

		/// <summary>
		/// 公历日期 星期 农历 节日 星座, e.g. 2024年2月10日 星期六 农历甲辰年(龙年)正月初一 春节 水瓶座
		/// </summary>
		public string GetFullCalendar()
		{
			string holiday = GetLunarHolDay();
			return string.Format("{0}年{1}月{2}日", date.Year, date.Month, date.Day) + " 星期" + "日一二三四五六"[(int)date.DayOfWeek]
				+ " 农历" + formatLunarYear() + (holiday.Length > 0 ? " " + holiday : "") + " " + GetConstellationName();
		}
	}
}
