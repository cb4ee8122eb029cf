/*
 * Checks the JalsaLia data import and DataTag's stored series. Delimited text logs and a
 * hand-built dBase III file are written to a per-test temporary folder and handed to DataParser.
 * The tests check the tags it returns, the time-column result and the error messages. The DataTag
 * tests fill tags through AddPoint at fixed times from LoopData.Start, then check the running
 * statistics, the value lookup and the dropping of old points once the capacity is reached.
 */
using System;
using System.IO;
using System.Text;
using JalsaLia;
using Xunit;

namespace Tests.JalsaLiaTests
{
    public class DataTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "jalsalia-tests-" + Guid.NewGuid().ToString("N"));

        public DataTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>
        /// Writes a text file into the test folder and returns its full path. The System.IO prefix
        /// is needed because this method is itself named File.
        /// </summary>
        private string File(string name, string text)
        {
            string path = Path.Combine(dir, name);
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void DelimitedLogWithDatesImportsOneTagPerValueColumn()
        {
            string file = File("log.csv",
                "Time,PV,CO\n" +
                "2020-01-01 08:00:00,20.5,50\n" +
                "2020-01-01 08:00:01,21.5,55\n" +
                "2020-01-01 08:00:02,22.5,52\n" +
                "2020-01-01 08:00:03,21,51\n");

            DataParser.TryThis(file, out DataTag[] tags, out int floatTime);

            // The test expects -1 when the time column holds dates rather than numbers.
            Assert.Equal(-1, floatTime);
            Assert.Equal(2, tags.Length);
            Assert.Equal(4, tags[0].nPoints);
            Assert.Equal(22.5f, (float)tags[0].data[2]);
            Assert.Equal(55f, (float)tags[1].data[1]);
            // Every tag carries the date column as its timestamps, here the fourth row at
            // 08:00:03.
            Assert.Equal(new DateTime(2020, 1, 1, 8, 0, 3), tags[1].TimeStamp[3]);

            // two rising number columns before the dates: the dates are still the time axis
            file = File("counted.csv",
                "Sample,Count,Time,PV\n" +
                "1,100,2020-01-01 08:00:00,20.5\n" +
                "2,101,2020-01-01 08:00:01,21.5\n" +
                "3,102,2020-01-01 08:00:02,22.5\n" +
                "4,103,2020-01-01 08:00:03,21\n");

            DataParser.TryThis(file, out tags, out floatTime);

            Assert.Equal(-1, floatTime);
            // Sample, Count and PV become three value tags, with the dates still taken as the time
            // axis.
            Assert.Equal(3, tags.Length);
            Assert.Equal(new DateTime(2020, 1, 1, 8, 0, 3), tags[2].TimeStamp[3]);
        }

        [Fact]
        public void DelimitedLogWithNumericTimeTakesTheUnitLine()
        {
            string file = File("log.txt",
                "TIME UNITS MIN\n" +
                "0 20 50\n1 22 50\n2 21 55\n3 23 55\n");

            DataParser.TryThis(file, out DataTag[] tags, out int floatTime);

            // A numeric first column gives a value other than the -1 of date columns, here 2.
            Assert.Equal(2, floatTime);
            Assert.Equal(2, tags.Length);
            Assert.Equal(21f, (float)tags[0].data[2]);
        }

        [Fact]
        public void DelimitedLogsWithoutATimeColumnAreRefused()
        {
            // No column rises from row to row (the first is 1, 3, 2), so the parser finds no time
            // column.
            var e = Assert.Throws<Exception>(() => DataParser.TryThis(File("x.txt", "1 5 3\n3 2 4\n2 6 1\n"), out DataTag[] t, out int f));
            Assert.Equal("No valid time column was found", e.Message);
            e = Assert.Throws<Exception>(() => DataParser.TryThis(File("empty.txt", ""), out DataTag[] t, out int f));
            Assert.Equal("Empty File", e.Message);
        }

        [Fact]
        public void DbfLogImportsNumericFieldsWithDateAndTime()
        {
            string file = Path.Combine(dir, "log.dbf");
            WriteDbf(file, new[] { "20200101080000", "20200101080001", "20200101080002" }, new[] { 20.25, 21.5, 22.75 }, new[] { 50.0, 55.0, 60.0 }, deleted: 1);

            // The second record is marked deleted. The reader is expected to return 2 records, the
            // first and the third.
            int read = DataParser.dbfreader(file, out DataTag[] tags);

            Assert.Equal(2, read);
            Assert.Equal(2, tags.Length);
            Assert.Equal(2, tags[0].nPoints);
            // Index 1 is the third written record (PV 22.75, CO 60, time 08:00:02), which shows
            // the deleted row was skipped.
            Assert.Equal(22.75f, (float)tags[0].data[1]);
            Assert.Equal(60f, (float)tags[1].data[1]);
            Assert.Equal(new DateTime(2020, 1, 1, 8, 0, 2), tags[0].TimeStamp[1]);
        }

        /// <summary>dBase III file with fields DATE (D), TIME (C 8), PV and CO (N 8.2).</summary>
        private static void WriteDbf(string file, string[] stamps, double[] pv, double[] co, int deleted)
        {
            // Name, dBase field type, length and decimal count for each of the four fields.
            var fields = new[] { ("DATE", 'D', 8, 0), ("TIME", 'C', 8, 0), ("PV", 'N', 8, 2), ("CO", 'N', 8, 2) };
            // Header size is 161 bytes: a 32-byte file header, 32 bytes per field descriptor and
            // one terminator byte. Record size is 33 bytes: a deletion flag plus four 8-byte
            // fields.
            int headerLength = 32 + 32 * fields.Length + 1, recordLength = 1 + 8 + 8 + 8 + 8;
            using (var w = new BinaryWriter(System.IO.File.Create(file)))
            {
                // The dBase III version byte and three last-update date bytes.
                w.Write((byte)3); w.Write((byte)120); w.Write((byte)1); w.Write((byte)1);
                // Record count as a 4-byte integer, then header and record lengths as 2-byte
                // values. With the 20 reserved bytes that follow, the file header comes to 32
                // bytes.
                w.Write(stamps.Length); w.Write((short)headerLength); w.Write((short)recordLength);
                w.Write(new byte[20]);
                foreach (var f in fields)
                {
                    // Each descriptor is 32 bytes: an 11-byte zero-padded name, the type, 4
                    // reserved bytes, the length, the decimal count and 14 reserved bytes.
                    var name = new byte[11];
                    Encoding.ASCII.GetBytes(f.Item1).CopyTo(name, 0);
                    w.Write(name); w.Write((byte)f.Item2); w.Write(new byte[4]);
                    w.Write((byte)f.Item3); w.Write((byte)f.Item4); w.Write(new byte[14]);
                }
                // 0x0D ends the field descriptors.
                w.Write((byte)0x0D);
                for (int i = 0; i < stamps.Length; i++)
                {
                    string s = stamps[i];
                    // For example, 20200101080001 becomes 20200101 for DATE and 08:00:01 for TIME,
                    // after a space or, for a deleted row, an asterisk. Values are written with
                    // invariant culture so the decimal point does not depend on the machine's
                    // locale.
                    string rec = (i == deleted ? "*" : " ") + s.Substring(0, 8) + s.Substring(8, 2) + ":" + s.Substring(10, 2) + ":" + s.Substring(12, 2)
                        + pv[i].ToString("F2", System.Globalization.CultureInfo.InvariantCulture).PadLeft(8)
                        + co[i].ToString("F2", System.Globalization.CultureInfo.InvariantCulture).PadLeft(8);
                    w.Write(Encoding.ASCII.GetBytes(rec));
                }
                // 0x1A marks the end of the file.
                w.Write((byte)0x1A);
            }
        }

        [Fact]
        public void DataTagKeepsItsStatistics()
        {
            var tag = new DataTag(0, "PV", 0, 10);
            float[] values = { 1, 3, 3, 2, 4 };
            for (int i = 0; i < values.Length; i++)
                tag.AddPoint(values[i], LoopData.Start.AddHours(i));

            Assert.Equal(1f, tag.Min);
            Assert.Equal(4f, tag.Max);
            // Mean of 1, 3, 3, 2, 4 is 13 / 5 = 2.6.
            Assert.Equal(2.6f, tag.Average, 4);
            // The squared deviations sum to 5.2. Dividing by n - 1 = 4 gives the expected 1.3, so
            // the variance is the sample variance.
            Assert.Equal(1.3f, tag.Variance, 4);
            Assert.Equal((float)Math.Sqrt(1.3), tag.StandardDeviation, 4);
            // Steps of 2, 0, 1 and 2 total 5 over the 4 hours between the first and last points.
            Assert.Equal(5f / 4, tag.Travel, 4);       // movement per hour
            // Direction goes up, flat, down, up, so it changes twice over 4 hours.
            Assert.Equal(2f / 4, tag.Reversals, 4);    // direction changes per hour
            // The time 3.4 h falls between the samples at hours 3 and 4. The test expects the
            // sample at index 3.
            Assert.Equal(2f, (float)tag.FindValue(LoopData.Start.AddHours(3.4), out int index));
            Assert.Equal(3, index);
        }

        [Fact]
        public void DataTagDropsTheOldestPointWhenFull()
        {
            var tag = new DataTag(0, "PV", 0, 3);
            float[] values = { 9, 1, 2, 3 };
            for (int i = 0; i < values.Length; i++)
                tag.AddPoint(values[i], LoopData.Start.AddSeconds(i));

            Assert.Equal(3, tag.nPoints);
            // Capacity 3 with four points drops the 9, leaving 1, 2, 3. The maximum and mean then
            // leave out the 9 as well.
            Assert.Equal(1f, (float)tag.data[0]);
            Assert.Equal(3f, tag.Max);
            Assert.Equal(2f, tag.Average, 4);
            // A lookup on a tag with no points gives NaN.
            Assert.True(double.IsNaN((double)new DataTag(0, "empty", 0, 3).FindValue(LoopData.Start)));

            // a lower limit drops the oldest points, and the lists and statistics follow
            tag.MaxPoints = 2;
            tag.AddPoint(5f, LoopData.Start.AddSeconds(4));
            Assert.Equal(2, tag.nPoints);
            Assert.Equal(2, tag.Status.Count);
            Assert.Equal(LoopData.Start.AddSeconds(4), tag.TimeStamp[1]);
            // After the limit drops to 2 and 5 is added, only 3 and 5 remain, with mean 4. The
            // status and timestamp lists shrink with the data.
            Assert.Equal(4f, tag.Average, 4);

            // text points count and leave the same way
            var modes = new DataTag(0, "MODE", 0, 2);
            foreach (string m in new[] { "AUTO", "MAN", "CAS" })
                modes.AddPoint(m, LoopData.Start);
            Assert.Equal(2, modes.nPoints);
            // Text points follow the same capacity: with room for two, AUTO is dropped, leaving
            // MAN and CAS.
            Assert.Equal("MAN", modes.data[0]);
        }
    }
}
