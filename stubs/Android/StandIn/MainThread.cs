// Stand-in for Android's main (UI) thread and its looper: one thread runs every posted callback in order,
// and is the SynchronizationContext there, so an `await` in an activity resumes on it. The host waits on
// WaitIdle before it prints the screen.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Android.StandIn
{
    public sealed class MainThread : SynchronizationContext
    {
        static readonly object _lock = new object();
        static readonly Queue<(SendOrPostCallback, object)> _queue = new Queue<(SendOrPostCallback, object)>();
        static Thread _thread;
        static int _busy;
        static int _operations;
        static int _httpCalls;
        static int _workers;
        static DateTime _lastActivity = DateTime.UtcNow;
        static ActivityListener _httpListener;

        public static readonly MainThread Context = new MainThread();

        /// <summary>Exceptions that escaped a callback on the UI thread or a worker (an app crash on a phone).</summary>
        static readonly List<Exception> Crashes = new List<Exception>();

        public static void AddCrash(Exception e)
        {
            lock (_lock)
                Crashes.Add(e);
        }

        /// <summary>The crashes since the last call.</summary>
        public static List<Exception> TakeCrashes()
        {
            lock (_lock)
            {
                var taken = Crashes.ToList();
                Crashes.Clear();
                return taken;
            }
        }

        public static bool IsCurrent => Thread.CurrentThread == _thread;

        /// <summary>Starts the UI thread once per process; also counts HTTP calls in flight for WaitIdle.</summary>
        public static void Start()
        {
            lock (_lock)
            {
                if (_thread != null)
                    return;
                _httpListener = new ActivityListener
                {
                    ShouldListenTo = s => s.Name == "System.Net.Http",
                    Sample = (ref ActivityCreationOptions<ActivityContext> o) => ActivitySamplingResult.PropagationData,
                    ActivityStarted = a => { lock (_lock) { _httpCalls++; Touch(); } },
                    ActivityStopped = a => { lock (_lock) { _httpCalls--; Touch(); } },
                };
                ActivitySource.AddActivityListener(_httpListener);
                _thread = new Thread(Loop) { IsBackground = true, Name = "main" };
                _thread.Start();
            }
        }

        static void Touch() => _lastActivity = DateTime.UtcNow;

        static void Loop()
        {
            SetSynchronizationContext(Context);
            while (true)
            {
                (SendOrPostCallback, object) item;
                lock (_lock)
                {
                    while (true)
                    {
                        if (_queue.Count > 0)
                            break;
                        Monitor.Wait(_lock, 1000);
                    }
                    item = _queue.Dequeue();
                    _busy++;
                }
                try
                {
                    item.Item1(item.Item2);
                }
                catch (Exception e)
                {
                    lock (_lock)
                        Crashes.Add(e);
                }
                finally
                {
                    lock (_lock)
                    {
                        _busy--;
                        Touch();
                        Monitor.PulseAll(_lock);
                    }
                }
            }
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (_lock)
            {
                _queue.Enqueue((d, state));
                Touch();
                Monitor.PulseAll(_lock);
            }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsCurrent || _thread == null)
            {
                d(state);
                return;
            }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(s =>
                {
                    try { d(s); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                }, state);
                done.Wait();
            }
            if (error != null)
                throw new AggregateException(error);
        }

        public override SynchronizationContext CreateCopy() => this;

        public override void OperationStarted()
        {
            lock (_lock) { _operations++; Touch(); }
        }

        public override void OperationCompleted()
        {
            lock (_lock) { _operations--; Touch(); Monitor.PulseAll(_lock); }
        }

        /// <summary>Runs the action on the UI thread later, in order (Handler.post).</summary>
        public static void Post(Action action) => Context.Post(_ => action(), null);

        /// <summary>Runs the action at once when on the UI thread, else posts it (Activity.runOnUiThread).</summary>
        public static void Run(Action action)
        {
            if (IsCurrent || _thread == null)
                action();
            else
                Post(action);
        }

        /// <summary>Runs the function on the UI thread and waits for its result.</summary>
        public static T Invoke<T>(Func<T> func)
        {
            T result = default(T);
            Context.Send(_ => result = func(), null);
            return result;
        }

        public static void Invoke(Action action) => Context.Send(_ => action(), null);

        /// <summary>Runs work off the UI thread (a service's worker thread); WaitIdle waits for it.</summary>
        public static void RunWorker(Action action)
        {
            lock (_lock) { _workers++; Touch(); }
            System.Threading.Tasks.Task.Run(() =>
            {
                try { action(); }
                catch (Exception e) { lock (_lock) Crashes.Add(e); }
                finally { lock (_lock) { _workers--; Touch(); Monitor.PulseAll(_lock); } }
            });
        }

        /// <summary>
        /// Waits until nothing is queued or running on the UI thread, no async void handler, HTTP call or
        /// worker is pending, and all has been quiet for a short while (so continuations after a response
        /// body is read get posted). Returns false when the timeout passed first.
        /// </summary>
        public static bool WaitIdle(TimeSpan timeout, int quietMillis = 120)
        {
            var end = DateTime.UtcNow + timeout;
            lock (_lock)
            {
                while (true)
                {
                    var now = DateTime.UtcNow;
                    bool busy = _queue.Count > 0 || _busy > 0 || _operations > 0 || _httpCalls > 0 || _workers > 0;
                    if (!busy && (now - _lastActivity).TotalMilliseconds >= quietMillis)
                        return true;
                    if (now >= end)
                        return false;
                    Monitor.Wait(_lock, 20);
                }
            }
        }

        /// <summary>Drops all queued callbacks (a fresh start of the app).</summary>
        public static void Clear()
        {
            lock (_lock)
            {
                _queue.Clear();
                Crashes.Clear();
                _operations = 0;
            }
        }
    }
}
