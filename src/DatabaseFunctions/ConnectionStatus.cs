namespace Calranex.Utility
{
    /// <summary>
    /// The state of the login to a Connection server's database.
    /// </summary>
    public enum ConnectionStatus
    {
        NotConnected,
        DatabaseServerConnectionFailed,
        DatabaseAuthenticationFailed,
        DatabaseServerConnectionAndAuthenticationGood
    }
}
