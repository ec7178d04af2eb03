using System;

namespace DordeLio
{
    /// <summary>
    /// Handed to a second launch of the program so it can pass arguments, close, reinit or activate
    /// this running instance; each delegate is invoked only if a handler has been assigned.
    /// </summary>
    public class InstCommObject : MarshalByRefObject
    {
        public delegate void Arguments(string args);
        public Arguments OnArguments;

        public delegate void Close();
        public Close OnClose;

        public delegate void Reinit();
        public Reinit OnReinit;

        public delegate void Activate();
        public Activate OnActivate;

        /// <summary>
        /// Null means an infinite lease, so the object is never disconnected while idle.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.Infrastructure)]
        public override Object InitializeLifetimeService()
        {
            // In order to have lifetime control
            // across the app domains we need to
            // override the default lifetime
            // policy by returning null
            return null;
        }
    }
}
