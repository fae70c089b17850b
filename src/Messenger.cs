/*
 * Messenger keeps one combined delegate per event name in a static table that all scripts share.
 * AddListener chains a handler onto that name's entry, and RemoveListener unchains it, deleting
 * the entry once nothing is left. Broadcast looks the entry up and calls it only when its delegate
 * type matches the broadcast's type arguments. Handlers run in the order they were added.
 */
using System;
using System.Collections.Generic;

public delegate void Callback();
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);
public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);

/// <summary>
/// Named events between scripts. A listener is kept under its event name until it is removed or
/// Cleanup drops every listener (Loading does so before each scene, MessengerHelper when disabled).
/// Broadcasting an event nobody listens to, and removing a listener that is not there, do nothing.
/// </summary>
static public class Messenger
{
    /// <summary>
    /// The key is the event name and the value is the multicast delegate of all its listeners;
    /// being static, it keeps them across scenes until Cleanup.
    /// </summary>
    static public Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

    static public void Cleanup()
    {
        eventTable.Clear();
    }

    static void Add(string eventType, Delegate handler)
    {
        Delegate d;
        // When the name is absent, d stays null and Delegate.Combine(null, handler) returns the
        // handler itself. Adding the same handler twice makes it run twice. All listeners under
        // one name must share one delegate type, or Combine throws ArgumentException.
        eventTable.TryGetValue(eventType, out d);
        eventTable[eventType] = Delegate.Combine(d, handler);
    }

    static void Remove(string eventType, Delegate handler)
    {
        Delegate d;
        if (!eventTable.TryGetValue(eventType, out d))
        {
            return;
        }
        // Delegate.Remove takes out the last occurrence of the handler. When nothing remains it
        // returns null, and the name is deleted so the table keeps no empty entries.
        d = Delegate.Remove(d, handler);
        if (d == null)
        {
            eventTable.Remove(eventType);
        }
        else
        {
            eventTable[eventType] = d;
        }
    }

    static T Get<T>(string eventType) where T : class
    {
        Delegate d;
        eventTable.TryGetValue(eventType, out d);
        // The `as` cast gives null when the stored delegate has another type. For example,
        // listeners added as Callback<int> are silently skipped by Broadcast<string> or by the
        // argument-less Broadcast.
        return d as T;
    }

    static public void AddListener(string eventType, Callback handler) { Add(eventType, handler); }
    static public void AddListener<T>(string eventType, Callback<T> handler) { Add(eventType, handler); }
    static public void AddListener<T, U>(string eventType, Callback<T, U> handler) { Add(eventType, handler); }
    static public void AddListener<T, U, V>(string eventType, Callback<T, U, V> handler) { Add(eventType, handler); }

    static public void RemoveListener(string eventType, Callback handler) { Remove(eventType, handler); }
    static public void RemoveListener<T>(string eventType, Callback<T> handler) { Remove(eventType, handler); }
    static public void RemoveListener<T, U>(string eventType, Callback<T, U> handler) { Remove(eventType, handler); }
    static public void RemoveListener<T, U, V>(string eventType, Callback<T, U, V> handler) { Remove(eventType, handler); }

    static public void Broadcast(string eventType)
    {
        Callback callback = Get<Callback>(eventType);
        if (callback != null)
        {
            // An exception thrown by one handler stops the chain, so handlers added after it do
            // not run for that broadcast.
            callback();
        }
    }

    static public void Broadcast<T>(string eventType, T arg1)
    {
        Callback<T> callback = Get<Callback<T>>(eventType);
        if (callback != null)
        {
            callback(arg1);
        }
    }

    static public void Broadcast<T, U>(string eventType, T arg1, U arg2)
    {
        Callback<T, U> callback = Get<Callback<T, U>>(eventType);
        if (callback != null)
        {
            callback(arg1, arg2);
        }
    }

    static public void Broadcast<T, U, V>(string eventType, T arg1, U arg2, V arg3)
    {
        Callback<T, U, V> callback = Get<Callback<T, U, V>>(eventType);
        if (callback != null)
        {
            callback(arg1, arg2, arg3);
        }
    }
}
