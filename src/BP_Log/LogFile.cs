using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Fennovel.BP.BP_Log
{
    /// <summary>
    /// A text log of live values: a header line with "Time" and one column name per logged row,
    /// then one line per WriteLine with the time and the values. Each value is padded to the width
    /// of its column name, so the columns line up while no value is wider than its name.
    /// </summary>
    internal class LogFile
    {
        private const string TimeFormat = "yyyy/MM/dd HH:mm:ss";
        private const int TimeWidth = 24;

        private readonly StreamWriter writer;
        private readonly int[] widths;

        /// <summary>
        /// Creates or overwrites the file and writes the header. The file stays readable by
        /// others while it is written, and every line reaches the disk at once.
        /// </summary>
        public LogFile(string fileName, IList<string> names)
        {
            writer = new StreamWriter(new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read));
            writer.AutoFlush = true;
            widths = names.Select(x => x.Length).ToArray();
            writer.WriteLine("Time".PadRight(TimeWidth) + string.Concat(names));
        }

        /// <summary>
        /// values must be in the order of the header's names.
        /// </summary>
        public void WriteLine(DateTime time, IList<string> values)
        {
            writer.WriteLine(time.ToString(TimeFormat).PadRight(TimeWidth) + string.Concat(values.Select((x, i) => x.PadRight(widths[i]))));
        }

        public void Close()
        {
            writer.Close();
        }
    }
}
