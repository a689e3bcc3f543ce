namespace RalmeNo.FileShare.AzureClient
{
    /// <summary>
    /// Represents a method that executes a request with a policy.
    /// </summary>
    /// <param name="action">The request to execute.</param>
    public delegate void RetryPolicy(AzureAction action);
    /// <summary>
    /// The parameterless request that a RetryPolicy receives as its action.
    /// </summary>
    public delegate void AzureAction();
}
