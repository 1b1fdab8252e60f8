namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The collection of players for which to show scores. Currently the Google Play
    /// games leaderboards only support the <see cref="Public" />
    /// collection, meaning all players. For the Social leaderboards
    /// <see cref="Leaderboard.SetUserFilter" /> may be used to filter
    /// on a set of players.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// The leaderboard values for the public. This is the only support collection stated by
        /// the Google Play games services.
        /// </summary>
        Public = 1,

        /// <summary>
        /// Not supported. Use <see cref="Leaderboard.SetUserFilter" />.
        /// </summary>
        Social = 2
    }
}
