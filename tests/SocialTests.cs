/*
 * Checks the link code for each platform that has one, and that platforms without one, None and
 * Kakao, make LinkCodes.Get throw Exception.
 */
using System;
using Elravan.Social;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SocialTests
{
    [Fact]
    public void LinkCodesGivesCodeOfEachLinkedPlatformAndThrowsForOthers()
    {
        Assert.Equal("FB", LinkCodes.Get(SocialPlatform.Facebook));
        Assert.Equal("GC", LinkCodes.Get(SocialPlatform.GameCenter));
        Assert.Equal("GGS", LinkCodes.Get(SocialPlatform.Google));
        Assert.Throws<Exception>(() => LinkCodes.Get(SocialPlatform.None));
        Assert.Throws<Exception>(() => LinkCodes.Get(SocialPlatform.Kakao));
    }
}
