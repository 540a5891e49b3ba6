/*
 * Table of rows keyed by row number, built from lines whose cells are separated by the comma token
 * and written back with every row padded to the widest row.
 */
using System;
using System.Linq;
using System.Text;
namespace Utils.Csv
{
    public class Rows : OrderedDictionary<int, Row>
    {
        internal int Columns
        {
            get
            {
                var n = 0;
                foreach (Row r in this)
                {
                    // The widest row wins; an empty table gives 0.
                    n = Math.Max(r.CellCount, n);
                }
                return n;
            }
        }
        public int AppendRow()
        {
            var indx = this.Count;
            this.AddRow(indx, new Row());
            return indx;
        }
        internal void AddRow(int ndx, Row row)
        {
            // An existing key is replaced rather than added, so re-adding a row number overwrites
            // that row.
            if(this.ContainsKey(ndx))
            {
                this[ndx] = row;
            }
            else
            {
                this.Add(ndx, row);
            }
        }

        internal string AsFileString
        {
            get
            {
                var sb = new StringBuilder();
                var Columns = this.Columns;
                foreach(Row r in this)
                {
                    // Every row ends in CRLF, the last one included.
                    sb.Append(r.AsFileString(Columns) + "\r\n");
                }
                return sb.ToString();
            }
        }
        internal void AddRow(int ndx, string row)
        {
            // Split always returns at least one part, so an empty line becomes one empty cell.
            var cells = row.Split((char)Csv.TOKENS.COMMA);

            var r = new Row();
            r.AddRange(cells.Select(cellContent => new Cell{ AsString = cellContent }));
            

            AddRow(ndx, r);
        }
    }
}
