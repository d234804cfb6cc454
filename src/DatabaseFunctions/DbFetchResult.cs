namespace Calranex.Utility
{
    /// <summary>
    /// The outcome of a database call: Successful, or the error text in ErrorDetails.
    /// </summary>
    public class DbFetchResult
    {
        public DbFetchResult(bool pSuccessful, string pErrorDetails)
        {
            Successful = pSuccessful;
            ErrorDetails = pErrorDetails ?? "";
        }

        public bool Successful { get; private set; }

        public string ErrorDetails { get; private set; }
    }
}
