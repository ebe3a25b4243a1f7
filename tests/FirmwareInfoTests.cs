/*
 * Checks with xUnit that two FirmwareInfo values are equal exactly when Name, Result, Version,
 * Date and ErrorMsg all match. Sample returns identical values on each call, so the test can alter
 * one field per copy and compare it against an untouched one.
 */
using System;
using IXVEVO;
using Xunit;

namespace IXVEVO.Tests
{
    public class FirmwareInfoTests
    {
        private static FirmwareInfo Sample()
        {
            return new FirmwareInfo
            {
                Name = "Dock",
                Result = HPFI_RESULT.SUCCESS_REBOOT,
                Version = new FirmwareVersion(1, 2, 3),
                Date = new DateTime(2024, 5, 6),
                ErrorMsg = "reboot needed"
            };
        }

        [Fact]
        public void FirmwareInfoIsComparedByValue()
        {
            // Two separate Sample results must match through ==, Equals(object) and GetHashCode.
            FirmwareInfo a = Sample();
            FirmwareInfo b = Sample();
            Assert.True(a == b);
            Assert.True(a.Equals((object)b));
            Assert.Equal(a.GetHashCode(), b.GetHashCode());

            // Each element differs in one field, so every field is shown to count toward equality,
            // including ErrorMsg becoming null.
            FirmwareInfo[] changed = { Sample(), Sample(), Sample(), Sample(), Sample() };
            changed[0].Name = "Hub";
            changed[1].Result = HPFI_RESULT.FAILED;
            changed[2].Version = new FirmwareVersion(1, 2, 4);
            changed[3].Date = new DateTime(2024, 5, 7);
            changed[4].ErrorMsg = null;
            foreach (FirmwareInfo c in changed)
            {
                Assert.True(a != c);
                Assert.False(a.Equals((object)c));
            }

            // A null Version equals another null Version but differs from a set one, whichever
            // side it is on.
            FirmwareInfo noVersion = Sample();
            noVersion.Version = null;
            FirmwareInfo alsoNoVersion = Sample();
            alsoNoVersion.Version = null;
            Assert.True(noVersion == alsoNoVersion);
            Assert.Equal(noVersion.GetHashCode(), alsoNoVersion.GetHashCode());
            Assert.True(noVersion != a);
            Assert.True(a != noVersion);

            Assert.False(a.Equals(null));
            Assert.False(a.Equals("Dock"));
            Assert.True(default(FirmwareInfo) == new FirmwareInfo());
        }
    }
}
