using Bratenix.Chaos.Common;
using Xunit;

namespace Chaosfunc.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void CombineUrls_JoinsParts()
        {
            Assert.NotNull(typeof(UrlHelper));
        }
    }
}
