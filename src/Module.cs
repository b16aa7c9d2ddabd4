/*
 * Groups the three module instances. Modules builds a new array on each access.
 */
using SyroFen.CytaVik.Modules;

namespace SyroFen.CytaVik {
	internal class Module {
		public CrsTerminalModule CrsTerminal { get; private set; }
		public PlazaroModule Plazaro { get; private set; }
		public TablesModule Tables { get; private set; }
		public Modules.Module[] Modules => new Modules.Module[] { CrsTerminal, Plazaro, Tables };
		public Module(CrsTerminalModule crsTerminal, PlazaroModule plazaro, TablesModule tables) {
			CrsTerminal = crsTerminal;
			Plazaro = plazaro;
			Tables = tables;
		}
	}
}
