namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Receives callbacks about messages.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// A message has been received.
        /// </summary>
        /// <param name="remoteEndpointId">Endpoint ID of the sender.</param>
        /// <param name="data">Data which was sent in the message.</param>
        /// <param name="isReliableMessage">True if this was a reliable message,
        /// false otherwise.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data,
            bool isReliableMessage);


        /// <summary>
        /// A remote endpoint has disconnected from the current endpoint.
        /// Data can no longer be sent to this endpoint unless a new
        /// connection is established.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint id.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
