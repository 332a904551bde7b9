using Xunit;

namespace PWR.Tests
{
    public class BuildTests
    {
        [Fact]
        public void Builds() { Assert.True(true); }
    }
}
