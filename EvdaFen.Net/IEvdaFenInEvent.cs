namespace EvdaFen.Net
{
    /// <summary>
    /// Marks the structures that travel with an in-event to the native client (EvdaFenSendEvent).
    /// </summary>
    public interface IEvdaFenInEvent
    {
    }
}
