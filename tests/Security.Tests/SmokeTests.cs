using Xunit;

namespace Security.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void BuildRuns() => Assert.True(true);
    }
}
