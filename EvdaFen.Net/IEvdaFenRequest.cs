namespace EvdaFen.Net
{
    /// <summary>
    /// Marks the structures that the native client fills in place for a request (EvdaFenSendRequest).
    /// </summary>
    public interface IEvdaFenRequest
    {
    }
}
