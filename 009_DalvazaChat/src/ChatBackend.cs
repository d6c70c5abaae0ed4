/*
 * Runs a peer-to-peer chat over a WCF peer mesh, where one ChatBackend instance is both the hosted
 * service and a client of the mesh. The constructor stores the ids, name and callback, then
 * StartService opens the host and a channel to the same address and announces a Start event.
 * SendMessage sends text one-way through that channel, incoming ChatEvent calls go to the
 * callback, and StopService announces Stop before closing.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Runtime.Serialization;

namespace Landmark.Chat
{
	public delegate void ChatEventDelegate(ChatData data);

	public enum ChatType
	{
        Start,
        Stop,
		Message
    }
 
    [ServiceContract]
	public interface IChatBackend
	{
		[OperationContract(IsOneWay = true)]
		void ChatEvent(ChatData composite);
		void SendMessage(string text);
		void StopService();
    }

	[DataContract]
	public class ChatData
	{
		[DataMember]
		public ChatType ChatType { get; set; }

		[DataMember]
		public string Username { get; set; }

		[DataMember]
		public string Message { get; set; }

		[DataMember]
		public long UserId { get; set; }

		[DataMember]
		public long ToUserId { get; set; }

		[DataMember]
		public long ToUserName { get; set; }
	}

	/// <summary>
	/// Single mode is needed because the host is built around this existing instance rather than
	/// creating its own.
	/// </summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
	public class ChatBackend : IChatBackend
	{
		/// <summary>
		/// The same password is set on both the host and the channel factory so that both join the
		/// same mesh.
		/// </summary>
		const string secretPassword = "<MESH_PASSWORD>";

		private string _fromUserName;
		private long _userId;
		private long _fromUserId;
		private IChatBackend _channel;
		private ChatEventDelegate _chatEventDelegate = null;
		private ServiceHost host = null;
		private ChannelFactory<IChatBackend> channelFactory = null;

		private ChatBackend()
        {
        }

		public ChatBackend(ChatEventDelegate dmd, long userId, string fromUserName, long fromUserId)
		{
			_userId = userId;
			_fromUserId = fromUserId;
			_fromUserName = fromUserName;
            _chatEventDelegate = dmd;
            StartService();
        }

		/// <summary>
		/// Events that arrive while no callback is set are dropped.
		/// </summary>
		public void ChatEvent(ChatData composite)
		{

			if (composite == null)
			{
				throw new ArgumentNullException("composite");
			}
			if (_chatEventDelegate != null)
			{
				_chatEventDelegate(composite);
			}
		}

		public void SendMessage(string text)
		{
			// The sender is this user and the receiver is _userId, the id that names the mesh.
			SendChatEvent(new ChatData() { ChatType = ChatType.Message, UserId = _fromUserId, Username = _fromUserName, Message = text, ToUserId = _userId });
		}

		private void SendChatEvent(ChatData data)
		{
			_channel.ChatEvent(data);
		}

        private void StartService()
		{

			NetPeerTcpBinding binding = new NetPeerTcpBinding();
			binding.Security.Mode = SecurityMode.Transport;
			binding.Resolver.Mode = System.ServiceModel.PeerResolvers.PeerResolverMode.Pnrp;

			host = new ServiceHost(this, new Uri[] { new Uri("net.p2p://" + _userId.ToString()) } );
            host.AddServiceEndpoint(typeof(IChatBackend), binding, new Uri("net.p2p://" + _userId.ToString()));

            host.Credentials.Peer.MeshPassword = secretPassword;
            host.Open();

            channelFactory = new ChannelFactory<IChatBackend>(binding, new EndpointAddress("net.p2p://" + _userId.ToString()));
            channelFactory.Credentials.Peer.MeshPassword = secretPassword;

            _channel = channelFactory.CreateChannel();
            // The Start event names this user as both sender and receiver.
            SendChatEvent(new ChatData() { ChatType = ChatType.Start, UserId = _fromUserId, Username = _fromUserName, ToUserId = _fromUserId });

        }

		public void StopService()
        {
            if (host != null)
            {
                // This check makes repeat calls harmless, and the Stop event is sent while the
                // channel is still open.
                if (host.State != CommunicationState.Closed)
                {
                    SendChatEvent(new ChatData() { ChatType = ChatType.Stop, UserId = _fromUserId, Username = _fromUserName, ToUserId = _fromUserId });

                    channelFactory.Close();
                    host.Close();
                }
            }
        }

    }//End Class
}//End namespace
