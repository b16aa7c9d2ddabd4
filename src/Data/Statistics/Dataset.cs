/*
 * Immutable result table pairing column names and rows of T with the Filter it belongs to;
 * DateTime records the local time at construction.
 */
using System;
using System.Collections.Generic;

namespace SyroFen.CytaVik.Data.Statistics
{
    public class Dataset<T>
    {
        public List<string> Columns { get; }
        public Filter Filter { get; }
        public List<T> Rows { get; }
        public DateTime DateTime { get; } = DateTime.Now;

        public Dataset(Filter filter, List<string> columns, List<T> rows)
        {
            Columns = columns;
            Filter = filter;
            Rows = rows;
        }
    }
}
