namespace SyroFen.CytaVik.UI.Settings.Controls
{
	/// <summary>
	/// What a sidebar button of the administration opens. Kept in the button's Tag.
	/// </summary>
	public enum TabType
	{
		Category,
		Subcategory,
		Company,
		Customers,
		Map,
		Printers,
		Settings,
		Stock,
		Users
	}
}
