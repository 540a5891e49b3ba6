/*
 * Parses comma-separated text into a table of rows and cells and writes it back out. The string
 * constructor normalizes line endings and walks the text once. In that pass it strips quote marks
 * and swaps commas and newlines inside quotes for private token characters. It then splits the
 * text on newlines and hands each line to Rows, which splits the line into cells on the comma
 * token. The stream and file readers all lead into that constructor, and the writers serialize
 * through Rows.AsFileString, which pads each row to the widest row's column count.
 */
using System.Collections;
using System.IO;
using System.Text;
using System;

namespace Utils.Csv
{
    public class Csv : IEnumerable
    {
        /// <summary>
        /// Characters from the top of the 16-bit range stand in for separators during parsing, so
        /// they must not appear in real input; Rows splits cells on COMMA.
        /// </summary>
        internal enum TOKENS : ushort
        {
            COMMA_IN_QUOTE = 0xffff,
            COMMA = 0xfffe,
            LF_IN_QUOTE = 0xfffd,
        }

        public IEnumerator GetEnumerator()
        {
            return _Rows.GetEnumerator();
        }


        /// <summary>
        /// For the int-keyed Rows this resolves to the keyed indexer, so it looks a row up by key
        /// rather than by list position, and a key not present throws.
        /// </summary>
        public Row this[int ndx] { get { return _Rows[ndx]; } }
        private readonly Rows _Rows = new Rows();
        public void RemoveAt(int ndx)
        {
            _Rows.RemoveAt(ndx);
        }
        /// <summary>
        /// Returns the key of the new empty row, which is the row count at the time of the call.
        /// </summary>
        public int AppendRow()
        {
            return _Rows.AppendRow();
        }
        public void Sort(Comparison<Row> func)
        {
            this._Rows.Sort(func);
        }
        public Csv( )
        {
        }
        public Csv(string csvData)
        {
            var str = new StringBuilder(csvData);
            str.Replace("\r\n", "\n");                                          // CR+LF -> LF

            str.Replace("\r", "");                                              // Just CR -> nuttin

            // Drops the quote pair around an empty cell, so a,"",b becomes a,,b.
            str.Replace(",\"\",", ",,");                                        // remove formatting of empty cells

            str.Replace(",\"\"\n", ",\n");                                      // Remove trailing empty cells

            var Len = str.Length;
            var s2 = new StringBuilder();
            var inQuotes = false;
            //
            // Perculate down the source and make ANY comma that's encompassed by
            // two quote marks a 16 bitter '0xffff'. This won't interfere with the
            // later split by newline
            // 
            // while at it remove the surrounding double quote marks
            //
            for (var index = 0; index < Len; index++)
            {
                var c = str[index];
                if (c == '"')
                {
                    if (inQuotes)
                    {
                        // Inside quotes a doubled quote is an escaped literal quote: one quote is
                        // kept and both are consumed, while any other quote closes the field; '\0'
                        // stands in past the end.
                        var c2 = index + 1 < Len ? str[index + 1] : '\0';
                        if (c2 == '"')
                        {
                            s2.Append(c2);
                            index++;
                        }
                        else
                        {
                            inQuotes = false;
                        }
                    }
                    else
                    {
                        inQuotes = true;
                    }
                }
                else
                {
                    if ((c == ',') && inQuotes)
                    {
                        c = (char)TOKENS.COMMA_IN_QUOTE;
                    }
                    else if ((c == '\n') && inQuotes)
                    {
                        c = (char)TOKENS.LF_IN_QUOTE;
                    }

                    s2.Append(c);
                }
            }

            // Order matters: every remaining real comma first becomes the separator token, then
            // quoted commas revert to literal commas. For a,"b,c" this gives a, token, b,c, which
            // splits into the cells a and b,c.
            s2.Replace(',', (char)TOKENS.COMMA);
            s2.Replace((char)TOKENS.COMMA_IN_QUOTE, ',');
            // TrimEnd drops the final newline so the last split part is not an empty row; it also
            // trims trailing whitespace from the last cell.
            var text = s2.ToString().TrimEnd();                                //  So it doesn't confuse me!
            var lines = text.Split('\n');

            this._Rows = new Rows();
            Len = lines.Length;
            for (int index = 0; index < Len; index++)
            {
                // Quoted newlines are restored only after the split, so a multi-line quoted value
                // stays in one row; keys run 0, 1, 2 in line order.
                this._Rows.AddRow(index, lines[index].Replace((char)TOKENS.LF_IN_QUOTE, '\n'));                         // Add row to the CSV table with it row number as index
            }
        }

        private static string StreamToString(Stream stream)
        {
            // Decodes as ASCII. The stream must be seekable because Position is reset to read from
            // the start, and disposing the reader also closes the stream.
            using(var reader = new StreamReader(stream, Encoding.ASCII))
            {
                stream.Position = 0;
                return reader.ReadToEnd();
            }
        }
        public Csv(Stream csvData) : this(StreamToString(csvData))
        {

        }

        public static Csv Read(string csvData)
        {
            return new Csv(csvData);
        }

        public static Csv Read(Stream csvData)
        {
            return new Csv(csvData);
        }

        public static Csv ReadFromFile(string fileName)
        {
            // FileShare.None keeps other openers out while the file is read.
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                return new Csv(fs);
            }
        }

        public static void Write(Csv csvData, Stream stream)
        {
            // Position is reset so output starts at the beginning; disposing the writer flushes
            // and closes the stream.
            using (var writer = new StreamWriter(stream,Encoding.UTF8))
            {
                stream.Position = 0;
                var data = csvData.ToString();
                writer.Write(data);
            }
        }


        public static void WriteToFile(Csv csvData, string fileName)
        {
            using(var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                Write(csvData, fs);
            }
        }


        /// <summary>
        /// Number of rows held.
        /// </summary>
        public int Rows
        {
            get { return _Rows.Count; }
        }

        public override string ToString()
        {
            return this._Rows.AsFileString;
        }
    } // CSV Class
}
