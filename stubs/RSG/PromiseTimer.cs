// Stand-in for RSG's PromiseTimer: promises resolved by Update(deltaTime) once their condition holds.
using System;
using System.Collections.Generic;

namespace RSG
{
    /// <summary>
    /// RSG's TimeData also carries deltaTime and elapsedUpdates; in this stub, predicates see only
    /// the time elapsed since their wait began.
    /// </summary>
    public struct TimeData
    {
        public float elapsedTime;
    }

    public class PromiseTimer
    {
        class Wait { public float start; public Func<TimeData, bool> predicate; public Promise promise; }

        readonly List<Wait> waits = new List<Wait>();
        float curTime;

        public IPromise WaitFor(float seconds) => WaitUntil(t => t.elapsedTime >= seconds);

        public IPromise WaitWhile(Func<TimeData, bool> predicate) => WaitUntil(t => !predicate(t));

        public IPromise WaitUntil(Func<TimeData, bool> predicate)
        {
            var w = new Wait { start = curTime, predicate = predicate, promise = new Promise() };
            waits.Add(w);
            return w.promise;
        }

        public void Update(float deltaTime)
        {
            curTime += deltaTime;
            foreach (var w in waits.ToArray())
            {
                bool done;
                try { done = w.predicate(new TimeData { elapsedTime = curTime - w.start }); }
                catch (Exception e) { waits.Remove(w); w.promise.Reject(e); continue; }
                if (done) { waits.Remove(w); w.promise.Resolve(); }
            }
        }
    }
}
