/*
 * Specifies FirmwareVersion through xUnit facts on parsing two to five dotted fields, constructor
 * argument checks, printing, ordering, equality with hashing, and cloning. A field not given reads
 * as -1, and much of the behaviour follows from it: printing stops at the first -1, ordering puts
 * -1 before 0, and "1.2" is not equal to "1.2.0". Malformed text yields null rather than an
 * exception, but a null string throws.
 */
using System;
using System.Collections.Generic;
using IXVEVO;
using Xunit;

namespace IXVEVO.Tests
{
    public class FirmwareVersionTests
    {
        [Fact]
        public void ParseReadsTwoToFiveFieldsAndRejectsMalformedInput()
        {
            FirmwareVersion v = FirmwareVersion.Parse("1.2.3");
            // Fields beyond those in the text read as -1, so "1.2.3" leaves Revision and Optional
            // at -1.
            Assert.Equal(new[] { 1, 2, 3, -1, -1 }, new[] { v.Major, v.Minor, v.Build, v.Revision, v.Optional });
            Assert.Equal("1.2", new FirmwareVersion("1.2").ToString());
            Assert.Equal("1.2.3.4.5", new FirmwareVersion("1.2.3.4.5").ToString());

            FirmwareVersion parsed;
            Assert.True(FirmwareVersion.TryParse("1.2.3.4", out parsed));
            Assert.Equal(new FirmwareVersion(1, 2, 3, 4), parsed);

            // The cases are one field, an empty field, a trailing dot, six fields, a negative
            // field and a field above int.MaxValue. Each makes TryParse return false with a null
            // result, and Parse return null.
            foreach (string bad in new[] { "1", "1..2", "1.2.", "1.2.3.4.5.6", "1.-2", "1.2147483648" })
            {
                Assert.False(FirmwareVersion.TryParse(bad, out parsed), bad);
                Assert.Null(parsed);
                Assert.Null(FirmwareVersion.Parse(bad));
            }

            // Unlike malformed text, a null string throws ArgumentNullException from Parse,
            // TryParse and the string constructor.
            Assert.Throws<ArgumentNullException>(() => FirmwareVersion.Parse(null));
            Assert.Throws<ArgumentNullException>(() => FirmwareVersion.TryParse(null, out parsed));
            Assert.Throws<ArgumentNullException>(() => new FirmwareVersion((string)null));
        }

        [Fact]
        public void ConstructorsRejectANegativeFieldByName()
        {
            // Every constructor arity is tried with -1 in each position in turn, and names gives,
            // in the same order, the ParamName the thrown ArgumentOutOfRangeException must carry.
            Action[] calls =
            {
                () => new FirmwareVersion(-1, 0), () => new FirmwareVersion(0, -1),
                () => new FirmwareVersion(-1, 0, 0), () => new FirmwareVersion(0, -1, 0), () => new FirmwareVersion(0, 0, -1),
                () => new FirmwareVersion(-1, 0, 0, 0), () => new FirmwareVersion(0, -1, 0, 0),
                () => new FirmwareVersion(0, 0, -1, 0), () => new FirmwareVersion(0, 0, 0, -1),
                () => new FirmwareVersion(-1, 0, 0, 0, 0), () => new FirmwareVersion(0, -1, 0, 0, 0),
                () => new FirmwareVersion(0, 0, -1, 0, 0), () => new FirmwareVersion(0, 0, 0, -1, 0),
                () => new FirmwareVersion(0, 0, 0, 0, -1),
            };
            string[] names =
            {
                "major", "minor",
                "major", "minor", "build",
                "major", "minor", "build", "revision",
                "major", "minor", "build", "revision", "optional",
            };
            for (int i = 0; i < calls.Length; i++)
                Assert.Equal(names[i], Assert.Throws<ArgumentOutOfRangeException>(calls[i]).ParamName);
        }

        [Fact]
        public void ToStringPrintsUpToTheFirstAbsentField()
        {
            Assert.Equal("0.0", new FirmwareVersion().ToString());
            Assert.Equal("1.2.3", new FirmwareVersion(1, 2, 3).ToString());
            Assert.Equal("1.2.3.4", new FirmwareVersion(1, 2, 3, 4).ToString());
            // Optional is set while Revision stays -1, yet printing still stops at Build, giving
            // "1.2.3".
            FirmwareVersion gap = new FirmwareVersion(1, 2, 3) { Optional = 7 };
            Assert.Equal("1.2.3", gap.ToString());

            FirmwareVersion full = new FirmwareVersion(1, 2, 3, 4, 5);
            // ToString(n) prints the first n fields, and n of 0 gives an empty string.
            string[] expected = { "", "1", "1.2", "1.2.3", "1.2.3.4", "1.2.3.4.5" };
            for (int n = 0; n <= 5; n++)
                Assert.Equal(expected[n], full.ToString(n));

            // Asking for more fields than are set, or for a count outside 0 to 5, throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => new FirmwareVersion(1, 2).ToString(3));
            Assert.Throws<ArgumentException>(() => new FirmwareVersion(1, 2, 3).ToString(4));
            Assert.Throws<ArgumentException>(() => new FirmwareVersion(1, 2, 3, 4).ToString(5));
            Assert.Throws<ArgumentException>(() => full.ToString(6));
            Assert.Throws<ArgumentException>(() => full.ToString(-1));
        }

        [Fact]
        public void VersionsOrderFieldByFieldWithAbsentFieldsFirst()
        {
            // The strings are in ascending order, so comparing indices gives the expected result.
            // "1.2" precedes "1.2.0" because its absent Build (-1) is below 0, and "1.2.1"
            // precedes "1.10" because 2 is below 10 numerically.
            string[] ascending = { "1.2", "1.2.0", "1.2.1", "1.10", "1.10.0.0", "1.10.0.0.1" };
            FirmwareVersion[] versions = Array.ConvertAll(ascending, FirmwareVersion.Parse);
            for (int i = 0; i < versions.Length; i++)
            {
                for (int j = 0; j < versions.Length; j++)
                {
                    FirmwareVersion a = versions[i];
                    FirmwareVersion b = versions[j];
                    // The expected value comes from int.CompareTo on the indices, and Assert.Equal
                    // demands that same number from FirmwareVersion.CompareTo, not just the same
                    // sign.
                    int expected = i.CompareTo(j);
                    Assert.Equal(expected, a.CompareTo(b));
                    Assert.Equal(expected, a.CompareTo((object)b));
                    Assert.Equal(expected < 0, a < b);
                    Assert.Equal(expected <= 0, a <= b);
                    Assert.Equal(expected > 0, a > b);
                    Assert.Equal(expected >= 0, a >= b);
                }
            }

            // Reversing first means Sort has to reorder every element through CompareTo.
            List<FirmwareVersion> list = new List<FirmwareVersion>(versions);
            list.Reverse();
            list.Sort();
            Assert.Equal(ascending, list.ConvertAll(v => v.ToString()));

            FirmwareVersion one = new FirmwareVersion(1, 0);
            // Any version compares greater than null. Of the operators, only a non-null left
            // operand with < accepts null: a null left operand, or null on the right of > or >=,
            // throws ArgumentNullException. Comparing against a string throws ArgumentException.
            Assert.Equal(1, one.CompareTo((FirmwareVersion)null));
            Assert.Equal(1, one.CompareTo((object)null));
            Assert.False(one < null);
            Assert.Throws<ArgumentException>(() => one.CompareTo("1.0"));
            Assert.Throws<ArgumentNullException>(() => null < one);
            Assert.Throws<ArgumentNullException>(() => null <= one);
            Assert.Throws<ArgumentNullException>(() => one > null);
            Assert.Throws<ArgumentNullException>(() => one >= null);
        }

        [Fact]
        public void EqualVersionsMatchAndHashAlike()
        {
            FirmwareVersion a = new FirmwareVersion(1, 2, 3, 4, 5);
            FirmwareVersion b = FirmwareVersion.Parse("1.2.3.4.5");
            Assert.True(a == b);
            Assert.False(a != b);
            Assert.True(a.Equals(b));
            Assert.True(a.Equals((object)b));
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
            Assert.Single(new HashSet<FirmwareVersion> { a, b });

            // Absent and zero fields also differ for equality, so 1.2 and 1.2.0 are unequal.
            FirmwareVersion shortForm = new FirmwareVersion(1, 2);
            FirmwareVersion zeroBuild = new FirmwareVersion(1, 2, 0);
            Assert.True(shortForm != zeroBuild);
            Assert.False(shortForm.Equals(zeroBuild));
            Assert.False(shortForm.Equals((object)zeroBuild));
            Assert.False(a.Equals(new FirmwareVersion(1, 2, 3, 4, 6)));
            Assert.False(a.Equals((object)new FirmwareVersion(1, 2, 3, 4, 6)));

            Assert.False(a == null);
            Assert.False(a.Equals((FirmwareVersion)null));
            Assert.False(a.Equals("1.2.3.4.5"));
            Assert.True((FirmwareVersion)null == null);
        }

        [Fact]
        public void CloneIsAnIndependentEqualCopy()
        {
            FirmwareVersion original = new FirmwareVersion(1, 2, 3, 4);
            // Clone returns object, hence the cast. The copy must be a distinct instance with
            // equal fields, Optional still -1.
            FirmwareVersion copy = (FirmwareVersion)original.Clone();
            Assert.NotSame(original, copy);
            Assert.Equal(original, copy);
            Assert.Equal(-1, copy.Optional);
            Assert.Equal("1.2.3.4", copy.ToString());

            // Changing the copy leaves the original untouched, and the two then compare unequal.
            copy.Optional = 9;
            Assert.Equal(-1, original.Optional);
            Assert.NotEqual(original, copy);
        }
    }
}
