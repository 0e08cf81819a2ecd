namespace Minolor.Module.CallCenter.Integration
{
    /// <summary>
    /// Call-center selection step; the controller finds it by this interface type.
    /// </summary>
    public interface ICallCenterSelectionStrategy : ICallCenterStrategy
    {
    }
}
