namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The time span for which scores will be show with respect to the leaderboard's configured
    /// reset period.
    /// </summary>
    public enum LeaderboardTimeSpan
    {

        /// <summary>
        /// Limit the scores to scores made in the current time span. Day for daily leaderboards,
        /// Week for Weekly leaderboards, etc. Not valid for lifetime scores.
        /// </summary>
        Daily = 1,

        /// <summary>
        /// Limit the scores to scores made in the previous time span. Day for daily leaderboards,
        /// Week for Weekly leaderboards, etc.  Not valid for lifetime scores.
        /// </summary>
        Weekly = 2,

        /// <summary>
        /// Limit the range of scores to be all-time scores.
        /// </summary>
        AllTime = 3
    }
}
