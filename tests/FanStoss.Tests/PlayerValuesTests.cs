using Xunit;

namespace FanStoss.Tests
{
    public class PlayerValuesTests
    {
        [Fact]
        public void MarketvalueOfBasicStrengthZero()
        {
            Assert.Equal(95, new PlayerValues.PlayerValues().CalculateMarketvalue(0, 0));
        }
    }
}
