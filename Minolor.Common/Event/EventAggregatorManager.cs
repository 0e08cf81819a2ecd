/*
 * Builds the application-wide aggregator once, the first time the class is used. The configured
 * type is checked and created through Activator, and Current returns that same instance from then
 * on.
 */
using Minolor.Configuration;
using Minolor.Core.Exception;

namespace Minolor.Common.Event
{
    /// <summary>
    /// Holds the application's single event aggregator, of the type named by the configuration's
    /// aggregator element.
    /// </summary>
    public static class EventAggregatorManager
    {
        private static readonly IEventAggregator _current = CreateAggregator();

        public static IEventAggregator Current
        {
            get { return _current; }
        }

        private static IEventAggregator CreateAggregator()
        {
            try
            {
                var aggregatorConfig = ConfigurationManager.GetAggregator();
                // A missing aggregator element ends here, and so does a type name that
                // CustomTypeConverter could not resolve, because Type.GetType with false gives
                // null.
                if (aggregatorConfig == null || aggregatorConfig.AggregatorType == null)
                {
                    throw new ExceptionBase("AGGREGATOR_CONFIG_NOT_FOUND_EXCEPTION_CODE");
                }
                if (!typeof(IEventAggregator).IsAssignableFrom(aggregatorConfig.AggregatorType))
                {
                    throw new ExceptionBase("AGGREGATOR_CONFIG_TYPE_EXCEPTION_CODE");
                }
                return (IEventAggregator)System.Activator.CreateInstance(aggregatorConfig.AggregatorType);
            }
            catch (ExceptionBase exception)
            {
                ExceptionManager.HandleException("core", exception);
            }
            catch (System.Exception ex)
            {
                Loggers.Log.SetException(99204, "AGGREGATOR_UNABLE_TO_CREATE_INSTANCE_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
            }
            // Reached only when a catch block ran and returned normally. Because the static field
            // is set just once, Current then stays null for the life of the process.
            return null;
        }
    }
}
