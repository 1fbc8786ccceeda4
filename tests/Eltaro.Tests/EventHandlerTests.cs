/*
 * Tests the Fire extensions for plain and generic handlers. Every subscriber runs, a null handler
 * is accepted, and changes a handler makes to the event args stay visible to the caller. A handler
 * whose target is a Control runs on that control's thread.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Eltaro.Extensions.EventHandlerExtensions;
using Xunit;

namespace Eltaro.Tests
{
    public class EventHandlerTests
    {
        private class Receiver : Control
        {
            public int ThreadId { get; private set; }

            public void OnFired(object sender, EventArgs e) => ThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        [Fact]
        public void FireReachesEverySubscriber()
        {
            int calls = 0;
            EventHandler handler = (sender, e) => calls++;
            handler += (sender, e) => Assert.Same(this, sender);
            handler += (sender, e) => calls++;
            EventHandler inner = (sender, e) => calls++;
            handler += (sender, e) => inner.Fire(sender, e);

            handler.Fire(this, EventArgs.Empty);

            // Two counters are called directly and one through inner, which gives 3; the handler
            // that checks the sender adds nothing.
            Assert.Equal(3, calls);
        }

        [Fact]
        public void FireOnNullAndGenericHandlers()
        {
            ((EventHandler)null).Fire(this, EventArgs.Empty);
            ((EventHandler<CancelEventArgs>)null).Fire(this, new CancelEventArgs());

            EventHandler<CancelEventArgs> handler = (sender, e) => e.Cancel = true;
            var args = new CancelEventArgs();
            handler.Fire(this, args);

            // The handler set Cancel on the same args instance, so the caller can read the
            // subscriber's answer.
            Assert.True(args.Cancel);
        }

        [Fact]
        public void ControlHandlerRunsOnTheControlsThread()
        {
            using (var receiver = new Receiver())
            {
                // Reading Handle creates the control's window handle, which is needed to marshal a
                // call onto its thread.
                Assert.NotEqual(IntPtr.Zero, receiver.Handle);
                EventHandler handler = receiver.OnFired;
                var thread = new Thread(() => handler.Fire(this, EventArgs.Empty));
                thread.Start();
                // Pumping messages while the worker runs lets a call marshalled to this thread
                // execute here; waiting without pumping would leave it queued.
                while (thread.IsAlive)
                    Application.DoEvents();

                Assert.Equal(Thread.CurrentThread.ManagedThreadId, receiver.ThreadId);
            }
        }
    }
}
