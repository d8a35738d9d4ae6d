namespace DragonWebControls
{
	using System.Web.UI;

	/// <summary>
	/// Instance that DesignerDatagridConvert reads: the page to search and the ID to look for.
	/// </summary>
	public class DesignerConnection
	{
		public Page Page;
		public string GridPager_ID;
	}
}
