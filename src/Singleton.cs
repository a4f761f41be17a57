/*
 * Lazily creates one shared instance on first access to Instance using double-checked locking: the
 * lock is taken only while instance is still null, and volatile makes the published reference
 * visible to other threads.
 */
using System;

namespace XnaUberPong
{
    public sealed class Singleton
    {
        private Singleton()
        {
        }

        private static object syncRoot = new Object();

        private static volatile Singleton instance;

        public static Singleton Instance
        {
            get
            {
                if(instance == null)
                {
                    lock (syncRoot)
                    {
                        if(instance == null)
                        {
                            instance = new Singleton();
                        }
                    }
                }
                
                return instance;
            }
        }
    }
}
