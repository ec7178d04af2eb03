/*
 * Keeps a stack of EventHandler callbacks and runs them when the current AppDomain unloads or the
 * process exits. The static constructor creates the instance held in _ModuleUninitializer. That
 * instance's constructor subscribes one handler to both DomainUnload and ProcessExit. AddHandler
 * pushes callbacks and SingletonDomainUnload enumerates and invokes them, both while holding the
 * same static lock, so a registration never interleaves with the unload walk.
 */
using System;
using System.Collections;
using System.Security;
using System.Resources;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;

namespace CrtImplementationDetails
{
    internal class ModuleUninitializer : System.Collections.Stack
    {
        /// <summary>
        /// Prepares the delegate ahead of time so it can run from the unload path, then pushes it;
        /// the stack enumerates newest first, so handlers added later run earlier at unload.
        /// </summary>
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {

            bool acquiredLock = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref acquiredLock);
                RuntimeHelpers.PrepareDelegate(handler);
                base.Push(handler);
            }
            finally
            {
                if (acquiredLock)
                    Monitor.Exit(@lock);
            }
        }
        [SecurityCritical]
        static ModuleUninitializer()
        {
            _ModuleUninitializer = new ModuleUninitializer();
        }
        // Constructor
        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler eventHandler;
            eventHandler = new EventHandler(SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += eventHandler;
            AppDomain.CurrentDomain.ProcessExit += eventHandler;
        }
        /// <summary>
        /// The same method is attached to both events, so it can run more than once if both fire,
        /// and each run invokes every handler on the stack because nothing is popped.
        /// </summary>
        [SecurityCritical, PrePrepareMethod]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool owned = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref owned);
                IEnumerator enumerator2;
                enumerator2 = GetEnumerator();
                try
                {
                    while (enumerator2.MoveNext())
                    {
                        ((EventHandler)enumerator2.Current)(source, arguments);
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator2 as IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }
            }
            finally
            {
                if (owned)
                    Monitor.Exit(@lock);
            }
        }

        private static readonly object @lock = new object();

        internal static ModuleUninitializer _ModuleUninitializer;
    }

}
