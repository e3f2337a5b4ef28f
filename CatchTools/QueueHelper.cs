/*
 * Runs queued actions one at a time on a single background thread, and lets the UI thread wait for
 * the queue to drain while messages keep being pumped. Add enqueues an action. The worker polls
 * every 100 ms when the queue is empty and flags _busy while an action runs. IsEmpty treats the
 * work as finished only when the queue is empty and _busy is false.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace CatchTools
{
    public class BackgroundTasks
    {
        public static ConcurrentQueue<Action> entities;
        static ManualResetEvent _event;
        /// <summary>
        /// This is volatile so that IsEmpty, polling on another thread, sees each change.
        /// </summary>
        static volatile bool _busy;
        static BackgroundTasks()
        {
            entities = new ConcurrentQueue<Action>();
            // The event is created signaled, so the worker begins processing immediately.
            _event = new ManualResetEvent(true);
            Thread thread = new Thread(RunTask)
            {
                IsBackground = true
            };
            thread.Start();
        }
        static void RunTask()
        {
            while (true)
            {
                _event.WaitOne();
                try
                {
                    // An action that throws is skipped, so the remaining actions still run and
                    // IsEmpty sees the queue drain.
                    while (true)
                    {
                        if (entities.Any())
                        {
                            Action action;
                            // _busy is raised before dequeuing, so there is no moment when the
                            // queue looks empty while the taken action is not yet flagged as
                            // running.
                            _busy = true;
                            if (entities.TryDequeue(out action))
                            {
                                try
                                {
                                    Execute(action);
                                }
                                catch (Exception)
                                {
                                }
                            }
                            _busy = false;
                        }
                        else
                        {
                            Thread.Sleep(100);
                        }
                    }
                }
                catch (Exception)
                {
                }
                _busy = false;
                _event.Reset();
            }
        }
        /// <summary>
        /// Waits mm milliseconds and calls Application.DoEvents every 10 ms, so a calling UI thread
        /// keeps handling messages instead of freezing.
        /// </summary>
        public static void Delay(int mm)
        {
            DateTime current = DateTime.Now;
            while (current.AddMilliseconds(mm) > DateTime.Now)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Blocks until the queue is empty and idle, then calls func. Meanwhile func2 receives the
        /// starting count and the current count whenever they differ and items remain; for example,
        /// with a start of 10 and 7 left, it reports (10,7).
        /// </summary>
        public static void IsEmpty(Action func, Action<int, int> func2)
        {
            int u = entities.Count;
            while (true)
            {
                int count = entities.Count;
                if (count == 0 && !_busy)
                {
                    func.Invoke();
                    return;
                }
                else
                {
                    if (u != count && count != 0)
                    {
                        func2.Invoke(u, count);
                    }
                }
                Delay(10);
            }
        }

        public static void Execute(Action entity)
        {
            entity.Invoke();
        }
        public static void Resume()
        {
            _event.Set();
        }
        /// <summary>
        /// Drops the actions still queued (a recording that was stopped) and resumes the worker.
        /// </summary>
        public static void StartClearTask()
        {
            // Items are removed one by one and discarded; an action already running still
            // finishes.
            while (entities.TryDequeue(out _))
            {
            }
            Resume();
        }
        public static void Add(Action entity2)
        {
            entities.Enqueue(entity2);
        }
    }
}
