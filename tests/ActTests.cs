/*
 * Checks the promotion popup: its title at load, that a second OpenWindow with a null texture
 * keeps the first banner, and that a banner click logs the newest key.
 */
using UnityEngine;
using Xunit;

public class ActTests : PageTest {
    [Fact]
    public void PopupOpensAtStartKeepsItsBannerAndLogsTheKeyOnAClick() {
        Assert.Equal("Go To ZALLADEX", scene.Find("TitleMessage").GetComponent<UILabel>().text);
        Texture banner = new Texture { name = "banner" };
        scene.Act.OpenWindow("Sale", banner, "first");
        scene.Act.OpenWindow("Sale again", null, "second");
        Assert.Same(banner, scene.Act.m_BannerButton.mainTexture);
        Assert.True(scene.Click("BannerButton"));
        Assert.Contains("key = second", log.ToString());
    }
}
