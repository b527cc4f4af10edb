/*
 * A first-in, first-out job queue shared between threads. Enqueue, Dequeue and Clear each take a
 * private Mutex before touching the inner Queue and release it in finally. Any exception raised
 * inside is passed to ShowException instead of being thrown. Dequeue returns the type's default
 * value when nothing is queued, and Clear disposes each discarded item that implements
 * IDisposable.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    public class GenericThreadQueueControl0000<JobControlType>
    {
        public int Count
        {
            get
            {
                return ThisQueue.Count;
            }
        }
        public void Enqueue(JobControlType JobCtrl)
        {
            if (LocalMutex.WaitOne())
            {
                try
                {
                    ThisQueue.Enqueue(JobCtrl);
                }
                catch (Exception ex)
                {
                    ex.ShowException();
                }
                finally
                {
                    LocalMutex.ReleaseMutex();
                }
            }
        }

        public void Clear()
        {
            if (LocalMutex.WaitOne())
            {
                try
                {
                    while (ThisQueue.Count > 0)
                    {
                        // Cleared items are not handed to anyone, so items that hold resources are
                        // disposed here before their last reference is dropped.
                        JobControlType NowJobCtrl = ThisQueue.Dequeue();
                        if (NowJobCtrl is IDisposable)
                        {
                            (NowJobCtrl as IDisposable).Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    ex.ShowException();
                }
                finally
                {
                    LocalMutex.ReleaseMutex();
                }
            }
        }
        public JobControlType Dequeue()
        {
            // Stays default when the queue is empty or an exception is caught (null for a class
            // type), so callers must read that value as meaning there is no job.
            JobControlType Result = default(JobControlType);
            if (LocalMutex.WaitOne())
            {
                try
                {
                    if (ThisQueue.Count > 0)
                    {
                        Result = ThisQueue.Dequeue();
                    }
                }
                catch (Exception ex)
                {
                    Result = default(JobControlType);
                    ex.ShowException();
                }
                finally
                {
                    LocalMutex.ReleaseMutex();
                }
            }
            return Result;
        }

        Queue<JobControlType> ThisQueue = new Queue<JobControlType>();
        /// <summary>
        /// A Mutex is owned by the thread that acquired it, so each ReleaseMutex sits in a finally
        /// block on the same thread as its WaitOne.
        /// </summary>
        Mutex LocalMutex = new Mutex();

    }
}
