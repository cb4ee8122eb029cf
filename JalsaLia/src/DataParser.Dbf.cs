using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace JalsaLia
{
    public partial class DataParser
    {
        /// <summary>
        /// Reads a dBASE III .DBF log. Each numeric (N or F) field becomes a DataTag. The time of a
        /// record comes from its date field (D, YYYYMMDD) plus the first character field that reads
        /// as a time of day, or from a DateTime field (T or @: julian day and milliseconds), or from a
        /// character field that reads as a whole date and time. Deleted records are skipped. With
        /// fieldNames the tags take the field names, otherwise they are named by position like TryThis.
        /// Returns the number of records read.
        /// </summary>
        public static int dbfreader(string filename, out DataTag[] outTags, bool fieldNames)
        {
            byte[] file = File.ReadAllBytes(filename);
            if (file.Length < 32)
                throw new Exception("Not a DBF file");
            int nRecords = BitConverter.ToInt32(file, 4);
            int headerLength = BitConverter.ToUInt16(file, 8);
            int recordLength = BitConverter.ToUInt16(file, 10);

            List<string> names = new List<string>();
            List<char> types = new List<char>();
            List<int> offsets = new List<int>();
            List<int> lengths = new List<int>();
            int offset = 1;
            for (int p = 32; p + 32 <= headerLength && file[p] != 0x0D; p += 32)
            {
                names.Add(Encoding.ASCII.GetString(file, p, 11).TrimEnd('\0', ' '));
                types.Add((char)file[p + 11]);
                offsets.Add(offset);
                lengths.Add(file[p + 16]);
                offset += file[p + 16];
            }

            List<int> numeric = new List<int>();
            int dateField = -1, timeField = -1, dateTimeField = -1;
            for (int i = 0; i < types.Count; i++)
            {
                if (types[i] == 'N' || types[i] == 'F')
                    numeric.Add(i);
                else if (types[i] == 'D' && dateField < 0)
                    dateField = i;
                else if ((types[i] == 'T' || types[i] == '@') && dateTimeField < 0)
                    dateTimeField = i;
            }
            // A character field is taken as the time when its first record reads as one.
            int first = headerLength;
            for (int i = 0; i < types.Count && timeField < 0 && first + recordLength <= file.Length; i++)
            {
                TimeSpan ts;
                DateTime dt;
                string s = Field(file, first, offsets[i], lengths[i]);
                if (types[i] == 'C' && (TimeSpan.TryParse(s, out ts) || DateTime.TryParse(s, out dt)))
                    timeField = i;
            }
            if (dateField < 0 && timeField < 0 && dateTimeField < 0)
                throw new Exception("No valid time column was found");

            outTags = new DataTag[numeric.Count];
            for (int j = 0; j < numeric.Count; j++)
                outTags[j] = new DataTag(0, fieldNames ? names[numeric[j]] : j.ToString(), 0, Math.Max(1, nRecords));

            int read = 0;
            for (int r = 0; r < nRecords; r++)
            {
                int start = headerLength + r * recordLength;
                if (start + recordLength > file.Length)
                    break;
                if (file[start] == (byte)'*')
                    continue;

                DateTime time = DateTime.MinValue;
                if (dateTimeField >= 0)
                {
                    int day = BitConverter.ToInt32(file, start + offsets[dateTimeField]);
                    int ms = BitConverter.ToInt32(file, start + offsets[dateTimeField] + 4);
                    // Julian day 2415019 is 1899-12-30, the OLE date origin.
                    time = DateTime.FromOADate(day - 2415019).AddMilliseconds(ms);
                }
                else
                {
                    if (dateField >= 0)
                        time = DateTime.ParseExact(Field(file, start, offsets[dateField], lengths[dateField]), "yyyyMMdd", CultureInfo.InvariantCulture);
                    if (timeField >= 0)
                    {
                        string s = Field(file, start, offsets[timeField], lengths[timeField]);
                        TimeSpan ts;
                        if (TimeSpan.TryParse(s, out ts))
                            time = time.Date + ts;
                        else
                            time = DateTime.Parse(s);
                    }
                }

                for (int j = 0; j < numeric.Count; j++)
                {
                    double v;
                    if (double.TryParse(Field(file, start, offsets[numeric[j]], lengths[numeric[j]]), NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                        outTags[j].AddPoint(v, time);
                }
                read++;
            }
            return read;
        }

        private static string Field(byte[] file, int record, int offset, int length)
        {
            return Encoding.ASCII.GetString(file, record + offset, length).Trim('\0', ' ');
        }
    }
}
