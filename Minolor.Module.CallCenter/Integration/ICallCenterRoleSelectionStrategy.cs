namespace Minolor.Module.CallCenter.Integration
{
    /// <summary>
    /// Role-selection step; the controller finds it by this interface type.
    /// </summary>
    public interface ICallCenterRoleSelectionStrategy : ICallCenterStrategy
    {
    }
}
