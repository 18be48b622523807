/*
 * Exercises two event mechanisms: an EventDispatcher instance keyed by GameEvents values, and the
 * static Messenger keyed by name and payload type. The first test checks re-entrant use from
 * inside a listener, and the second checks routing by payload type and what Cleanup keeps.
 */
using System;
using System.Collections.Generic;
using Eltanix.Events;
using Renneren.EventSystem;
using Xunit;

public class EventRulesTests
{
    [Fact]
    public void DispatcherLetsAListenerRemoveItselfAndDispatchAgainWhileCalled()
    {
        var dispatcher = new EventDispatcher();
        var calls = new List<string>();
        Action<Message> once = null;
        once = m =>
        {
            calls.Add("once " + m.Type);
            dispatcher.RemoveListener(GameEvents.ATTACK_ENABLE, once);
            dispatcher.DispatchEvent(new Message(GameEvents.ATTACK_DISABLE));
        };
        dispatcher.AddListener(GameEvents.ATTACK_ENABLE, once);
        dispatcher.AddListener(GameEvents.ATTACK_ENABLE, m => calls.Add("always " + m.Type));
        dispatcher.AddListener(GameEvents.ATTACK_DISABLE, m => calls.Add("nested " + m.Type));

        dispatcher.DispatchEvent(new Message(GameEvents.ATTACK_ENABLE));
        dispatcher.DispatchEvent(new Message(GameEvents.ATTACK_ENABLE));

        // On the first ENABLE, once records, removes itself and dispatches DISABLE, and that
        // nested call finishes before always runs. The second ENABLE reaches only always.
        Assert.Equal(new[] { "once ATTACK_ENABLE", "nested ATTACK_DISABLE", "always ATTACK_ENABLE", "always ATTACK_ENABLE" }, calls);
    }

    [Fact]
    public void MessengerRoutesPayloadsByTypeAndCleanupKeepsPermanentListeners()
    {
        World.Fresh();
        var got = new List<string>();
        Messenger.AddListener<int>("Score", v => got.Add("int " + v));
        Messenger.AddListener<string>("Score", v => got.Add("string " + v), true);
        Messenger.AddListener("Score", () => got.Add("plain"));

        Messenger.Broadcast("Score", 5);
        Messenger.Broadcast("Score", "five");
        Messenger.Broadcast("Score");
        Messenger.Broadcast("Nobody listens");
        Messenger.Cleanup();
        Messenger.Broadcast("Score", 6);
        Messenger.Broadcast("Score", "six");

        // Each payload reaches only the listener of its type. After Cleanup only the string
        // listener added with true still hears, so int 6 is dropped.
        Assert.Equal(new[] { "int 5", "string five", "plain", "string six" }, got);
    }
}
