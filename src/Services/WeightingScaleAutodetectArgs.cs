/*
 * Result of a scale autodetection run: the port and baud rate that were found, or the defaults
 * when nothing was found.
 */
using System;

namespace SyroFen.CytaVik.Services
{
    public class WeightingScaleAutodetectArgs : EventArgs
    {
        public string PortName { get; private set; }
        public int BaudRate { get; private set; }
        public bool IsDetected { 
            get {
                // Detection counts as successful when a port name was given.
                return PortName != null;
            }
        }

        public WeightingScaleAutodetectArgs(string portName = null, int baudRate = 0)
        {
            PortName = portName;
            BaudRate = baudRate;
        }
    }
}
