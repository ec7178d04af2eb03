namespace CrtImplementationDetails {
    #pragma warning disable 436
    
    
    /// <summary>Runs the registered handlers when the module is unloaded.</summary>
    internal class ModuleUninitializer : System.Collections.Stack {
        /// <summary>Object used to apply the lock statement on the singleton.</summary>
        private static object @lock;
        
        /// <summary>Holds the internal reference that will be used for the singleton.</summary>
        internal static CrtImplementationDetails.ModuleUninitializer _ModuleUninitializer;
        
        /// <summary>Adds the specified <see cref="T:System.EventHandler" /> to the internal storage of the singleton.</summary>
        /// <param name="handler">An <see cref="T:System.EventHandler" />.</param>
        [System.Security.SecuritySafeCriticalAttribute()]
        internal void AddHandler(System.EventHandler handler) {
            bool f = false;
            // Prepares the finally block in advance so the lock is still released under
            // out-of-memory or thread abort.
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try {
                // The flag tells the finally block whether the lock was actually taken.
                System.Threading.Monitor.Enter(@lock, ref f);
                // Handlers are prepared when added, so running them at unload does not need to
                // compile them then.
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
                // Stack order means handlers run last-added first.
                this.Push(handler);
            }
            finally {
                if (f) {
                    System.Threading.Monitor.Exit(@lock);
                }
            }
        }
        
        [System.Security.SecurityCriticalAttribute()]
        static ModuleUninitializer() {
            // The lock must exist before the instance, whose constructor may lead to AddHandler.
            @lock = new object();
            _ModuleUninitializer = new CrtImplementationDetails.ModuleUninitializer();
        }
        
        /// <summary>Creates a new <see cref="T:CrtImplementationDetails.ModuleUninitializer" /> using a singleton pattern approach.</summary>
        [System.Security.SecuritySafeCriticalAttribute()]
        private ModuleUninitializer() {
            System.EventHandler handler = new System.EventHandler(this.SingletonDomainUnload);
            // Subscribed to both events so cleanup runs on domain unload and on process exit.
            System.AppDomain.CurrentDomain.DomainUnload += handler;
            System.AppDomain.CurrentDomain.ProcessExit += handler;
        }

        /// <summary>Called when the <see cref="T:System.AppDomain" /> in which the <see cref="T:CrtImplementationDetails.ModuleUninitializer" /> is running is about to be unloaded, or the process in which is running is about to terminate.</summary>
        /// <param name="source">The source of the unload event, typically the <see cref="T:System.AppDomain" />.</param>
        /// <param name="arguments">An <see cref="T:System.EventArgs" /> containing the event data.</param>
        [System.Security.SecurityCriticalAttribute()]
        [System.Runtime.ConstrainedExecution.PrePrepareMethodAttribute()]
        private void SingletonDomainUnload(object source, System.EventArgs arguments) {
            bool f = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try {
                System.Threading.Monitor.Enter(@lock, ref f);
                // Holding the lock keeps AddHandler from changing the stack while it is
                // enumerated.
                foreach (System.EventHandler handler in this) {
                    handler(source, arguments);
                }
            }
            finally {
                if (f) {
                    System.Threading.Monitor.Exit(@lock);
                }
            }
        }
    }
}
