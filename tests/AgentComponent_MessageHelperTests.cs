/*
 * Checks AgentComponent_MessageHelper through its public calls: each arity gets the broadcast
 * arguments it has room for, RemoveListener drops one subscription per code, OnDestroy clears only
 * its own component, and an empty name or code is ignored. xUnit builds a new instance for each
 * test, so each starts with an empty heard.
 */
using System.Collections.Generic;
using MessageHelperAdapter.AgentSystemExtension;
using Xunit;

/// <summary>
/// The component as a script uses it; each test has its own message names, since MessageHelper is static.
/// </summary>
public class AgentComponent_MessageHelperTests
{
    private readonly List<string> heard = new List<string>();

    /// <summary>
    /// A two-argument handler with its own target, so its code is its own.
    /// </summary>
    private MessageHandler<object, object> Handler(string tag)
    {
        return (a, b) => heard.Add(tag + ":" + a + "," + b);
    }

    [Fact]
    public void BroadcastReachesEveryArityWithItsArguments()
    {
        var component = new AgentComponent_MessageHelper();
        var codes = new[]
        {
            component.AddListener_0("Score", () => heard.Add("0")),
            component.AddListener_1("Score", a => heard.Add("1:" + a)),
            component.AddListener_2("Score", (a, b) => heard.Add("2:" + a + "," + b)),
            component.AddListener_3("Score", (a, b, c) => heard.Add("3:" + a + "," + b + "," + c)),
            component.AddListener_4("Score", (a, b, c, d) => heard.Add("4:" + a + "," + b + "," + c + "," + (d ?? "null"))),
        };

        // Three arguments for five handlers: the four-argument handler gets 7, x, True and a null
        // fourth, which its lambda prints as null.
        component.BroadcastMsg("Score", 7, "x", true);
        // A name with no subscribers must add nothing to heard.
        component.BroadcastMsg("NobodyListens", 1);

        Assert.All(codes, code => Assert.False(string.IsNullOrEmpty(code)));
        Assert.Equal(new[] { "0", "1:7", "2:7,x", "3:7,x,True", "4:7,x,True,null" }, heard);
    }

    [Fact]
    public void RemoveListenerTakesOneSubscriptionByItsCode()
    {
        var component = new AgentComponent_MessageHelper();
        var kept = Handler("kept");
        var twice = Handler("twice");
        component.AddListener_2("Hit", kept);
        // The code is taken from the first of two identical subscriptions, so both are called
        // until one is removed.
        var code = component.AddListener_2("Hit", twice);
        component.AddListener_2("Hit", twice);

        // An unknown code, and a real code under the wrong name, must both leave all three
        // subscriptions in place.
        component.RemoveListener("Hit", "no such code");
        component.RemoveListener("Miss", code);
        component.BroadcastMsg("Hit", 1, 2);
        Assert.Equal(new[] { "kept:1,2", "twice:1,2", "twice:1,2" }, heard);

        heard.Clear();
        // One removal by that code drops exactly one of the two twice entries.
        component.RemoveListener("Hit", code);
        component.BroadcastMsg("Hit", 3, 4);
        Assert.Equal(new[] { "kept:3,4", "twice:3,4" }, heard);
    }

    [Fact]
    public void OnDestroyRemovesOnlyThisComponentsSubscriptions()
    {
        var destroyed = new AgentComponent_MessageHelper();
        var other = new AgentComponent_MessageHelper();
        destroyed.AddListener_2("Die", Handler("destroyed"));
        other.AddListener_2("Die", Handler("other"));

        destroyed.OnDestroy();
        // Calling OnDestroy a second time must not disturb the other component's subscription.
        destroyed.OnDestroy();
        other.BroadcastMsg("Die", "a", "b");

        Assert.Equal(new[] { "other:a,b" }, heard);
    }

    [Fact]
    public void EmptyNameOrCodeChangesNothing()
    {
        var component = new AgentComponent_MessageHelper();
        var code = component.AddListener_2("Empty", Handler("kept"));

        // An empty name returns an empty code and subscribes nothing, so the broadcast on the
        // empty name reaches no handler.
        Assert.Equal(string.Empty, component.AddListener_2("", Handler("never")));
        component.BroadcastMsg("", 1, 2);
        component.RemoveListener("", code);
        component.RemoveListener("Empty", "");
        component.BroadcastMsg("Empty", 1, 2);

        Assert.Equal(new[] { "kept:1,2" }, heard);
    }
}
