// Stand-in for the Adobe Mobile analytics SDK (com.adobe.mobile): no network; tracked actions and states are recorded.
using System.Collections.Generic;

namespace com.adobe.mobile
{
    public static class ADBMobile
    {
        public class StandInCall
        {
            public string Kind, Name;
            public Dictionary<string, object> Data;
        }

        public static readonly List<StandInCall> StandInCalls = new List<StandInCall>();

        public static void TrackAction(string action, Dictionary<string, object> contextData) => Record("Action", action, contextData);

        public static void TrackState(string state, Dictionary<string, object> contextData) => Record("State", state, contextData);

        /// <summary>
        /// Context data is copied, so later edits to the caller's dictionary leave records
        /// unchanged.
        /// </summary>
        static void Record(string kind, string name, Dictionary<string, object> data) =>
            StandInCalls.Add(new StandInCall { Kind = kind, Name = name, Data = data == null ? null : new Dictionary<string, object>(data) });
    }
}
