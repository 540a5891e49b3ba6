/*
 * One CSV line held as a list of cells, serialized with padding so each output row has the same
 * number of columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Utils.Csv
{
    public class Row : List<Cell>
    {

        internal int CellCount { get { return this.Count; } }

        internal string AsFileString(int totalColumns)
        {
            int Index, Count; bool first = true;
            var sb = new StringBuilder();
            for (Index = 0, Count = this.Count; Index < Count; Index++)
            {
                if (!first)
                {
                    sb.Append(',');
                }
                else
                {
                    first = false;
                }
                sb.Append(this[Index].AsFileString);
            }

            // An empty row's first padding cell has no comma before it.
            if (first)
            {
                Index++;
            }

            // Example: cells a and b with totalColumns 4 give a,b,, and an empty row with 3 gives
            // ,, because Index was bumped to 1 for the comma-less first cell.
            while (Index++ < totalColumns)
            {
                sb.Append(',');
            }
            return sb.ToString();
        }
        public new Cell this[int index]
        {
            get { return base[index]; }
            set
            {
                // Setting past the end first pads with empty cells: with Count 1 and index 3,
                // cells 1 to 3 are added, then cell 3 is replaced.
                for (var i = Count; i <= index; i++)
                {
                    this.Add(new Cell());
                }
                base[index] = value;
            }
        }
    }
}
