namespace Com.Google.Android.Gms.Common.Api {
/// <summary>
/// A Result represents the result of an asynchronous call on the Google API. It provides both
/// the status of the operation and, if applicable, any data returned by it.
/// </summary>
public interface Result {

    /// <summary>
    /// Returns the Status from performing the action.
    /// </summary>
    ///
    /// <returns>
    /// The Status from performing the action.
    /// </returns>

    Com.Google.Android.Gms.Common.Api.Status getStatus();
}

/// <summary>
/// ResultCallback is implemented when you want to receive notification of a <see
/// cref="Result"></see> being delivered or use an API that takes a callback as a parameter.
/// </summary>
public interface ResultCallback<R> where R : Result {
    /// <summary>
    /// Called when the <see cref="Result"></see> is delivered.
    /// </summary>

    void onResult(R result);
}
}
