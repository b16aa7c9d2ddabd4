/*
 * Exposes the crsTerminal module's insertNewCards setting as a flag that is true only when the
 * stored value is "1".
 */
using System;
using SyroFen.CytaVik;

namespace SyroFen.CytaVik.Modules
{
    class CrsTerminalModule : Module
    {
        Boolean? _insertNewCards = null;

        public override String Code { get { return "crsTerminal"; } }

        public Boolean InsertNewCards
        {
            get
            {
                // Read once and cached, so later config changes go unseen.
                if (!_insertNewCards.HasValue)
                    _insertNewCards = GetConfig("insertNewCards", "0") == "1";

                return _insertNewCards.Value;
            }
        }
    }
}
