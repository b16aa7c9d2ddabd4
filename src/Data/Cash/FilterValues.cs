/*
 * Holds a From–To date range and a table name, all three set by the constructor as public fields.
 */
using System;

namespace SyroFen.CytaVik.Data.Cash
{
    public class FilterValues
    {
        public DateTime From;
        public DateTime To;
        public string TableName;

        public FilterValues(DateTime from, DateTime to, string tableName)
        {
            From = from;
            To = to;
            TableName = tableName;
        }
    }
}
