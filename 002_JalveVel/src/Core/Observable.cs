using System;
using System.Collections.Generic;

namespace JalveVel.Core
{
    /// <summary>
    /// A value that tells its observers when it changes. Subscribe returns the handle that ends the
    /// subscription.
    /// </summary>
    public class Observable<T> : IObservable<T>
    {
        private readonly List<IObserver<T>> observers = new List<IObserver<T>>();

        public bool HasObservers
        {
            get
            {
                lock (observers)
                {
                    return observers.Count > 0;
                }
            }
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            lock (observers)
            {
                if (!observers.Contains(observer))
                {
                    observers.Add(observer);
                }
            }
            return new Unsubscriber(observers, observer);
        }

        /// <summary>
        /// Passes value to every observer.
        /// </summary>
        protected void Notify(T value)
        {
            NotifyAllButSource(null, value);
        }

        /// <summary>
        /// Passes value to every observer but source, so a change does not come back to where it
        /// was made.
        /// </summary>
        protected void NotifyAllButSource(IObserver<T> source, T value)
        {
            IObserver<T>[] current;
            lock (observers)
            {
                current = observers.ToArray();
            }
            foreach (var observer in current)
            {
                if (!ReferenceEquals(observer, source))
                {
                    observer.OnNext(value);
                }
            }
        }

        private sealed class Unsubscriber : IDisposable
        {
            private readonly List<IObserver<T>> observers;
            private readonly IObserver<T> observer;

            public Unsubscriber(List<IObserver<T>> observers, IObserver<T> observer)
            {
                this.observers = observers;
                this.observer = observer;
            }

            public void Dispose()
            {
                lock (observers)
                {
                    observers.Remove(observer);
                }
            }
        }
    }
}
