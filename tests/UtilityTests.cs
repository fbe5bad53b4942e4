/*
 * Checks UnityUtil's countdown formatter and MD5 helper against fixed values.
 */
using UnityEngine;
using Xunit;

public class UtilityTests
{
    [Fact]
    public void J27_countdown_and_md5_of_gb2312_bytes()
    {
        Host.reset();
        // 3725 s is 1 h, 2 min and 5 s. 90000 s is 25 h but shows as 01, so hours wrap at 24.
        Assert.Equal("01:02:05", UnityUtil.getCountdown(3725));
        Assert.Equal("01:00:00", UnityUtil.getCountdown(90000));
        Assert.Equal("00:00:00", UnityUtil.getCountdown(0));
        // "abc" is plain ASCII, so this hash does not depend on the text encoding.
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", UnityUtil.MD5Encrypt("abc"));
        // 白 is B0 D7 in gb2312 (E7 99 BD in UTF-8).
        Assert.Equal(UnityUtil.MD5Encrypt("白"), md5(new byte[] { 0xB0, 0xD7 }));
    }

    private static string md5(byte[] bytes) => System.Convert.ToHexString(System.Security.Cryptography.MD5.HashData(bytes)).ToLowerInvariant();
}
