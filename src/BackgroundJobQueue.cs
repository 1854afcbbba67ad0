/*
 * Runs queued actions one at a time on a single background task that the static constructor starts
 * on first use of the class. That task polls the shared public queue, skips jobs flagged
 * IsCancelled and runs the rest. Callers add actions, optionally keeping a handle to cancel them
 * later, and RunWithProgress keeps the UI responsive while it waits for the queue to empty.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Windows.Forms;

public static class BackgroundJobQueue
{

    public static ConcurrentQueue<BackgroundJob> jobs = new ConcurrentQueue<BackgroundJob>();

    static BackgroundJobQueue()
    {
        Task.Factory.StartNew(() => ThreadStackRun());
    }

    public static void Drain()
    {
        QueueHelper.Clear<BackgroundJob>(jobs);
    }

    private static void ThreadStackRun()
    {
        while (true)
        {
            // Any exception from a job or from the queue is caught and dropped, so the loop goes
            // on to the next job.
            try
            {
                // TryDequeue can still fail after a non-zero Count if Drain empties the queue
                // between the two calls, which is why flag is checked.
                if (jobs.Count > 0)
                {
                    BackgroundJob lefttask;
                    bool flag = jobs.TryDequeue(out lefttask);
                    if (flag)
                    {
                        if (!lefttask.IsCancelled)
                        {
                            lefttask.Work();
                        }

                    }
                }
                else
                {
                    // An empty queue is polled once a second, so work added to an idle queue can
                    // wait up to about a second before it starts.
                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch (Exception)
            {

            }
        }
    }

    public static void SleepWithEvents(int milliseconds)
    {
        DateTime dt = DateTime.Now;
        while (dt.AddMilliseconds(milliseconds) > DateTime.Now)
        {
            System.Threading.Thread.Sleep(10);
            Application.DoEvents();
        }
    }


    /// <summary>
    /// old is captured once, so onProgress gets the starting and current counts, e.g. (10, 7) after
    /// three jobs finish. It fires on every 50 ms poll while the counts differ, not only when they
    /// change. If the queue is already empty, onDone runs at once.
    /// </summary>
    public static void RunWithProgress(Action onDone, Action<int, int> onProgress)
    {
        var old = jobs.Count;
        while (true)
        {
            if (jobs.Count == 0)
            {
                onDone();
                break;
            }
            if (old != jobs.Count)
            {
                onProgress(old, jobs.Count);
            }
            SleepWithEvents(50);
        }
    }

    /// <summary>
    /// 队列中是否没有任务
    /// </summary>
    /// <returns></returns>
    public static bool IsIdle()
    {
        // A job the worker is running has already been dequeued, so this returns true while that
        // job is still executing.
        return jobs.Count > 0 ? false : true;
    }

    public static void Enqueue(Action work)
    {
        jobs.Enqueue(new BackgroundJob(work));
    }

    public static void EnqueueWithHandle(Action work, out BackgroundJob item)
    {
        var action = new BackgroundJob(work);
        item = action;
        jobs.Enqueue(action);
    }

    public sealed class BackgroundJob
    {

        public Action Work;

        public bool IsCancelled = false;

        public BackgroundJob()
        {

        }

        public BackgroundJob(Action work)
        {
            this.Work = work;
        }
    }
}
