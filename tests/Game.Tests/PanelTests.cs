/*
 * Checks two parts of the UI layer in-process: pooled panels outlive a scene load until
 * BindAll.ClearUIPool, and FreeEventListener hands event arguments on and can replay the last
 * event to a newly added listener. Engine.Step advances frames so that destruction has happened
 * before each check.
 */
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PanelTests
{
    [Fact]
    public void PooledPanelOutlivesTheSceneUntilThePoolIsCleared()
    {
        Engine.RegisterScene("Empty", () => { });
        ViewFPS l_pooled = BasePanelManager.CreatePanel<ViewFPS>("Pooled", true);
        ViewFPS l_pooledToo = BasePanelManager.CreatePanel<ViewFPS>("PooledToo", true);
        // Created without the pool flag, so it belongs to the current scene.
        ViewFPS l_scene = BasePanelManager.CreatePanel<ViewFPS>("OfTheScene");
        Assert.NotNull(GRoot.inst.GetChild("OfTheScene"));

        SceneManager.LoadScene("Empty");
        Engine.Step();
        Engine.Step();
        // Assert.False on a Unity object passes once it is destroyed, through its bool conversion.
        Assert.False(l_scene);
        Assert.Null(GRoot.inst.GetChild("OfTheScene"));
        Assert.True(l_pooled);

        // Clearing the pool, then one frame, removes both pooled panels from GRoot and from
        // BindAll.uiPool.
        BindAll.ClearUIPool();
        Engine.Step();
        Assert.False(l_pooled);
        Assert.False(l_pooledToo);
        Assert.Null(GRoot.inst.GetChild("Pooled"));
        Assert.DoesNotContain(l_pooled, BindAll.uiPool);
    }

    [Fact]
    public void EventListenerHandsOnTheEventsArgumentsAndReplaysTheLastOnAdd()
    {
        FreeEventListener l_event = new FreeEventListener();
        string l_got = null;
        System.Action<long, string> l_listener = (p_uid, p_text) => l_got = p_uid + ":" + p_text;
        l_event.AddListener(l_listener);
        l_event.SendEvent(7L, "hi");
        Assert.Equal("7:hi", l_got);

        int l_calls = 0;
        System.Action l_counter = () => l_calls++;
        // true replays the last sent event at once, so the counter runs before any new send even
        // though it takes no arguments.
        l_event.AddListener(l_counter, true);
        Assert.Equal(1, l_calls);
        l_event.RemoveListener(l_counter);
        l_event.SendEvent(8L, "again");
        // After removal the counter stays at 1 while the first listener still gets the new event.
        Assert.Equal(1, l_calls);
        Assert.Equal("8:again", l_got);
    }
}
