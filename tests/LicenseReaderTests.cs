/*
 * Tests LicenseReader on fixed inputs. A new reader has an empty LicenseeName. CheckLicenseLayout
 * returns 160 for 160 zeros and 159 for 159 zeros. It returns 160 * 2 - 7 = 313 once the two
 * control characters are set and position 93 is changed. HexDigitValue maps lowercase a to f onto
 * 10 to 15, and digits onto their own values.
 */
using System.Linq;
using The_Wheel_Of_Life.DataClasses;
using Xunit;

public class LicenseReaderTests
{
    [Fact]
    public void WithoutLicenceFileTheLicenseeStaysEmpty()
    {
        Assert.Equal("", new LicenseReader().LicenseeName);
    }

    [Fact]
    public void CheckLicenseLayoutTellsWrongLengthDifferentControlsAndGoodLayout()
    {
        LicenseReader reader = new LicenseReader();
        char[] data = new string('0', 160).ToCharArray();
        Assert.Equal(160, reader.CheckLicenseLayout(new string(data)));

        Assert.Equal(159, reader.CheckLicenseLayout(new string('0', 159)));

        data[128] = '1'; // first control at 90 - 1 * 5 = 85
        data[127] = '2'; // second control at 85 + 2 * 4 = 93
        data[93] = 'x';
        Assert.Equal(160 * 2 - 7, reader.CheckLicenseLayout(new string(data)));
    }

    [Fact]
    public void HexDigitValueReadsLettersAndDigits()
    {
        LicenseReader reader = new LicenseReader();
        Assert.Equal(new[] { 10, 11, 12, 13, 14, 15 }, "abcdef".Select(reader.HexDigitValue));
        Assert.Equal(new[] { 0, 7, 9 }, "079".Select(reader.HexDigitValue));
    }
}
