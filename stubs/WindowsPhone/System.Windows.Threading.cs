// Stand-in of the phone platform's System.Windows.Threading namespace: the UI thread's queue and
// timers, which run while the phone host pumps them.
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        /// <summary>
        /// The dispatcher of the running application.
        /// </summary>
        internal static Dispatcher Current;

        readonly Queue<Action> queue = new Queue<Action>();
        internal readonly List<DispatcherTimer> timers = new List<DispatcherTimer>();

        /// <summary>
        /// Returns nothing here, where the platform's BeginInvoke returns a DispatcherOperation; a
        /// queued action runs only while Run pumps the queue.
        /// </summary>
        public void BeginInvoke(Action a)
        {
            lock (queue)
            {
                queue.Enqueue(a);
                Monitor.PulseAll(queue);
            }
        }

        /// <summary>
        /// Runs the queue and the timers that fall due for the given time, as the thread's
        /// SynchronizationContext.
        /// </summary>
        internal void Run(int milliseconds)
        {
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(this));
            DateTime end = DateTime.UtcNow.AddMilliseconds(milliseconds);
            try
            {
                while (true)
                {
                    Action next = null;
                    lock (queue)
                    {
                        if (queue.Count > 0) next = queue.Dequeue();
                    }
                    if (next != null)
                    {
                        next();
                        continue;
                    }

                    DateTime now = DateTime.UtcNow;
                    if (now >= end) break;
                    DispatcherTimer due = timers.Where(t => t.due <= now).OrderBy(t => t.due).FirstOrDefault();
                    if (due != null)
                    {
                        due.Fire();
                        continue;
                    }

                    DateTime wake = timers.Select(t => t.due).Concat(new[] { end }).Min();
                    lock (queue)
                    {
                        if (queue.Count == 0) Monitor.Wait(queue, wake - now);
                    }
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }
    }

    public class DispatcherSynchronizationContext : SynchronizationContext
    {
        readonly Dispatcher dispatcher;

        public DispatcherSynchronizationContext(Dispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
        }

        /// <summary>
        /// Only Post goes through the dispatcher: Send isn't overridden, so the base class runs the
        /// callback at once on the calling thread, where the platform's context runs it on the UI
        /// thread.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state)
        {
            dispatcher.BeginInvoke(() => d(state));
        }
    }

    public class DispatcherTimer
    {
        readonly Dispatcher dispatcher = Dispatcher.Current;
        internal DateTime due;

        public TimeSpan Interval { get; set; }

        public event EventHandler Tick;

        public void Start()
        {
            due = DateTime.UtcNow + Interval;
            if (!dispatcher.timers.Contains(this)) dispatcher.timers.Add(this);
        }

        public void Stop()
        {
            dispatcher.timers.Remove(this);
        }

        internal void Fire()
        {
            due = DateTime.UtcNow + Interval;
            if (Tick != null) Tick(this, EventArgs.Empty);
        }
    }
}
