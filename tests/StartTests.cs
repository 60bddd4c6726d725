using Xunit;

public unsafe class StartTests
{
    [Fact]
    public void MainFrameIsCentredOnTheStandInScreen()
    {
        var cs = Running.New<tagCREATESTRUCTA>();
        Assert.Equal(1, Module1.cio(Running.Frame, cs));
        int* c = (int*)cs;
        Assert.Equal((215, 154, 850, 715), (c[7], c[6], c[5], c[4]));
        Assert.Equal(0, Module1.cio(Running.Frame, null));
    }

    [Fact]
    public void ThermistorResistanceBecomesDegreesAndIsClampedBelow3200Ohm()
    {
        double r = 10000, low = 1000, floor = 3200;
        Assert.Equal(9.894409, Module1.jrh(&r), 5);
        Assert.Equal(35.497050, Module1.jrh(&floor), 5);
        Assert.Equal(Module1.jrh(&floor), Module1.jrh(&low));
    }
}
