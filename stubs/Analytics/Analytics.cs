// Stand-in for Unity Analytics (UnityEngine.Analytics): CustomEvent prints the event and its values.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            string values = eventData == null ? "" : string.Join(", ", eventData.Select(kv => kv.Key + "=" + kv.Value));
            Console.WriteLine("Analytics: " + customEventName + " {" + values + "}");
        }
    }
}
