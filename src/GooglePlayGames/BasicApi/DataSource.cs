namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Where to read data from.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Read from local cache, then from the network.
        /// Return data that's newer, no matter where it comes from.
        /// If no data available, will fail.
        /// </summary>
        ReadCacheOrNetwork,
        /// <summary>
        /// Read from local network only.
        /// 
        /// </summary>
        ReadNetworkOnly
    }
}
