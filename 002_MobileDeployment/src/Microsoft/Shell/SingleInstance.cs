/*
 * Decides at start-up whether this process is the program's first copy and, if it is not, hands
 * its command line to the copy already running. InitializeAsFirstInstance parses the command line
 * and tries to create a named mutex. The first copy then publishes an IPCRemoteService on an IPC
 * server channel. A later copy instead connects to that service and calls InvokeFirstInstance,
 * which queues ActivateFirstInstanceCallback on the first copy's dispatcher. The static mutex and
 * server channel stay held until Cleanup releases them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace Microsoft.Shell
{
    /// <summary>
    /// The window messages a MessageHandler receives (the ones this program deals with).
    /// </summary>
    public enum WM
    {
        NULL = 0x0000,
        CLOSE = 0x0010,
        DEVICECHANGE = 0x0219
    }

    /// <summary>
    /// Keeps one copy of the program running per user. The first copy holds a named mutex and
    /// listens on an IPC channel of the same name; a later copy finds the mutex taken, sends its
    /// command line over the channel to the first (which calls SignalExternalCommandLineArgs on
    /// its UI thread) and is told to exit.
    /// </summary>
    public static class SingleInstance<TApplication> where TApplication : Application, ISingleInstanceApp
    {
        private const string Delimiter = ":";
        private const string ChannelNameSuffix = "SingeInstanceIPCChannel";
        private const string RemoteServiceName = "SingleInstanceApplicationService";

        private static Mutex singleInstanceMutex;
        private static IpcServerChannel channel;

        public static IList<string> CommandLineArgs { get; private set; }

        public static bool InitializeAsFirstInstance(string uniqueName)
        {
            CommandLineArgs = NativeMethods.CommandLineToArgvW(Environment.CommandLine);

            // Appending the user name gives each Windows user a separate mutex and channel;
            // uniqueName "App" for user "bob" gives mutex "Appbob" and channel
            // "Appbob:SingeInstanceIPCChannel".
            string applicationIdentifier = uniqueName + Environment.UserName;
            string channelName = String.Concat(applicationIdentifier, Delimiter, ChannelNameSuffix);

            bool firstInstance;
            // Passing true requests ownership; firstInstance is true only when this call created
            // the mutex, and false when another process already has one of that name.
            singleInstanceMutex = new Mutex(true, applicationIdentifier, out firstInstance);
            if (firstInstance)
                CreateRemoteService(channelName);
            else
                SignalFirstInstance(channelName, CommandLineArgs);

            // On false, SignalFirstInstance has already tried to pass the arguments on.
            return firstInstance;
        }

        public static void Cleanup()
        {
            if (singleInstanceMutex != null)
            {
                singleInstanceMutex.Close();
                singleInstanceMutex = null;
            }

            if (channel != null)
            {
                // Unregistering frees the channel name so that a later process can create the
                // server channel.
                ChannelServices.UnregisterChannel(channel);
                channel = null;
            }
        }

        private static void CreateRemoteService(string channelName)
        {
            channel = new IpcServerChannel(channelName, channelName);
            // The true argument turns on channel security for the registration.
            ChannelServices.RegisterChannel(channel, true);
            RemotingServices.Marshal(new IPCRemoteService(), RemoteServiceName);
        }

        private static void SignalFirstInstance(string channelName, IList<string> args)
        {
            IpcClientChannel secondInstanceChannel = new IpcClientChannel();
            ChannelServices.RegisterChannel(secondInstanceChannel, true);

            // The URL joins the channel's port name with the object name that CreateRemoteService
            // published.
            string remotingServiceUrl = "ipc://" + channelName + "/" + RemoteServiceName;
            IPCRemoteService firstInstanceRemoteServiceReference =
                (IPCRemoteService)RemotingServices.Connect(typeof(IPCRemoteService), remotingServiceUrl);

            if (firstInstanceRemoteServiceReference != null)
                firstInstanceRemoteServiceReference.InvokeFirstInstance(args);
        }

        private static object ActivateFirstInstanceCallback(object arg)
        {
            // Anything other than a string list arrives as null, and the handler receives null.
            IList<string> args = arg as IList<string>;
            if (Application.Current != null)
                ((TApplication)Application.Current).SignalExternalCommandLineArgs(args);
            return null;
        }

        private class IPCRemoteService : MarshalByRefObject
        {
            public void InvokeFirstInstance(IList<string> args)
            {
                // The remoting call arrives on a remoting thread, not the UI thread, so the
                // arguments are queued to the dispatcher; BeginInvoke returns without waiting for
                // the handler.
                if (Application.Current != null)
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                        new DispatcherOperationCallback(ActivateFirstInstanceCallback), args);
            }

            /// <summary>
            /// Returning null gives the published object an unlimited lease, so remoting does not
            /// drop it while the first copy runs.
            /// </summary>
            public override object InitializeLifetimeService()
            {
                return null;
            }
        }
    }
}
