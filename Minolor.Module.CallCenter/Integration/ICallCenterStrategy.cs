/*
 * Common contract for call-center strategies: besides Do, each exposes its view, the shared view
 * model, its configured conditions, a Stop call and a Completed event.
 */
using System;
using System.Collections.Generic;
using Minolor.Common.Patterns;
using Minolor.Core.View;
using Minolor.Module.CallCenter.ViewModels;

namespace Minolor.Module.CallCenter.Integration
{
    public interface ICallCenterStrategy : IStrategy
    {
        IView StrategyView { get; }
        ICallCenterViewModel StrategyViewModel { get; }
        List<StrategyCondition> Parameters { get; }
        void Stop();
        event EventHandler Completed;
    }
}
