using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Rules the menus and managers rest on: the cross-scene singleton and the carousel snap.
public class SharedRulesTests : GameTest
{
    [Fact]
    public void Singleton_creates_one_instance_that_lasts_across_a_scene_load()
    {
        Engine.Reset();
        Engine.RegisterScene("A", 0, () => new GameObject("in A"));
        Engine.RegisterScene("B", 1, () => new GameObject("in B"));
        SceneManager.LoadScene("A", LoadSceneMode.Single);
        Engine.Frame();
        AnalyticsManager first = Singleton<AnalyticsManager>.Instance;
        SceneManager.LoadScene("B", LoadSceneMode.Single);
        Engine.Frames(2);
        Assert.True(first != null);
        Assert.Same(first, Singleton<AnalyticsManager>.Instance);
        Assert.Single(Engine.Roots(), go => go.GetComponent<AnalyticsManager>() != null);
        Assert.DoesNotContain(Engine.Roots(), go => go.name == "in A");
    }

    [Fact]
    public void Snap_helper_moves_a_released_carousel_to_the_nearest_page_and_to_a_set_target()
    {
        Engine.Reset();
        GameObject carousel = new GameObject("carousel", typeof(RectTransform));
        ScrollRect rect = carousel.AddComponent<ScrollRect>();
        ScrollRectSnapHelper snap = carousel.AddComponent<ScrollRectSnapHelper>();
        snap.NumberOfScreens = 5;
        rect.horizontalNormalizedPosition = 0.3f;
        Engine.Frames(60);
        Assert.Equal(0.25f, rect.horizontalNormalizedPosition, 3);
        snap.SetEndTarget(1f);
        Engine.Frames(60);
        Assert.Equal(1f, rect.horizontalNormalizedPosition, 3);
    }
}
