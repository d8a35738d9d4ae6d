/*
 * Checks DragonWebControls pieces that need no page: lunar dates, festivals and zodiac names from
 * LunarCalendar and Lunar, and the type converter that GridPager's DataGrid property offers a
 * designer. Context is a minimal ITypeDescriptorContext whose only non-null member is the
 * container, which is enough for GetStandardValues in this test.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using DragonWebControls;
using Xunit;

namespace TorneRen.Tests
{
	[Collection("db")]
	public class DragonWebControlsTests
	{
		[Fact]
		public void LunarCalendar_SpringFestival2024()
		{
			string text = LunarCalendar.GetLunarCalendar(new DateTime(2024, 2, 10), false);
			Assert.Contains("甲辰年", text);
			Assert.Contains("正月初一", text);
			Assert.Contains("春节", text);
		}

		[Fact]
		public void LunarCalendar_LeapMonthShowsRun()
		{
			// 2023 had a leap 2nd month; the month after it is the ordinary 3rd month.
			Assert.Contains("闰二月二十", LunarCalendar.GetLunarCalendar(new DateTime(2023, 4, 10), false));
			Assert.Contains("三月初一", LunarCalendar.GetLunarCalendar(new DateTime(2023, 4, 20), false));
		}

		[Theory]
		[InlineData(2024, 2, 9, "除夕")]
		[InlineData(2024, 3, 1, "")]
		public void Lunar_Holiday(int y, int m, int d, string holiday)
		{
			Assert.Equal(holiday, new Lunar(new DateTime(y, m, d)).GetLunarHolDay());
		}

		[Theory]
		[InlineData(2024, 1, 19, "摩羯座")]
		[InlineData(2024, 1, 20, "水瓶座")]
		[InlineData(2024, 12, 31, "摩羯座")]
		public void LunarCalendar_Constellation(int y, int m, int d, string sign)
		{
			Assert.Equal(sign, LunarCalendar.GetConstellationName(new DateTime(y, m, d)));
		}

		private class Context : ITypeDescriptorContext
		{
			private readonly IContainer container;
			public Context(IContainer container) { this.container = container; }
			public IContainer Container { get { return container; } }
			public object Instance { get { return null; } }
			public PropertyDescriptor PropertyDescriptor { get { return null; } }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }
			public object GetService(Type serviceType) { return null; }
		}

		[Fact]
		public void DataGridConverter_ListsOnlyDataGridIds()
		{
			// The converter named on GridPager.DataGrid, reached as the designer would reach it.
			TypeConverter converter = TypeDescriptor.GetProperties(typeof(GridPager))["DataGrid"].Converter;
			Container container = new Container();
			container.Add(new DataGrid { ID = "grid1" });
			container.Add(new TextBox { ID = "text1" });
			container.Add(new DataGrid { ID = "grid2" });

			ArrayList ids = new ArrayList(converter.GetStandardValues(new Context(container)));

			// Only DataGrid ids come back, in the order they were added; the TextBox is skipped.
			Assert.Equal(new object[] { "grid1", "grid2" }, ids.ToArray());
		}
	}
}
