/*
 * Provides a lazily created, process-wide singleton whose construction adds TLS 1.0 and TLS 1.2 to
 * ServicePointManager.SecurityProtocol. The first GetInstance call triggers that change, and later
 * calls return the same object without repeating it.
 */
using System;
using System.Net;
using System.Threading;

namespace App.Validation
{
    internal sealed class TlsConfigurator
    {
        private const System.Security.Authentication.SslProtocols DefaultSslProtocols = System.Security.Authentication.SslProtocols.Tls12;

        private const SecurityProtocolType DefaultSecurityProtocol = SecurityProtocolType.Tls12;

        private static TlsConfigurator instance;

        private static readonly object syncRoot = new object();

        private TlsConfigurator()
        {
            try
            {
                // The OR keeps protocols that are already enabled and adds these two. The setting
                // is global, so it affects later ServicePointManager based connections in the
                // whole application domain.
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls | SecurityProtocolType.Tls12;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists.
        /// </summary>
        public static TlsConfigurator GetInstance()
        {
            if (instance == null)
            {
                object obj;
                Monitor.Enter(obj = syncRoot);
                try
                {
                    // Checked again under the lock so that two threads that both saw null create
                    // only one instance.
                    if (instance == null)
                    {
                        instance = new TlsConfigurator();
                    }
                }
                finally
                {
                    Monitor.Exit(obj);
                }
            }
            return instance;
        }
    }
}
