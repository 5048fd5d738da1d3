/*
 * Checks that a CollisionEventTrigger raises its event only from the contact callback it is set
 * to, and only for an object that has a Fox. RaisedPerType makes one trigger per CollisionEnum
 * value, each with its own GameEvent and counter, and then sends that trigger every callback named
 * in the enum. A correct trigger therefore counts exactly one raise per type for the fox and none
 * for a plain object.
 */
using System;
using Lordato.CodeStructure.Events;
using Lordato.Event;
using Lordato.Player;
using UnityEngine;
using Xunit;
using static Scene;

public class EventTests : SceneTest
{
    // Delivers every contact callback from other to a trigger of each type; returns how often each raised.
    private static int[] RaisedPerType(GameObject other)
    {
        var types = (CollisionEventTrigger.CollisionEnum[])Enum.GetValues(typeof(CollisionEventTrigger.CollisionEnum));
        // Counters are indexed by the enum value, so this relies on the values running from 0 with
        // no gaps.
        var raised = new int[types.Length];
        var otherCollider = other.AddComponent<Collider>();
        foreach (var type in types)
        {
            var touched = ScriptableObject.CreateInstance<GameEvent>();
            Listen(touched, () => raised[(int)type]++);
            var trigger = Make<CollisionEventTrigger>();
            trigger.Event = touched;
            trigger.collisionEventRaiserType = type;
            foreach (var callback in Enum.GetNames(typeof(CollisionEventTrigger.CollisionEnum)))
            {
                // The enum names double as message names: OnTrigger callbacks get a Collider and
                // the others get a Collision, as Unity passes them.
                trigger.gameObject.SendMessage(callback, callback.StartsWith("OnTrigger") ? otherCollider : new Collision { transform = other.transform });
            }
        }
        return raised;
    }

    [Fact]
    public void CollisionEventTriggerRaisesOnlyFromItsChosenCallbackForTheFox()
    {
        var fox = new GameObject("Fox");
        fox.AddComponent<Fox>();
        Assert.Equal(new[] { 1, 1, 1, 1 }, RaisedPerType(fox));
    }

    [Fact]
    public void CollisionEventTriggerIgnoresObjectsWithoutFox()
    {
        Assert.Equal(new[] { 0, 0, 0, 0 }, RaisedPerType(new GameObject("Stone")));
    }
}
