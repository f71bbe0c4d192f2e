// Stand-in for belviVexDataAccessLib, which no registry serves: the connection between goTransfer
// and a goTransfer server. Named objects are served over System.Runtime.Remoting's TCP channel;
// only a client that gives the server's pass key finds them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;

namespace belviVexDataAccessLib.Server
{
    /// <summary>The server side: serves objects by name on 127.0.0.1:port.</summary>
    public class DataAccessServerCore : MarshalByRefObject
    {
        private readonly string _passKey;
        private readonly HashSet<string> _names = new HashSet<string>();

        public DataAccessServerCore(int port, string passKey)
        {
            _passKey = passKey;
            IDictionary properties = new Hashtable();
            properties["port"] = port;
            properties["bindTo"] = "127.0.0.1";
            properties["name"] = "tcp" + port;
            BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
            ChannelServices.RegisterChannel(new TcpServerChannel(properties, provider), false);
            RemotingServices.Marshal(this, passKey + "/core");
        }

        public void Register(string name, MarshalByRefObject obj)
        {
            RemotingServices.Marshal(obj, _passKey + "/" + name);
            _names.Add(name);
        }

        public bool Has(string name)
        {
            return _names.Contains(name);
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}

namespace belviVexDataAccessLib.Client
{
    using belviVexDataAccessLib.Server;

    /// <summary>The client side: connects at once and checks the pass key; throws when it cannot.</summary>
    public class DataAccessClientCore : IDisposable
    {
        private readonly string _url;
        private readonly DataAccessServerCore _core;

        static DataAccessClientCore()
        {
            ChannelServices.RegisterChannel(new TcpClientChannel(), false);
        }

        public DataAccessClientCore(string ip, int port, string passKey, bool connectNow)
        {
            _url = "tcp://" + ip + ":" + port + "/" + passKey + "/";
            _core = (DataAccessServerCore)Activator.GetObject(typeof(DataAccessServerCore), _url + "core");
            _core.Has("");
        }

        /// <summary>Raised when the connection is lost.</summary>
        public event Action<DataAccessClientCore> Disconnected;

        public T CreateServerObjectProxy<T>(string objectName)
        {
            if (!_core.Has(objectName))
                throw new RemotingException("The server has no object named " + objectName);
            return (T)Activator.GetObject(typeof(T), _url + objectName);
        }

        public void Dispose()
        {
        }
    }
}
