/*
 * Runs queued ITask items on background tasks, with at most one running task per UniqueKey. Add
 * puts items on a BlockingCollection. A single long-running loop started by the constructor drains
 * that collection, starts a Task for each item whose key is free, and sends items with a busy key
 * back to the queue. Every 100 ms the loop also attaches continuations to finished tasks, which
 * remove them from the key dictionary so their keys can run again. CompleteAllTasks polls until
 * nothing is running or queued, or a time limit passes, and then closes the queue to further adds.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks; //<DoNotObfuscate>

namespace xCore
{
    public class xBlockingCollection
    {
        /// <summary>
        /// Holds the Task that runs the Run loop.
        /// </summary>
        private List<Task> Threads;
        private ConcurrentDictionary<string, Task> Tasks; //I could have also used a List<Task>() and removed the completed tasks.
        /// <summary>
        /// Maps UniqueKey to its Task; an entry here is what blocks another item with the same key
        /// from starting.
        /// </summary>
        private int CountTasksNotStarted;
        /// <summary>
        /// Caps the parallel drain in Run and is also the multiplier in its queue-size threshold.
        /// </summary>
        private int DefaultConcurrentThreads;
        private int MaxConcurrentThreads;
        private BlockingCollection<ITask> BC;
        private string BCIdentifier;
        
        public xBlockingCollection(string bcIdentifier)
            : this(bcIdentifier, 48, 64)
        {
            //  Default to concurrent tasks of 48. Default to possible max of 64.
        }
        /// <summary>
        /// The Run loop starts at the end of construction, so items added right afterwards are
        /// picked up on its next pass.
        /// </summary>
        public xBlockingCollection(string bcIdentifier, int defaultConcurrentThreads, int maxConcurrentThreads)
        {
            BCIdentifier = bcIdentifier;
            BC = new BlockingCollection<ITask>();
            Tasks = new ConcurrentDictionary<string, Task>();
            DefaultConcurrentThreads = defaultConcurrentThreads;
            MaxConcurrentThreads = maxConcurrentThreads;
            Threads = new List<Task>();
            for (int i = 0; i < DefaultConcurrentThreads; i++)
            {
                Func<ITask, bool> testfunc = (task) => task != null && Tasks.ContainsKey(task.UniqueKey) == false;
                ITask addFirstTask = BC.FirstOrDefault(testfunc);
                if (addFirstTask != null)
                {
                    Task t = new Task(() => addFirstTask.DoTask());
                    Tasks.TryAdd(addFirstTask.UniqueKey, t);
                }
            }
            CheckCount();
            Threads.Add(Task.Factory.StartNew(Run, TaskCreationOptions.LongRunning));
        }
        public void Add(ITask task)
        {
            BC.Add(task);
        }
        private void Run()
        {
            while (true)
            {
                // With 8 logical processors and 48 threads the threshold is 384; while more than
                // 384 items are queued, no items are taken in that pass.
                if (BC.Count <= System.Environment.ProcessorCount * DefaultConcurrentThreads)
                {
                    //  24 logical processors * 48 threads per = 1152 threads. This is more threads that the entire xCore dll assembly has in code...
                    //  96 logical processors would be too many...
                    Parallel.For(0, BC.Count, new ParallelOptions() { MaxDegreeOfParallelism = DefaultConcurrentThreads },
                        i =>
                        {
                            Func<ITask, bool> testfunc = (task) => task != null && Tasks.ContainsKey(task.UniqueKey) == false;
                            // TryTake does not block, so an iteration finds nothing if other
                            // iterations have already emptied the queue.
                            if (BC.TryTake(out ITask task) && task != null)
                            {
                                Task t = new Task(() => task.DoTask());
                                if (Tasks.TryAdd(task.UniqueKey, t))
                                {
                                    t.Start();  //Not started when added.
                                }
                                else
                                {
                                    BC.Add(task);  //Key still running; queue it for a later pass.
                                }
                            }
                        }
                        );
                }
                CheckCount();
                Thread.Sleep(100);
                try
                {
                    // A finished task can get a continuation on more than one pass before it is
                    // removed; later TryRemove calls for it find nothing and return false.
                    foreach (Task t in Tasks.Select(x => x.Value))
                    {
                        if (t.IsCompleted)
                        {
                            // On a task that has already completed, the continuation is scheduled
                            // right away; tn is t itself, so the Id check in the handler matches.
                            t.ContinueWith(tn => HandleCompletedBCTask(tn, t.Id));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }
        /// <summary>
        /// Removes every dictionary entry whose value is the completed task, which frees its key.
        /// An exception thrown here stays inside the continuation's Task and does not reach the Run
        /// loop.
        /// </summary>
        private void HandleCompletedBCTask(Task completedTask, object key)
        {
            if (completedTask.Id.ToString() != key.ToString())
            {
                throw new Exception("");
            }
            foreach (KeyValuePair<string, Task> entry in Tasks.Where(x => x.Value == completedTask))
            {
                _ = Tasks.TryRemove(entry.Key, out Task _);
            }
        }
        /// <summary>
        /// A negative value waits with no limit. For 2 seconds the limit is 2000 ms, and the loop
        /// breaks when 2100 ms have been counted, because the test is strictly less-than.
        /// </summary>
        public void CompleteAllTasks(int maxSecondsToWait)
        {
            int timeToWaitMS = maxSecondsToWait * 1000;
            int currenTimeWaitedMS = 0;
            while (Tasks.Count(x => x.Value.IsCompleted == false) > 0 || BC.Count > 0)
            {
                if (maxSecondsToWait > -1)
                {
                    if (timeToWaitMS < currenTimeWaitedMS)
                    {
                        break;
                    }
                }
                Thread.Sleep(100);
                currenTimeWaitedMS += 100;
            }
            // After CompleteAdding, further calls to Add throw InvalidOperationException.
            BC.CompleteAdding();
        }
        private void CheckCount()
        {
        }
    }
}
