namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Receives callbacks about endpoints. 
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// An endpoint has been discovered.
        /// </summary>
        /// <param name="discoveredEndpoint">The newly-discovered endpoint.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);


        /// <summary>
        /// A previously-discovered endpoint has disappeared.
        /// </summary>
        /// <param name="lostEndpointId">The endpoint ID which was previously
        /// advertised.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
