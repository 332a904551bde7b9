using System;
using System.Collections;

namespace Zalrotor.Scope.Applications.PWR.util
{
    [Serializable]
    public class BeltaraQueue : ArrayList
    {
        /// <summary>
        /// Removes a object from the front of the queue. That means it takes the object that was
        /// added at first from the queue. If the queue is empty this function throws an exception.
        /// </summary>
        public object pop()
        {
            // The lock is taken on the list instance itself, so it only excludes other code that
            // locks on the same instance.
            lock (this)
            {
                // IndexOf matches by Equals and returns the first equal element, so the result is
                // always index 0. An empty queue throws when this[0] is read.
                int index = IndexOf(this[0]);
                object o = this[index];
                RemoveAt(index);
                return o;
            }
        }

        /// <summary>
        /// Returns with a reference to the object which is on the front of the queue. With this
        /// operation the queue does not change.
        /// </summary>
        public object peek()
        {
            lock (this)
            {
                // Like pop, this reads the element at index 0 and throws when the queue is empty.
                int index = IndexOf(this[0]);
                return this[index];
            }
        }

        /// <summary>
        /// This demo entry point adds items, peeks, and pops in order to show the FIFO behaviour.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Console.Out.WriteLine("Demonstrate use of the Queue class");
            Console.Out.WriteLine();

            BeltaraQueue q = new BeltaraQueue();

            Console.Out.WriteLine("q empty is " + (q.Count == 0));
            for (int i = 1; i < 4; i++)
            {
                q.Add(i);
            }

            Console.Out.WriteLine(SupportClass.CollectionToString(q));
            Console.Out.WriteLine();

            for (int j = 4; j < 8; j++)
            {
                q.Add(j);
                q.Add(j * j);
                Console.Out.WriteLine("peek = " + (int) q.peek());
                object o = q.pop();
                Console.Out.WriteLine("just popped " + (int) o);
                Console.Out.WriteLine(SupportClass.CollectionToString(q));
                Console.Out.WriteLine();
            }

            Console.Out.WriteLine("q empty is " + (q.Count == 0));

            while (q.Count != 0)
            {
                object o = q.pop();
                Console.Out.WriteLine("just popped " + (int) o);
            }
            Console.Out.WriteLine();
            Console.Out.WriteLine("* End of Queue Demo *");
        }
    }
}
