using Xunit;

public class LightBarTests
{
    [Fact]
    public void Builds() { Assert.True(true); }
}
