/*
 * Tests that Csv parses quoted fields, pads ragged rows and writes text back out, both in memory
 * and through a file.
 */
using System.IO;
using Utils.Csv;
using Csv = Utils.Csv.Csv;
using Xunit;

namespace CsvTesting
{
    public class CsvTests
    {
        [Fact]
        public void ParsesAndWritesBackQuotesCommasAndLineEnds()
        {
            // The text has a quoted comma, doubled quotes, an embedded LF and an empty final
            // field, with CRLF row ends, and ToString must reproduce it byte for byte.
            var Text = "id,name,note\r\n1,\"Smith, John\",\"he said \"\"hi\"\"\"\r\n2,\"two\nlines\",\r\n";
            var Table = Csv.Read(Text);

            // Row 0 is the header, so data rows start at index 1.
            Assert.Equal(3, Table.Rows);
            Assert.Equal("Smith, John", Table[1][1].AsString);
            Assert.Equal("he said \"hi\"", Table[1][2].AsString);
            Assert.Equal("two\nlines", Table[2][1].AsString);
            Assert.Equal("", Table[2][2].AsString);
            Assert.Equal(Text, Table.ToString());
        }

        [Fact]
        public void ShortRowsArePaddedToTheWidestRow()
        {
            var Table = Csv.Read("a,b,c\nd\n");
            // The input uses LF only, but the output uses CRLF, and "d" is padded to three fields.
            Assert.Equal("a,b,c\r\nd,,\r\n", Table.ToString());

            // A row with no cells has as many fields as the others.
            Table.AppendRow();
            Assert.Equal("a,b,c\r\nd,,\r\n,,\r\n", Table.ToString());
        }

        [Fact]
        public void FileRoundTrip()
        {
            var Table = new Csv();
            var Row = Table.AppendRow();
            // Assigning column 2 of an empty row widens it to three fields, as Count shows on
            // read-back.
            Table[Row][2] = new Cell { AsString = "x,y" };
            var FileName = Path.GetTempFileName();
            Csv.WriteToFile(Table, FileName);

            var Back = Csv.ReadFromFile(FileName);
            // The temp file is deleted before any assertion, so a failing assertion does not leave
            // it behind.
            File.Delete(FileName);
            Assert.Equal(3, Back[0].Count);
            Assert.Equal("x,y", Back[0][2].AsString);
        }
    }
}
