/*
 * Holds three lists of name and amount pairs for all, new and paid items, each starting empty,
 * together with the Interval set by the constructor.
 */
using System;
using System.Collections.Generic;

namespace SyroFen.CytaVik.Data.Statistics
{
    public class KitchenStatistics
    {
        public int Interval;
        public List<Tuple<string, decimal>> AllItems = new List<Tuple<string, decimal>>();
        public List<Tuple<string, decimal>> NewItems = new List<Tuple<string, decimal>>();
        public List<Tuple<string, decimal>> PaidItems = new List<Tuple<string, decimal>>();

        public KitchenStatistics(int interval)
        {
            Interval = interval;
        }
    }
}
