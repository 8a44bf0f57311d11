using System.Linq;
using Xunit;

public class LevelTests
{
    [Fact]
    public void PlaygameOnAFreshInstallBuildsLevelOneFromTheData()
    {
        var manager = Device.Level();

        Assert.Equal("dusman_kat0+dusman_silah0,dusman_kat0+dusman_silah1", Device.Tower(manager.dusman_kat_ekleme_noktasi));
        Assert.All(manager.dusman_kat_ekleme_noktasi.Skip(2), point => Assert.True(point == null));
        Assert.Equal("kat0+silah0,kat1", Device.Tower(manager.kat_ekleme_noktasi));
    }
}
