using System;
using System.Threading;

namespace Eltaro.Extensions.EventHandlerExtensions
{
    public static class EventHandlerExtensions
    {
        private static ReaderWriterLockSlim propertyChangedLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        public static void Fire(this EventHandler eventHandlerOriginal, object sender, EventArgs e)
        {
            EventHandler eventHandler = eventHandlerOriginal;
            if(eventHandler != null)
            {
                propertyChangedLock.EnterReadLock();
                try
                {
                    foreach (Delegate d in eventHandler.GetInvocationList())
                        InvokeDelegate(d, new object[] { sender, e });
                }
                finally
                {
                    propertyChangedLock.ExitReadLock();
                }
            }
        }
        public static void Fire<T>(this EventHandler<T> eventHandlerOriginal, object sender, EventArgs e) where T : EventArgs
        {
            EventHandler<T> eventHandler = eventHandlerOriginal;
            if (eventHandler != null)
            {
                propertyChangedLock.EnterReadLock();
                try
                {
                    foreach (Delegate d in eventHandler.GetInvocationList())
                        InvokeDelegate(d, new object[] { sender, e });
                }
                finally
                {
                    propertyChangedLock.ExitReadLock();
                }
            }
        }

        public static void InvokeDelegate(Delegate destination, object[] arguments)
        {
            if (destination.Target is System.Windows.Forms.Control)
            {
                if (((System.Windows.Forms.Control)destination.Target).InvokeRequired)
                {
                    ((System.Windows.Forms.Control)destination.Target).Invoke(destination, arguments);
                }
                else
                {
                    destination.DynamicInvoke(arguments);
                }
                return;
            }

            if (destination.Target is System.Windows.Threading.DispatcherObject)
            {
                if (!((System.Windows.Threading.DispatcherObject)destination.Target).Dispatcher.CheckAccess())
                {
                    ((System.Windows.Threading.DispatcherObject)destination.Target).Dispatcher.Invoke(destination, arguments);
                }
                else
                {
                    destination.DynamicInvoke(arguments);
                }
                return;
            }
            destination.DynamicInvoke(arguments);
        }
    }
}
