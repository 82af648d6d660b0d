/*
 * Checks LockQueue<T>. Items leave first in, first out, and ToArray and ToQueue give copies that
 * later changes leave as they are. Lock hands out the live queue until Unlock, Dispose releases a
 * lock still held, and Dequeue and Peek on an empty queue throw InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using Syvotro.Collections;
using Xunit;

namespace Syvotro.Tests
{
    public class LockQueueTests
    {
        [Fact]
        public void ItemsComeOutInTheOrderTheyWentIn()
        {
            LockQueue<int> queue = new LockQueue<int>();
            queue.Enqueue(1);
            queue.Enqueue(2);
            queue.Enqueue(3);

            Assert.Equal(3, queue.Count);
            Assert.True(queue.Contains(2));
            // Peek returns the front item without removing it, so the next Dequeue still gives 1.
            Assert.Equal(1, queue.Peek());
            Assert.Equal(1, queue.Dequeue());
            Assert.Equal(2, queue.Dequeue());
            queue.Clear();
            Assert.Equal(0, queue.Count);
            Assert.False(queue.Contains(3));
        }

        [Fact]
        public void CopiesAreUntouchedByLaterChangesAndToArrayKeepsTheItems()
        {
            LockQueue<string> queue = new LockQueue<string>();
            queue.Enqueue("a");
            queue.Enqueue("b");

            string[] array = queue.ToArray();
            Queue<string> copy = queue.ToQueue();
            queue.Enqueue("c");
            // Removes "a", so only the live queue shows b and c, while the earlier copies still
            // hold a and b.
            queue.Dequeue();

            Assert.Equal(new[] { "a", "b" }, array);
            Assert.Equal(new[] { "a", "b" }, copy);
            Assert.Equal(new[] { "b", "c" }, queue.ToArray());
        }

        [Fact]
        public void LockGivesTheLiveQueueUntilUnlock()
        {
            LockQueue<int> queue = new LockQueue<int>();

            // Lock returns the underlying queue, so the item is added straight to it, and IsLocked
            // stays true until Unlock.
            queue.Lock().Enqueue(5);
            Assert.True(queue.IsLocked);
            queue.Unlock();

            Assert.False(queue.IsLocked);
            Assert.Equal(5, queue.Peek());
        }

        [Fact]
        public void DisposeReleasesALockStillHeld()
        {
            LockQueue<int> queue = new LockQueue<int>();
            queue.Lock();

            // Dispose is called with the lock still held and must leave IsLocked false.
            queue.Dispose();

            Assert.False(queue.IsLocked);
        }

        [Fact]
        public void DequeueAndPeekOnAnEmptyQueueThrow()
        {
            LockQueue<int> queue = new LockQueue<int>();

            Assert.Throws<InvalidOperationException>(() => queue.Dequeue());
            Assert.Throws<InvalidOperationException>(() => queue.Peek());
        }
    }
}
