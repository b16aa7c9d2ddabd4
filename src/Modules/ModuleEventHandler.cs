namespace SyroFen.CytaVik.Modules
{
    public delegate void ModuleEventHandler(Module sender);

    /// <summary>
    /// ids are the orders that changed.
    /// </summary>
    public delegate void ModuleOrdersEventHandler(Module sender, int[] ids);
}
