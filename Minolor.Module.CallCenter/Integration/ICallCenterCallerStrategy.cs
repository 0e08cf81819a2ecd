namespace Minolor.Module.CallCenter.Integration
{
    /// <summary>
    /// Caller step; the controller finds it by this interface type.
    /// </summary>
    public interface ICallCenterCallerStrategy : ICallCenterStrategy
    {
    }
}
