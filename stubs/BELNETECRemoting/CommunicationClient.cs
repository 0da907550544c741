// Stand-in for BELNETEC's Remoting client library (BELNETEC.Remoting, BELNETEC.Communication.Remoting),
// with only the members that GALBEVIK.Communication.Channel's RPCChannel calls. The CCI remoting server is not part of this
// tree, so Connect fails with a clear message and nothing is ever sent or received.
using System;

namespace BELNETEC.Remoting
{
    public class RemotingChannelProperties
    {
        public int InvocationTimeout, SendPingAfterInactivity, CloseConnectionAfterInactivity, ReconnectTries;
        public bool UseEncryption;
        public string EncryptionKey;
    }

    public class RemotingClient
    {
        public delegate void InformationMessageEventHandler(string message);
        public delegate void ErrorMessageEventHandler(string message);
        public event EventHandler Disconnected, Reconnected;
        public event InformationMessageEventHandler InformationMessageEvent;
        public event ErrorMessageEventHandler ErrorMessageEvent;

        public bool Connect(string hostAddress, int hostPort, bool wait)
        {
            throw new NotSupportedException("No BELNETEC Remoting client here: cannot reach " + hostAddress + ":" + hostPort);
        }

        public void Close() { }
    }
}

namespace BELNETEC.Communication.Remoting
{
    public class CommunicationClient : BELNETEC.Remoting.RemotingClient
    {
        public delegate void MessageReceivedEventHandler(object message);
        public event MessageReceivedEventHandler MessageReceivedEvent;

        public CommunicationClient(string serverName, string clientID, BELNETEC.Remoting.RemotingChannelProperties properties) { }

        public bool SendMessage(object message) { return false; }
    }
}
