using Xunit;

public class StartTests
{
    [Fact]
    public unsafe void StartLoadsTheDefaultSpeaker()
    {
        Assert.True(MainWin.createModels());
        Assert.Equal("JA", new string(&VocalTractView.vocalTract->phonation.param[3].name.e0));
    }
}
