/*
 * Raises events one subscriber at a time. Each handler runs on the owning UI thread when its
 * target is a Windows Forms control or a WPF dispatcher object, and directly otherwise.
 */
using System;
using System.Threading;

namespace Eltaro.Extensions.EventHandlerExtensions
{
    public static class EventHandlerExtensions
    {
        /// <summary>
        /// Both Fire overloads take only read locks, so firings do not block each other; recursion
        /// support lets a handler raise another event on the same thread.
        /// </summary>
        private static ReaderWriterLockSlim fireLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        public static void Fire(this EventHandler eventHandler, object sender, EventArgs e)
        {
            if(eventHandler != null)
            {
                fireLock.EnterReadLock();
                try
                {
                    // An exception from one handler ends the loop, so later subscribers are
                    // skipped; DynamicInvoke wraps that exception in TargetInvocationException.
                    foreach (Delegate d in eventHandler.GetInvocationList())
                        InvokeDelegate(d, new object[] { sender, e });
                }
                finally
                {
                    fireLock.ExitReadLock();
                }
            }
        }
        public static void Fire<T>(this EventHandler<T> eventHandler, object sender, EventArgs e) where T : EventArgs
        {
            if (eventHandler != null)
            {
                fireLock.EnterReadLock();
                try
                {
                    // If e is not actually a T, the delegate call fails with ArgumentException.
                    foreach (Delegate d in eventHandler.GetInvocationList())
                        InvokeDelegate(d, new object[] { sender, e });
                }
                finally
                {
                    fireLock.ExitReadLock();
                }
            }
        }

        public static void InvokeDelegate(Delegate destination, object[] arguments)
        {
            if (destination.Target is System.Windows.Forms.Control control)
            {
                // Control.Invoke blocks until the UI thread has run the handler.
                if (control.InvokeRequired)
                {
                    control.Invoke(destination, arguments);
                }
                else
                {
                    destination.DynamicInvoke(arguments);
                }
                return;
            }

            if (destination.Target is System.Windows.Threading.DispatcherObject dispatcherObject)
            {
                if (!dispatcherObject.Dispatcher.CheckAccess())
                {
                    dispatcherObject.Dispatcher.Invoke(destination, arguments);
                }
                else
                {
                    destination.DynamicInvoke(arguments);
                }
                return;
            }
            // Static handlers have a null Target and run here, on the calling thread.
            destination.DynamicInvoke(arguments);
        }
    }
}
