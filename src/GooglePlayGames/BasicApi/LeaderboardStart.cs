namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The leaderboard region to center the list of scores on.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Center the list of scores around the top scores.
        /// </summary>
        TopScores = 1,

        /// <summary>
        /// Center the list of scores with the player in the center of the list.
        /// </summary>
        PlayerCentered = 2
    }
}
