namespace Minolor.Module.CallCenter.Integration
{
    /// <summary>
    /// The caller step of an integrated (Selvotia) caller, built on the default one.
    /// </summary>
    public interface ICustomCallCenterCallerStrategy : IDefaultCallCenterCallerStrategy
    {
    }
}
