using System;

namespace DragonWebControls
{
	/// <summary>
	/// 中国农历类
	/// </summary>
	public class LunarCalendar
	{
		/// <summary>
		/// 获取当前系统日期的农历
		/// </summary>
		/// <param name="simplify">是否简化</param>
		/// <returns>当前系统日期的农历</returns>
		public static string GetLunarCalendar(bool simplify)
		{
			Lunar c = new Lunar();
			// When simplify is true, the full calendar string is returned; otherwise, the lunar
			// year text followed by the holiday text.
			return simplify?c.GetFullCalendar():c.formatLunarYear()+c.GetLunarHolDay();			
		}

		/// <summary>
		/// 获取指定日期的农历
		/// </summary>
		/// <param name="dt">指定日期</param>
		/// <param name="simplify">是否简化</param>
		/// <returns>指定日期的农历</returns>
		public static string GetLunarCalendar(DateTime dt,bool simplify)
		{
			Lunar c = new Lunar(dt);
			return simplify?c.GetFullCalendar():c.formatLunarYear()+c.GetLunarHolDay();			
		}

		/// <summary>
		/// 获取当前系统日期的星座
		/// </summary>
		/// <returns>当前系统日期的星座</returns>
		public static string GetConstellationName()
		{
			// Each call builds a new Lunar, so no state is shared between calls.
			Lunar c = new Lunar();
			return c.GetConstellationName();			
		}
		/// <summary>
		/// 获取指定日期的星座
		/// </summary>
		/// <param name="dt">指定日期</param>
		/// <returns>指定日期的星座</returns>
		public static string GetConstellationName(DateTime dt)
		{
			Lunar c = new Lunar(dt);
			return c.GetConstellationName();			
		}
	}
}
