/*
 * Wraps a Queue<T> with a ReaderWriterLockSlim. Count, Contains, Peek and the two copy methods
 * take the shared read lock, so many readers can run at once. Enqueue, Dequeue and Clear take the
 * exclusive write lock and release it in a finally block. For work that needs several steps, Lock
 * takes the write lock and hands out the inner queue itself, and Unlock releases it. The is_locked
 * flag records that held state for IsLocked and Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Syvotro.Collections
{
    public class LockQueue<T> : IDisposable
    {
        #region Members

        /// <summary>
        /// The parameterless constructor uses the no-recursion policy. A thread holding the write
        /// lock from Lock must not call Enqueue, Count or any other locking member before Unlock,
        /// or the lock throws.
        /// </summary>
        private ReaderWriterLockSlim locker;
        /// <summary>
        /// Set only after Lock wins the write lock, and cleared only after Unlock releases it.
        /// </summary>
        private bool is_locked;
        private Queue<T> queue;

        #endregion

        #region Constructor

        public LockQueue()
        {
            this.locker = new ReaderWriterLockSlim();
            this.queue = new Queue<T>();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Releases the write lock if Lock was called without a matching Unlock, then disposes the
        /// lock itself, so the queue can't be used afterwards.
        /// </summary>
        public void Dispose()
        {
            if (this.is_locked)
            {
                this.Unlock();
            }

            this.locker.Dispose();
        }

        /// <summary>
        /// Blocks until the write lock is free, then returns the live inner queue, not a copy. The
        /// caller must call Unlock on the same thread, because ReaderWriterLockSlim ties a held
        /// lock to its thread.
        /// </summary>
        public Queue<T> Lock()
        {
            this.locker.EnterWriteLock();

            this.is_locked = true;

            return this.queue;
        }

        public void Unlock()
        {
            // Throws if the calling thread doesn't hold the write lock; is_locked is then left
            // unchanged.
            this.locker.ExitWriteLock();

            this.is_locked = false;
        }

        /// <summary>
        /// Returns a new queue with the same items in the same order. Later enqueues or dequeues on
        /// either queue don't affect the other.
        /// </summary>
        public Queue<T> ToQueue()
        {
            this.locker.EnterReadLock();

            try
            {
                return new Queue<T>(this.queue);
            }
            finally
            {
                this.locker.ExitReadLock();
            }
        }

        /// <summary>
        /// Returns a copy of the items in dequeue order, taken under the read lock; the queue keeps
        /// its items.
        /// </summary>
        public T[] ToArray()
        {
            this.locker.EnterReadLock();

            try
            {
                return this.queue.ToArray();
            }
            finally
            {
                this.locker.ExitReadLock();
            }
        }

        public void Enqueue(T item)
        {
            this.locker.EnterWriteLock();

            try
            {
                this.queue.Enqueue(item);
            }
            finally
            {
                this.locker.ExitWriteLock();
            }
        }

        public T Dequeue()
        {
            this.locker.EnterWriteLock();

            try
            {
                // An empty queue makes Dequeue throw InvalidOperationException; the finally block
                // still releases the lock.
                return this.queue.Dequeue();
            }
            finally
            {
                this.locker.ExitWriteLock();
            }
        }

        public bool Contains(T item)
        {
            this.locker.EnterReadLock();

            try
            {
                return this.queue.Contains(item);
            }
            finally
            {
                this.locker.ExitReadLock();
            }
        }

        public void Clear()
        {
            this.locker.EnterWriteLock();

            try
            {
                this.queue.Clear();
            }
            finally
            {
                this.locker.ExitWriteLock();
            }
        }

        public T Peek()
        {
            this.locker.EnterReadLock();

            try
            {
                // A read lock is enough because Peek doesn't remove the item. It throws the same
                // way as Dequeue on an empty queue.
                return this.queue.Peek();
            }
            finally
            {
                this.locker.ExitReadLock();
            }
        }

        #endregion

        #region Properties

        public bool IsLocked
        {
            // Read without the lock, so the value can change right after it is returned.
            get { return this.is_locked; }
        }

        public int Count
        {
            get
            {
                this.locker.EnterReadLock();

                try
                {
                    return this.queue.Count;
                }
                finally
                {
                    this.locker.ExitReadLock();
                }
            }
        }

        #endregion
    }
}
