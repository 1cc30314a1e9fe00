using Xunit;

/// <summary>The rules that the jobs rest on: caps, unlocks, refusals and bounds.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void HudGroupsDigitsInFoursAtTheBounds()
    {
        UIManager hud = new UnityEngine.GameObject("Hud").AddComponent<UIManager>();
        Assert.Equal("0", hud.GetThousandCommaText(0));
        Assert.Equal("9999", hud.GetThousandCommaText(9999));
        Assert.Equal("1a 0000", hud.GetThousandCommaText(10000));
        Assert.Equal("1b 2345a 6789", hud.GetThousandCommaText(123456789));
    }
}
