using System.IO;

namespace Tests
{
    /// <summary>Builds fixed-width text exports in temporary files.</summary>
    public static class Exports
    {
        /// <summary>The value padded or cut to the field's width.</summary>
        public static string F(object value, int width) => value.ToString().PadRight(width).Substring(0, width);

        public static string Write(params string[] lines)
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            return path;
        }
    }
}
