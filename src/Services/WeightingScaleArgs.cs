/*
 * Event data for a changed scale reading, holding the new weight and the weight reported before
 * it.
 */
using SyroFen.CytaVik.Data;
using System;

namespace SyroFen.CytaVik.Services
{
    public class WeightingScaleArgs : EventArgs
    {
        public decimal Value { get; private set; }
        public decimal PreviousValue { get; private set; }

        public WeightingScaleArgs(decimal value, decimal previousValue)
        {
            Value = value;
            PreviousValue = previousValue;
        }
    }
}
