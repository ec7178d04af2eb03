/*
 * Keeps one process-wide stack of cleanup handlers and runs them when the application domain
 * unloads or the process exits. The static constructor creates the shared lock and then the single
 * instance, whose constructor subscribes SingletonDomainUnload to both events. AddHandler pushes
 * each handler while holding the lock, and the unload handler holds the same lock while it calls
 * every stored handler.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;

namespace CrtImplementationDetails
{
    internal class ModuleUninitializer : Stack
    {
        private static object @lock;

        internal static ModuleUninitializer _ModuleUninitializer;

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool flag = false;
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                // The lock flag becomes true only once the lock is really taken, so the finally
                // block releases only a lock this call holds.
                Monitor.Enter(@lock, ref flag);
                // Prepares the handler ahead of time so it can be called inside the constrained
                // region at unload.
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                if (flag)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            @lock = new object();
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler value = new EventHandler(this.SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += value;
            AppDomain.CurrentDomain.ProcessExit += value;
        }

        [SecurityCritical, PrePrepareMethod]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool flag = false;
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref flag);
                // A Stack enumerates from the top, so handlers run newest first, in the reverse of
                // the order AddHandler pushed them.
                foreach (EventHandler handler in this)
                {
                    handler(source, arguments);
                }
            }
            finally
            {
                if (flag)
                {
                    Monitor.Exit(@lock);
                }
            }
        }
    }
}
