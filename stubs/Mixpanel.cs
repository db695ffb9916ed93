// Stand-in of the Mixpanel analytics service, which is not reached from here: it prints and keeps
// what it is sent.
using System;
using System.Collections.Generic;
using System.Linq;

public static class Mixpanel
{
    public static readonly string DistinctID = Guid.NewGuid().ToString();
    public static readonly List<(string distinctId, Dictionary<string, object> properties)> sent =
        new List<(string, Dictionary<string, object>)>();

    public static void SendPeople(string distinctId, Dictionary<string, object> properties)
    {
        sent.Add((distinctId, properties));
        Console.WriteLine("Mixpanel people " + distinctId + ": " + string.Join(", ", properties.Select(p => p.Key + " = " + p.Value)));
    }
}
