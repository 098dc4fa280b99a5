// Stand-in for the analytics plug-in: it keeps the hits it would send and sends nothing.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public List<string> hits = new List<string>();

    void Hit(string hit) { hits.Add(hit); Debug.Log("[analytics] " + hit); }

    public void StartSession() { Hit("session start"); }
    public void LogScreen(string title) { Hit("screen " + title); }
    public void LogEvent(EventHitBuilder builder) { Hit("event " + builder.category + "/" + builder.action + "/" + builder.value); }
}

public class EventHitBuilder
{
    internal string category, action;
    internal long value;

    public EventHitBuilder SetEventCategory(string eventCategory) { category = eventCategory; return this; }
    public EventHitBuilder SetEventAction(string eventAction) { action = eventAction; return this; }
    public EventHitBuilder SetEventValue(long eventValue) { value = eventValue; return this; }
}
