using System;
namespace DragonWebControls
{
	/// <summary>
	/// 分页事件的数据类
	/// </summary>
	public class PageChangeEventArgs:EventArgs{
		/// <summary>
		/// 新的页面号
		/// </summary>
		public int PageIndex;

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="pageIndex">新的页面号</param>
		public PageChangeEventArgs(int pageIndex){
			// Stored unchanged; the value is not checked against any page range.
			PageIndex = pageIndex;
		}
	}
}
