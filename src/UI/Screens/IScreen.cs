namespace SyroFen.CytaVik.UI.Screens
{
    /// <summary>
    /// Marks a BaseScreen that the main window shows in place of the selling view.
    /// </summary>
    public interface IScreen
    {
    }
}
