/*
 * Reads a delimited text file of time series, finds the line layout shared by the most rows of
 * more than two fields, picks one date or number column as the time axis, and returns each other
 * numeric column as a DataTag of time-stamped points. Each line becomes a signature string with
 * one letter per token, and the rows sharing the commonest signature form the group that all later
 * parsing reads. Columns judged to run in one direction become contender entries, which are ranked
 * to choose the time column. If none qualifies, a multi-token date is shortened and the search
 * repeats.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace JalsaLia
{
    public partial class DataParser
    {

        /// <summary>
        /// Ranks a one-direction column as a time-column choice: a date column outranks a numeric
        /// one, then ascending outranks descending, then the leftmost column wins. column indexes
        /// the parsed-column array, which counts only date and number fields, not raw tokens.
        /// </summary>
        private class contender : IComparable
        {
            public System.TypeCode type;
            public bool ascending;
            public int column;

            public contender(System.TypeCode type, bool ascending, int column)
            {
                this.type = type;
                this.ascending = ascending;
                this.column = column;
            }

            /// <summary>
            /// Returns 1 when this entry ranks higher and -1 otherwise, never 0, so an entry
            /// compared with itself also gives -1. Example: for two ascending DateTime entries at
            /// columns 0 and 2, column 0 against column 2 gives 1.
            /// </summary>
            public int CompareTo(object o)
            {
                contender c = (contender)o;
                if (c.type == type)
                {
                    if (c.ascending == ascending)
                    {
                        if (column < c.column)
                            return 1;
                        else
                            return -1;
                    }
                    else
                    {
                        return ascending ? 1 : -1;
                    }
                }
                else
                {
                    // The types differ here, so this entry's own type alone decides, and DateTime
                    // ranks higher.
                    return (type == TypeCode.DateTime) ? 1 : -1;
                }
            }
        }

        public static void TryThis(string filename, out DataTag[] outTags, out int floatTime)
        {
            List<string[]> lines = new List<string[]>();

            // Empty fields between separators are dropped, so ",," or several spaces act as one
            // separator.
            char[] seps = { ' ', '\t', ';', ',' };

            using (StreamReader sr = new StreamReader(filename))
            {
                while (!sr.EndOfStream)
                {
                    lines.Add(sr.ReadLine().Split(seps, StringSplitOptions.RemoveEmptyEntries));
                }
            }
            if (lines.Count == 0)
            {
                throw new Exception("Empty File");
            }

            Hashtable GroupByFormat = new Hashtable();

            DateTime d;
            float f;
            for (int i = 0; i < lines.Count; i++)
            {
                // m is the line's signature: F for a number, D for the start of a date, + for each
                // later token joined into that date, O for anything else. It has one letter per
                // token, so position k of the signature is token k of the line. Both parses use
                // the current culture.
                string m = "";
                string[] line = lines[i];
                int nc = 0;
                for (int j = 0; j < line.Length; j++)
                {
                    string s = line[j];
                    // The number test comes first, so a token that parses both ways counts as F.
                    if (float.TryParse(s, out f))
                    {
                        m += 'F';
                    }
                    else if (DateTime.TryParse(s, out d))
                    {
                        m += 'D';
                        if (j < line.Length - 1)
                        {
                            // Greedily appends following tokens while the joined text still parses
                            // as a date and the new token is not itself a number; j++ skips each
                            // consumed token. Example: a date token, a time token and then a
                            // number give "D+F".
                            for (int k = j + 1; k < line.Length; k++)
                            {
                                s += " " + line[k];
                                if (DateTime.TryParse(s, out d) && !float.TryParse(line[k], out f))
                                {
                                    m += '+';
                                    j++;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        m += 'O';
                    }
                    // nc counts fields, and a joined date counts once.
                    nc++;
                }
                // Only lines with more than two fields are grouped, so lines of one or two fields
                // take no part. The Hashtable maps each signature to an ArrayList of line indices.
                if (nc > 2)
                {
                    if (GroupByFormat.ContainsKey(m))
                    {
                        ((ArrayList)GroupByFormat[m]).Add(i);
                    }
                    else
                    {
                        ArrayList temp = new ArrayList();
                        temp.Add(i);
                        GroupByFormat.Add(m, temp);
                    }
                }
            }
            // Keeps the signature with the most lines; on a tie the one met first in Hashtable
            // order wins, and that order is not defined. If no line qualified, signature stays
            // empty, group is null, and the loop below finds no column and throws.
            int maxcount = 0;
            string signature = "";
            foreach (string sm in GroupByFormat.Keys)
            {
                int ct = ((ArrayList)GroupByFormat[sm]).Count;
                if (ct > maxcount)
                {
                    maxcount = ct;
                    signature = sm;
                }
            }
            ArrayList group = (ArrayList)GroupByFormat[signature];
            // Each pass parses the group again under the current signature and ends in a return, a
            // throw, or a continue after a date was shortened.
            while (true)
            {

                // nv is the number of date and number fields, which is the size of cols.
                int nv = 0;
                for (int k = 0; k < signature.Length; k++)
                {
                    string sm = signature.Substring(k, 1);
                    if (sm == "D" || sm == "F")
                        nv++;
                }
                object[] cols = new object[nv];
                ArrayList candidates = new ArrayList();
                int actCol = 0;
                for (int k = 0; k < signature.Length; k++)
                {
                    bool ascending = false;
                    bool descending = false;
                    string sm = signature.Substring(k, 1);

                    #region Parse Floats

                    if (sm == "F")
                    {
                        float[] parsed = new float[group.Count];
                        for (int j = 0; j < parsed.Length; j++)
                        {
                            // Every token at an F position passed float.TryParse during scanning,
                            // so this Parse reads the same text.
                            parsed[j] = float.Parse(lines[(int)group[j]][k]);
                            if (j != 0)
                            {
                                if (parsed[j] > parsed[j - 1])
                                    ascending = true;
                                else if (parsed[j] < parsed[j - 1])
                                    descending = true;
                            }
                        }
                        // A number column is a contender only when it moved one way at least once
                        // and never the other way; a constant column is not.
                        if (descending ^ ascending)
                            candidates.Add(new contender(TypeCode.Single, ascending, actCol));
                        cols[actCol] = parsed;
                        actCol++;
                        continue;
                    }
                    #endregion
                    int h = k + 1;
                    #region Parse Dates

                    if (sm == "D")
                    {
                        // h moves past the + letters, so tokens k to h-1 are the parts of this
                        // date.
                        for (; h < signature.Length; h++)
                        {
                            if (!(signature.Substring(h, 1) == "+"))
                            {
                                break;
                            }
                        }
                        DateTime[] parsed = new DateTime[group.Count];

                        int ascentCount = 0, descentCount = 0;

                        for (int j = 0; j < parsed.Length; j++)
                        {
                            string dt = "";
                            for (int y = k; y < h; y++)
                            {
                                if (!(y == k))
                                    dt += " ";
                                // Rebuilds the text exactly as it was joined during scanning, with
                                // single spaces between the parts.
                                dt += lines[(int)group[j]][y];
                            }
                            parsed[j] = DateTime.Parse(dt);
                            if (j != 0)
                            {
                                if (parsed[j] > parsed[j - 1])
                                    ascentCount++;
                                else if (parsed[j] < parsed[j - 1])
                                    descentCount++;
                            }
                        }
                        // Unlike numbers, a date column with no descents counts as ascending even
                        // if it never changes. A column with both rises and falls is kept only if
                        // one direction occurs in fewer than 5% of rows, truncated. With 100 rows
                        // the bar is 5, so up to four reversals pass; below 40 rows the bar is at
                        // most 1 and no reversal passes.
                        if (descentCount == 0)
                            ascending = true;
                        else if (ascentCount == 0)
                            descending = true;
                        else if (ascentCount < (int)(.05 * parsed.Length) || descentCount < (int)(.05 * parsed.Length))
                        {
                            // When the first and last values fall on the current date, as
                            // DateTime.Parse gives for text holding only a time of day, the dates
                            // are rebuilt by adding a day at each time-of-day wrap in the main
                            // direction, or subtracting one for descending data. Example: 23:58,
                            // 23:59, 00:01 in a mostly ascending column make the third value fall
                            // on the next day.
                            if (parsed[0].Date == DateTime.Today.Date && parsed[parsed.Length - 1].Date == DateTime.Today.Date)
                            {
                                DateTime rolledDate = DateTime.Today.Date;
                                for (int j = 1; j < parsed.Length; j++)
                                {
                                    if (ascentCount > descentCount && parsed[j].TimeOfDay < parsed[j - 1].TimeOfDay)
                                    {
                                        rolledDate = rolledDate.AddDays(1.0);
                                    }
                                    else if (ascentCount < descentCount && parsed[j].TimeOfDay > parsed[j - 1].TimeOfDay)
                                    {
                                        rolledDate = rolledDate.AddDays(-1.0);
                                    }
                                    parsed[j] = rolledDate + parsed[j].TimeOfDay;
                                }
                            }
                            // The majority direction decides whether or not dates were rolled, and
                            // the counts are not recomputed after rolling; a tie sets descending.
                            ascending = ascentCount > descentCount;
                            descending = !ascending;
                        }

                        // Both flags are false only for reversals in both directions; such a
                        // column is still stored in cols but is not a contender.
                        if (descending ^ ascending)
                            candidates.Add(new contender(TypeCode.DateTime, ascending, actCol));
                        cols[actCol] = parsed;
                        actCol++;
                    }
                    #endregion
                }
                int timecol = -1;
                if (candidates.Count == 0)
                {
                    // With no candidate, the last joined token is retyped as O and the search runs
                    // again with a shorter date.
                    if (signature.Contains("+"))
                    {
                        // An O position is skipped by the parsing above, so that token no longer
                        // feeds any column on the next pass.
                        for (int k = signature.Length - 1; k >= 0; k--)
                        {
                            if (signature.Substring(k, 1) == "+")
                            {
                                signature = signature.Substring(0, k) + "O" + signature.Substring(k + 1, signature.Length - k - 1);
                                break;
                            }
                        }
                        continue;
                    }
                    else
                        throw new Exception("No valid time column was found");
                }
                if (candidates.Count > 1)
                {
                    #region find the best time column using brute force sorting

                    // Bubble sort that swaps when the left entry ranks lower, so the best
                    // contender ends first; candidates.Count - 1 passes suffice.
                    for (int j = 0; j < candidates.Count - 1; j++)
                    {
                        for (int k = 0; k < candidates.Count - 1; k++)
                        {
                            int order = ((contender)candidates[k]).CompareTo(candidates[k + 1]);
                            if (order == -1)
                            {
                                object temp;
                                temp = candidates[k];
                                candidates[k] = candidates[k + 1];
                                candidates[k + 1] = temp;
                            }
                        }
                    }
                    #endregion
                    timecol = ((contender)candidates[0]).column;
                }
                else
                    timecol = ((contender)candidates[0]).column;

                // floattime is true when the chosen column holds numbers rather than dates.
                bool floattime = !(((contender)candidates[0]).type == TypeCode.DateTime);

                floatTime = -1;
                if (floattime)
                {
                    // Looks in the first five lines for a TIME UNITS header, with the first two
                    // tokens compared upper-cased. A third token starting MIL gives 0, SEC gives
                    // 1, H gives 3 and anything else 2. A line that is not such a header also sets
                    // 2, so without a header the result is 2; date time leaves -1.
                    for (int j = 0; j < 5 && j < lines.Count; j++)
                    {
                        if (lines[j].Length >= 3 && lines[j][0].ToUpper() == "TIME" && lines[j][1].ToUpper() == "UNITS")
                        {
                            if (lines[j][2].StartsWith("MIL"))
                                floatTime = 0;
                            else if (lines[j][2].StartsWith("SEC"))
                                floatTime = 1;
                            else if (lines[j][2].StartsWith("H"))
                                floatTime = 3;
                            else
                                floatTime = 2;
                            break;
                        }
                        floatTime = 2;
                    }
                }

                // l counts number columns other than the time column, one per returned tag; date
                // columns other than the time column are not returned.
                int l = 0;
                for (int j = 0; j < cols.Length; j++)
                {
                    if (j != timecol)
                    {
                        if (cols[j].GetType() == typeof(float[]))
                        {
                            l++;
                        }
                    }
                }

                outTags = new DataTag[l];
                int ot_count = 0;
                DateTime[] timeline;
                // Numeric time values are converted as OLE Automation dates, day counts with
                // fractions; the unit code in floatTime does not enter this conversion.
                if (floatTime > -1)
                {
                    float[] floatTimes = (float[])cols[timecol];
                    timeline = new DateTime[floatTimes.Length];
                    for (int i = 0; i < floatTimes.Length; i++)
                    {
                        timeline[i] = DateTime.FromOADate(floatTimes[i]);
                    }
                }
                else
                {
                    timeline = (DateTime[])cols[timecol];
                }
                for (int j = 0; j < cols.Length; j++)
                {
                    if (j != timecol && cols[j].GetType() == typeof(float[]))
                    {
                        float[] y = (float[])cols[j];

                        int count = y.Length;
                        // The second argument is the tag's output index as text, "0", "1" and so
                        // on.
                        outTags[ot_count] = new DataTag(0, ot_count.ToString(), 0, count);

                        // Copy Values
                        for (int i = 0; i < count; i++)
                        {
                            // Row i of every column comes from the same group line, so each value
                            // pairs with its time by index.
                            outTags[ot_count].AddPoint(y[i], timeline[i]);
                        }
                        ot_count++;
                    }
                }
                return;
            }
        }
        /// <summary>
        /// Passes false as the third argument to the three-argument overload and returns its
        /// result.
        /// </summary>
        public static int dbfreader(string filename, out DataTag[] outTags)
        {
            return dbfreader(filename, out outTags, false);
        }
    }
}
