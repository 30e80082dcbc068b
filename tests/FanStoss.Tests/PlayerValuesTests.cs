/*
 * Pins the results of the PlayerValues calculations at fixed inputs. Randomised results are
 * sampled 20 times and checked against bounds. Form values run from 0 to 120, and motivation, play
 * practice and stamina run from 0 to 100. A value past its range, or a negative count, throws
 * ArgumentOutOfRangeException.
 */
using System;
using Xunit;

namespace FanStoss.Tests
{
    public class PlayerValuesTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so no state carries over between
        /// tests.
        /// </summary>
        private readonly PlayerValues.PlayerValues Values = new PlayerValues.PlayerValues();

        [Fact]
        public void MarketvalueOfBasicStrengthZero()
        {
            Assert.Equal(95, Values.CalculateMarketvalue(0, 0));
        }

        [Fact]
        public void MarketvalueAndSalaryFollowTheTables()
        {
            Assert.Equal(82500, Values.CalculateMarketvalue(50, 0));
            Assert.Equal(220000, Values.CalculateMarketvalue(50, 100));
            Assert.InRange(Values.CalculateSalary(50), 45000, 55000);
        }

        [Fact]
        public void StakeStrengthRules()
        {
            // The arguments are basic strength, daily form, basic form, motivation, play practice
            // and stamina, the order the squad test uses. With both forms at 100, motivation at 95
            // and practice and stamina at 90, the result equals the basic strength of 60. Stamina
            // of 40 pulls it below.
            Assert.Equal(60f, Values.CalculateStakeStrength(60, 100, 100, 95, 90, 90), 3);
            Assert.True(Values.CalculateStakeStrength(60, 100, 100, 95, 90, 40) < 60);
            Assert.Throws<ArgumentOutOfRangeException>(() => Values.CalculateStakeStrength(60, 121, 100, 95, 90, 90));
            Assert.Throws<ArgumentOutOfRangeException>(() => Values.CalculateStakeStrength(60, 100, 121, 95, 90, 90));
            Assert.Throws<ArgumentOutOfRangeException>(() => Values.CalculateStakeStrength(60, 100, 100, 101, 90, 90));
            Assert.Throws<ArgumentOutOfRangeException>(() => Values.CalculateStakeStrength(60, 100, 100, 95, 101, 90));
            Assert.Throws<ArgumentOutOfRangeException>(() => Values.CalculateStakeStrength(60, 100, 100, 95, 90, 101));
        }

        [Fact]
        public void FormRules()
        {
            // A daily form 20 above a basic form of 60 gives 90, and one 20 below 80 gives 50.
            // Results are kept within 0 to 120.
            Assert.Equal(90, Values.CalculateBasicForm(80, 60));
            Assert.Equal(50, Values.CalculateBasicForm(60, 80));
            Assert.Equal(120, Values.CalculateBasicForm(120, 0));
            Assert.Equal(0, Values.CalculateBasicForm(0, 120));
            Assert.Throws<ArgumentOutOfRangeException>(() => Values.CalculateBasicForm(121, 100));
            Assert.Throws<ArgumentOutOfRangeException>(() => Values.CalculateBasicForm(100, 121));

            for (int i = 0; i < 20; i++)
            {
                // Daily form falls between the two inputs, for example 90 to 100. Equal inputs at
                // either end of the range allow up to 5 of movement toward the middle.
                Assert.InRange(Values.CalculateDailyForm(100, 90), 90, 100);
                Assert.InRange(Values.CalculateDailyForm(120, 120), 115, 120);
                Assert.InRange(Values.CalculateDailyForm(0, 0), 0, 5);
            }
            Assert.Throws<ArgumentOutOfRangeException>(() => Values.CalculateDailyForm(121, 100));
            Assert.Throws<ArgumentOutOfRangeException>(() => Values.CalculateDailyForm(100, 121));
        }

        [Fact]
        public void PlaypraxisMotivationAndStaminaRules()
        {
            Assert.Equal(52, Values.CalculatePlaypraxis(true, 50));
            Assert.Equal(100, Values.CalculatePlaypraxis(true, 99));
            Assert.Equal(50, Values.CalculatePlaypraxis(false, 50));
            Assert.Throws<ArgumentOutOfRangeException>(() => Values.CalculatePlaypraxis(true, 101));

            // In these examples, 4 in the second argument adds 1 and results cap at 100. With 5 in
            // the third argument, 50 stays 50, while 6 removes 1; results do not drop below 0.
            Assert.Equal(51, Values.CalculateMotivation(true, 4, 0, 50));
            Assert.Equal(100, Values.CalculateMotivation(true, 10, 0, 99));
            Assert.Equal(50, Values.CalculateMotivation(false, 0, 5, 50));
            Assert.Equal(49, Values.CalculateMotivation(false, 0, 6, 50));
            Assert.Equal(0, Values.CalculateMotivation(false, 0, 100, 5));
            Assert.Throws<ArgumentOutOfRangeException>(() => Values.CalculateMotivation(true, 0, 0, 101));
            Assert.Throws<ArgumentOutOfRangeException>(() => Values.CalculateMotivation(true, -1, 0, 50));
            Assert.Throws<ArgumentOutOfRangeException>(() => Values.CalculateMotivation(true, 0, -1, 50));

            for (int i = 0; i < 20; i++)
            {
                // With both flags true, stamina drops by 12 to 16 and not below 0; with only the
                // first true, it rises by up to 2; 100 stays 100.
                Assert.InRange(Values.CalculateStamina(true, true, 50), 34, 38);
                Assert.Equal(0, Values.CalculateStamina(true, true, 10));
                Assert.InRange(Values.CalculateStamina(true, false, 50), 50, 52);
                Assert.Equal(100, Values.CalculateStamina(false, false, 100));
            }
            Assert.Throws<ArgumentOutOfRangeException>(() => Values.CalculateStamina(false, false, 101));
        }
    }
}
