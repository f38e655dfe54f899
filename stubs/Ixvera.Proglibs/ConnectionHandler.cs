// Stand-in for the maker's IPC library (Ixvera.Proglibs.Ipc2): one end of a connection within this process.
using System;
using System.Collections.Generic;

namespace Ixvera.Proglibs.Ipc2
{
    /// <summary>
    /// One end of a connection: the client end (IsServer false) or the server end (IsServer true).
    /// It holds the stubs that it serves and the proxies of the stubs on the other end.
    /// </summary>
    public class ConnectionHandler
    {
        private ConnectionHandler mPeer;
        private List<string> mModuleNames;
        private Dictionary<int, IStub> mStubs = new Dictionary<int, IStub>();
        private Dictionary<Type, Dictionary<object, IStub>> mStubsByInstance = new Dictionary<Type, Dictionary<object, IStub>>();
        private Dictionary<int, WeakReference<IProxy>> mProxies = new Dictionary<int, WeakReference<IProxy>>();
        // Id 0 is the root stub's.
        private int mNextStubId = 1;

        public bool IsServer { get; private set; }
        public bool IsConnected { get; private set; }

        private ConnectionHandler(bool isServer, List<string> moduleNames)
        {
            IsServer = isServer;
            mModuleNames = new List<string>(moduleNames);
            IsConnected = true;
        }

        /// <summary>
        /// Makes the two ends of a new connection.
        /// </summary>
        internal static ConnectionHandler CreatePair(List<string> clientModules, List<string> serverModules, out ConnectionHandler server)
        {
            ConnectionHandler client = new ConnectionHandler(false, clientModules);
            server = new ConnectionHandler(true, serverModules);
            client.mPeer = server;
            server.mPeer = client;
            return client;
        }

        /// <summary>
        /// Ends the connection on both ends and drops what they hold.
        /// </summary>
        internal void Close()
        {
            foreach (ConnectionHandler end in new ConnectionHandler[] { this, mPeer })
            {
                lock (end)
                {
                    end.IsConnected = false;
                    end.mStubs.Clear();
                    end.mStubsByInstance.Clear();
                    end.mProxies.Clear();
                }
            }
        }

        public ByteStream Allocate(int size)
        {
            return new ByteStream(size);
        }

        public void Free(ByteStream stream)
        {
            if (stream != null)
            {
                stream.Dispose();
            }
        }

        /// <summary>
        /// Hands the request to the stub on the other end that its first int names, and returns that
        /// stub's reply from its start; null once the connection is gone. The call runs on this
        /// thread, so the other end may call back through this connection meanwhile.
        /// </summary>
        public ByteStream Send(ByteStream request, bool waitForReply)
        {
            if (!IsConnected)
            {
                return null;
            }
            request.Rewind();
            IStub stub = mPeer.GetStub(request.Reader.ReadInt32());
            ByteStream reply = stub.Receive(request, mPeer);
            if (reply != null)
            {
                reply.Rewind();
            }
            return reply;
        }

        /// <summary>
        /// The index of the module in the list given when this end was made.
        /// </summary>
        public byte GetModuleId(string moduleName)
        {
            int index = mModuleNames.IndexOf(moduleName);
            Dus.Dus.Assert(index >= 0, "Unknown module: " + moduleName);
            return (byte)index;
        }

        /// <summary>
        /// Returns the proxy that this end holds for the id, with one more reference, or a new one.
        /// Proxies are held weakly, so that a dropped one's finalizer can release its references.
        /// </summary>
        public object GetOrCreateProxy(int id, Func<IProxy> create)
        {
            lock (this)
            {
                WeakReference<IProxy> held;
                IProxy proxy;
                if (mProxies.TryGetValue(id, out held) && held.TryGetTarget(out proxy))
                {
                    proxy.IncreaseReferenceCount();
                    return proxy;
                }
                proxy = create();
                mProxies[id] = new WeakReference<IProxy>(proxy);
                return proxy;
            }
        }

        public void RemoveProxy(int id)
        {
            lock (this)
            {
                mProxies.Remove(id);
            }
        }

        /// <summary>
        /// Returns the stub that this end serves for the instance and type, with one more reference,
        /// or a new one under a new id.
        /// </summary>
        public IStub GetOrCreateStub(object instance, Type type, Func<int, IStub> create)
        {
            lock (this)
            {
                Dictionary<object, IStub> ofType;
                IStub stub;
                if (mStubsByInstance.TryGetValue(type, out ofType) && ofType.TryGetValue(instance, out stub))
                {
                    stub.IncreaseReferenceCount();
                    return stub;
                }
                stub = create(mNextStubId++);
                AddStub(instance, type, stub);
                return stub;
            }
        }

        /// <summary>
        /// Registers the root stub, whose id is 0.
        /// </summary>
        internal void AddRootStub(Type type, object instance, Func<int, ConnectionHandler, object, IStub> rootStubFactory)
        {
            lock (this)
            {
                AddStub(instance, type, rootStubFactory(0, this, instance));
            }
        }

        private void AddStub(object instance, Type type, IStub stub)
        {
            Dictionary<object, IStub> ofType;
            if (!mStubsByInstance.TryGetValue(type, out ofType))
            {
                ofType = new Dictionary<object, IStub>(ReferenceEqualityComparer.Instance);
                mStubsByInstance[type] = ofType;
            }
            ofType[instance] = stub;
            mStubs[stub.Id] = stub;
        }

        public IStub GetStub(int id)
        {
            lock (this)
            {
                IStub stub;
                if (!mStubs.TryGetValue(id, out stub))
                {
                    Dus.Dus.Fatal("Unknown stub id: " + id);
                }
                return stub;
            }
        }

        /// <summary>
        /// Decreases the stub's count, and drops the stub when it reaches 0.
        /// </summary>
        public void DecreaseStubReferenceCount(IStub stub, int amount, Type type)
        {
            lock (this)
            {
                if (stub.DecreaseReferenceCount(amount) == 0)
                {
                    Dictionary<object, IStub> ofType;
                    mStubs.Remove(stub.Id);
                    if (mStubsByInstance.TryGetValue(type, out ofType))
                    {
                        ofType.Remove(stub.Instance);
                    }
                }
            }
        }
    }
}
