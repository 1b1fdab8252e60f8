namespace Com.Google.Android.Gms.Games.Stats {
/// <summary>
/// Provides access to a player's stats.
/// </summary>
public interface Stats {

    /// <summary>
    /// Loads the player stats for the currently signed in player.
    /// </summary>
    /// <remarks>
    /// The player stats are delivered via the callback mechanism. The callback may
    /// be called immediately if the stats can be retrieved from cache and
    /// <code>forceReload</code> is set to <code>false</code>.
    /// Otherwise, the callback is called on a background thread.
    /// </remarks>
    /// <param name="apiClient">The API client for this request. Must be connected.</param>
    /// <param name="forceReload">If set to false then the result may be retrieved from cache.
    /// If set to <code>true</code>, then the result will be fetched from the server.</param>
    /// <returns>The player stats for the currently signed in player. This call may throw if the
    /// player is not connected.</returns>

    Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient apiClient, bool forceReload);
}

/// <summary>
/// Result delivered when player stats are loaded.
/// </summary>
public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result {

    /// <summary>
    /// Returns the player stats.
    /// </summary>
    /// <remarks>
    /// The data returned by this method may be stale. This can happen when the data is
    /// unavailable (such as when the user is offline) or when the status
    /// differs from SUCCESS.
    /// </remarks>
    /// <returns>The player stats, if available.</returns>

    PlayerStats getPlayerStats();
}
}
