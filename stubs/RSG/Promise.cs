// Stand-in for the RSG promise library: pending/resolved/rejected promises with chained handlers.
using System;
using System.Collections.Generic;

namespace RSG
{
    public enum PromiseState { Pending, Rejected, Resolved }

    public interface IPromise
    {
        IPromise Then(Func<IPromise> onResolved);
        IPromise Then(Action onResolved);
        IPromise ThenSequence(Func<IEnumerable<Func<IPromise>>> chain);
        IPromise Catch(Action<Exception> onRejected);
        IPromise Finally(Func<IPromise> onComplete);
        /// <summary>
        /// In this stub, a rejection that reaches Done is dropped; RSG instead passes it to its
        /// static Promise.UnhandledException event.
        /// </summary>
        void Done(Action onResolved);
    }

    public interface IPromise<T>
    {
        void Done(Action<T> onResolved);
    }

    public class Promise : IPromise
    {
        public PromiseState CurState { get; private set; }
        Exception error;
        readonly List<(Action resolved, Action<Exception> rejected)> handlers = new List<(Action, Action<Exception>)>();

        public static IPromise Resolved() { var p = new Promise(); p.Resolve(); return p; }
        public static IPromise Rejected(Exception e) { var p = new Promise(); p.Reject(e); return p; }

        public void Resolve()
        {
            // This stub throws InvalidOperationException when a promise is settled twice; RSG
            // throws its own PromiseStateException.
            if (CurState != PromiseState.Pending) throw new InvalidOperationException("Promise already settled: " + CurState);
            CurState = PromiseState.Resolved;
            foreach (var h in Take()) h.resolved();
        }

        public void Reject(Exception e)
        {
            if (CurState != PromiseState.Pending) throw new InvalidOperationException("Promise already settled: " + CurState);
            CurState = PromiseState.Rejected;
            error = e;
            foreach (var h in Take()) h.rejected(e);
        }

        List<(Action resolved, Action<Exception> rejected)> Take()
        {
            var list = new List<(Action, Action<Exception>)>(handlers);
            handlers.Clear();
            return list;
        }

        void Subscribe(Action resolved, Action<Exception> rejected)
        {
            if (CurState == PromiseState.Resolved) resolved();
            else if (CurState == PromiseState.Rejected) rejected(error);
            else handlers.Add((resolved, rejected));
        }

        public IPromise Then(Func<IPromise> onResolved)
        {
            var result = new Promise();
            Subscribe(() =>
            {
                IPromise next;
                try { next = onResolved(); } catch (Exception e) { result.Reject(e); return; }
                next.Then(result.Resolve).Catch(result.Reject);
            }, result.Reject);
            return result;
        }

        public IPromise Then(Action onResolved)
        {
            var result = new Promise();
            Subscribe(() =>
            {
                try { onResolved(); } catch (Exception e) { result.Reject(e); return; }
                result.Resolve();
            }, result.Reject);
            return result;
        }

        public IPromise ThenSequence(Func<IEnumerable<Func<IPromise>>> chain) => Then(() => Sequence(chain()));

        // Runs each function after the promise of the one before resolves.
        public static IPromise Sequence(IEnumerable<Func<IPromise>> fns)
        {
            IPromise p = Resolved();
            foreach (var fn in fns) p = p.Then(fn);
            return p;
        }

        public IPromise Catch(Action<Exception> onRejected)
        {
            var result = new Promise();
            Subscribe(result.Resolve, e =>
            {
                try { onRejected(e); } catch (Exception e2) { result.Reject(e2); return; }
                result.Resolve();
            });
            return result;
        }

        // Runs the function once the promise settles, resolved or rejected; the result follows the function's promise.
        public IPromise Finally(Func<IPromise> onComplete) => Catch(e => { }).Then(onComplete);

        // Ends a chain: runs the action on resolve; a rejection that reaches here goes nowhere.
        public void Done(Action onResolved) => Subscribe(onResolved, e => { });
    }

    /// <summary>
    /// This generic promise has no Reject, Then or Catch, unlike RSG's Promise&lt;PromisedT&gt;, so
    /// a Done handler here can only ever receive a resolved value.
    /// </summary>
    public class Promise<T> : IPromise<T>
    {
        public PromiseState CurState { get; private set; }
        T value;
        readonly List<Action<T>> handlers = new List<Action<T>>();

        public static IPromise<T> Resolved(T value) { var p = new Promise<T>(); p.Resolve(value); return p; }

        public void Resolve(T value)
        {
            if (CurState != PromiseState.Pending) throw new InvalidOperationException("Promise already settled: " + CurState);
            CurState = PromiseState.Resolved;
            this.value = value;
            var list = new List<Action<T>>(handlers);
            handlers.Clear();
            foreach (var h in list) h(value);
        }

        public void Done(Action<T> onResolved)
        {
            if (CurState == PromiseState.Resolved) onResolved(value);
            else if (CurState == PromiseState.Pending) handlers.Add(onResolved);
        }
    }
}
