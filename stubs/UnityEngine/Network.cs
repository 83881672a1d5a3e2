// Stands in for the Unity engine: its legacy networking and master server, between the devices of this
// process. No sockets and no server process: a link joins two devices, and messages are calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    sealed class NetworkState
    {
        internal bool isServer, isClient;
        internal Device peer;
        internal HostData[] polled = new HostData[0];
    }

    public sealed class HostData
    {
        internal Device device;
        internal string gameType;
        public string gameName;
        public int connectedPlayers;
    }

    public enum MasterServerEvent { HostListReceived }

    public enum RPCMode { Others, OthersBuffered }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RPC : Attribute { }

    public static class Network
    {
        public static bool isServer => Device.Current.net.isServer;
        public static bool isClient => Device.Current.net.isClient;
        public static bool HavePublicAddress() => false;

        public static void InitializeServer(int connections, int port, bool useNat)
        {
            Device.Current.net.isServer = true;
            Device.Current.Broadcast("OnServerInitialized");
        }

        /// <summary>Joins the host's device: the joiner gets OnConnectedToServer, the host OnPlayerConnected.</summary>
        public static void Connect(HostData host)
        {
            var me = Device.Current;
            var server = host.device;
            if (server == me || !server.net.isServer || server.net.peer != null) return;
            host.connectedPlayers = 2;
            me.net.isClient = true;
            me.net.peer = server;
            server.net.peer = me;
            me.Broadcast("OnConnectedToServer");
            server.Broadcast("OnPlayerConnected");
        }

        /// <summary>Ends the link: the server side gets OnPlayerDisconnected, the client side OnDisconnectedFromServer.</summary>
        public static void Disconnect()
        {
            var me = Device.Current;
            var peer = me.net.peer;
            var wasServer = me.net.isServer;
            me.net = new NetworkState();
            MasterServer.Unregister(me);
            if (peer == null) return;
            var peerWasServer = peer.net.isServer;
            peer.net = new NetworkState();
            MasterServer.Unregister(peer);
            Tell(me, wasServer);
            Tell(peer, peerWasServer);
        }

        static void Tell(Device device, bool server) =>
            device.Broadcast(server ? "OnPlayerDisconnected" : "OnDisconnectedFromServer");

        /// <summary>Instantiates here, and the other device's prefab of the same name at the same place.</summary>
        public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
        {
            var peer = Device.Current.net.peer;
            var copy = Object.Instantiate(prefab, position, rotation);
            Device.On(peer, () =>
            {
                var there = peer.prefabs.FirstOrDefault(p => p.name == prefab.name);
                if (there != null) Object.Instantiate(there, position, rotation);
            });
            return copy;
        }
    }

    public sealed class NetworkView : Behaviour
    {
        /// <summary>Calls the [RPC] methods of that name in the other device's scene.</summary>
        public void RPC(string name, RPCMode mode, params object[] args)
        {
            var peer = Device.Current.net.peer;
            Device.On(peer, () =>
            {
                foreach (var b in peer.Behaviours())
                {
                    var method = Messages.Find(b.GetType(), name);
                    if (method != null && method.GetCustomAttribute<RPC>() != null) b.Send(name, args);
                }
            });
        }
    }

    /// <summary>One host list for all devices of the process.</summary>
    public static class MasterServer
    {
        static readonly List<HostData> hosts = new List<HostData>();

        public static void RegisterHost(string gameType, string gameName)
        {
            Unregister(Device.Current);
            hosts.Add(new HostData { device = Device.Current, gameType = gameType, gameName = gameName, connectedPlayers = 1 });
        }

        public static void UnregisterHost() => Unregister(Device.Current);

        internal static void Unregister(Device device) => hosts.RemoveAll(h => h.device == device);

        /// <summary>Answers next frame with OnMasterServerEvent(HostListReceived).</summary>
        public static void RequestHostList(string gameType)
        {
            var device = Device.Current;
            device.onNextFrame += () =>
            {
                device.net.polled = hosts.Where(h => h.gameType == gameType && !h.device.Quit).ToArray();
                device.Broadcast("OnMasterServerEvent", MasterServerEvent.HostListReceived);
            };
        }

        public static HostData[] PollHostList() => Device.Current.net.polled;
    }
}
