namespace Utils.Csv
{
    /// <summary>
    /// One cell of a row. AsString is the plain value; AsFileString is its CSV text, quoted again
    /// where the value holds a comma, a quote or a line end, with inner quotes doubled.
    /// </summary>
    public class Cell
    {
        public string AsString { get; set; } = "";

        public string AsFileString
        {
            get
            {
                var s = AsString ?? "";
                if (s.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0)
                {
                    return "\"" + s.Replace("\"", "\"\"") + "\"";
                }
                return s;
            }
        }
    }
}
