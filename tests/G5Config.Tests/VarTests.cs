using System;
using System.Globalization;
using Xunit;

namespace G5Config.Tests
{
    /// <summary>
    /// The parts' own Var helpers: Max and Min over the items that pass a condition, and Nval given a provider.
    /// </summary>
    public class VarTests
    {
        [Fact]
        public void MaxAndMinCountOnlyTheItemsThatPass()
        {
            // The first item fails each time; the passing ones all lie on the other side of 0.
            int[] negatives = { 7, -5, -3, -9 }, positives = { -1, 5, 3, 9 };
            Func<int, int> same = value => value;
            Func<int, bool> negative = value => value < 0, positive = value => value > 0;

            Assert.Equal(new[] { -3, -3, -3, -3, -3 }, new[]
            {
                G5Config.Utility.Var.Max(negatives, same, negative), MiraVik.Utility.Var.Max(negatives, same, negative),
                Modbus.Utility.Var.Max(negatives, same, negative), Unit.Var.Max(negatives, same, negative),
                UnitDiscovery2.Utility.Var.Max(negatives, same, negative)
            });
            Assert.Equal(new[] { 3, 3, 3, 3, 3 }, new[]
            {
                G5Config.Utility.Var.Min(positives, same, positive), MiraVik.Utility.Var.Min(positives, same, positive),
                Modbus.Utility.Var.Min(positives, same, positive), Unit.Var.Min(positives, same, positive),
                UnitDiscovery2.Utility.Var.Min(positives, same, positive)
            });
        }

        [Fact]
        public void NvalParsesANumberWithAProvider()
        {
            var invariant = CultureInfo.InvariantCulture;
            Assert.Equal(new[] { 42, 42, 42 }, new[]
            {
                Modbus.Utility.Var.Nval<int>("42", null, invariant), Unit.Var.Nval<int>("42", null, invariant),
                UnitDiscovery2.Utility.Var.Nval<int>("42", null, invariant)
            });
        }
    }
}
