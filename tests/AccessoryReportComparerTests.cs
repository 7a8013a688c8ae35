using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Report.Binders;
using Xunit;

namespace QUADATO.Harness.Report.Tests
{
    public class AccessoryReportComparerTests
    {
        // A report table in report order (each master followed by its accessories), masters out of
        // name order. Columns: 0 name, 1 part of (ends with the master's name), 2 quantity.
        private static readonly List<string[]> Rows = new List<string[]>
        {
            new[] { "M2", "", "1" },
            new[] { "B2", "X.M2", "1" },
            new[] { "A2", "X.M2", "1" },
            new[] { "A2a", "X.A2", "1" },
            new[] { "M10", "", "1" },
            new[] { "A10", "X.M10", "1" },
            new[] { "Others", "", "" },
            new[] { "M1", "", "1" },
            new[] { "C1", "X.M1", "1" },
        };

        private static string Sort(SortOrder order, List<string[]> rows = null) => string.Join(",",
            new AccessoryReportComparer().SortAccessoryReport((rows ?? Rows).ToList(), order, "Name", 0, 1, 0, 2).Select(r => r[0]));

        [Fact]
        public void Accessories_stay_under_their_masters_and_others_goes_to_the_bottom_end()
        {
            Assert.Equal("M1,C1,M2,A2,A2a,B2,M10,A10,Others", Sort(SortOrder.Ascending));
            Assert.Equal("Others,M10,A10,M2,B2,A2,A2a,M1,C1", Sort(SortOrder.Descending));
            // A master followed by another master, its accessory further down.
            var interleaved = new List<string[]> { new[] { "M2", "", "1" }, new[] { "M1", "", "1" }, new[] { "A1", "X.M1", "1" }, new[] { "A2", "X.M2", "1" } };
            Assert.Equal("M1,A1,M2,A2", Sort(SortOrder.Ascending, interleaved));
        }
    }
}
