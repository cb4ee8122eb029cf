using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CalroDor_Logging;
using Xunit;

namespace Tests.Licensing
{
    public class LoggerTests
    {
        [Fact]
        public void LoggerAppendsTimestampedLinesToTheLogFile()
        {
            string marker = Guid.NewGuid().ToString("N");
            ILogger log = new Logger(typeof(LoggerTests));
            log.LogDebugMessage("debug " + marker);
            log.LogException(new InvalidOperationException("failure " + marker));

            string[] roots = {
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) };
            string[] lines = roots
                .Select(r => Path.Combine(Path.Combine(r, "CalroDor"), "Logs"))
                .Where(Directory.Exists)
                .SelectMany(d => Directory.GetFiles(d, "*.log"))
                .SelectMany(File.ReadAllLines)
                .Where(l => l.Contains(marker))
                .ToArray();

            Assert.Equal(2, lines.Length);
            Assert.Matches(new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} DEBUG Tests\.Licensing\.LoggerTests: debug "), lines[0]);
            Assert.Contains("EXCEPTION Tests.Licensing.LoggerTests: System.InvalidOperationException: failure " + marker, lines[1]);
        }
    }
}
