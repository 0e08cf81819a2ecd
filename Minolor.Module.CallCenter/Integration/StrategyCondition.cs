/*
 * Read-only triple of key, value and custom value for one configured condition; the controller
 * builds one per condition element and adds it to a strategy's Parameters.
 */
namespace Minolor.Module.CallCenter.Integration
{
    public class StrategyCondition
    {
        public StrategyCondition(string key, string value, string customValue)
        {
            Key = key;
            Value = value;
            CustomValue = customValue;

        }

        public string Key { get; private set; }
        public string Value { get; private set; }
        public string CustomValue { get; private set; }
    }
}
