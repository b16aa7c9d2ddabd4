/*
 * A module with Code "tables" that keeps the base Start and Stop defaults.
 */
using System;

namespace SyroFen.CytaVik.Modules
{
    class TablesModule : Module
    {
        public override String Code { get { return "tables"; } }

        public TablesModule() { }
    }
}
