using Xunit;

namespace Tests
{
    public class SmokeTests
    {
        [Fact]
        public void BuildRuns() { Assert.True(true); }
    }
}
