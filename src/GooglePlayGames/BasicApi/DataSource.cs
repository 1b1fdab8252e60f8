namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Data source to use when loading a resource.
    /// </summary>
    public enum DataSource
    {
        // Load from the disk cache, but fall back to the network if the data was not
        // available. This is the default.
        ReadCacheOrNetwork = 0,

        // Load only from the network - do not get data from the disk cache.
        ReadNetworkOnly = 1
    }
}
