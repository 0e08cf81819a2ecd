/*
 * Wraps one IStrategy fixed at construction behind null-guarded calls: with a null algorithm,
 * CanDoAlgorithm returns false and DoAlgorithm does nothing.
 */
namespace Minolor.Common.Patterns
{
    public class StrategyContext
    {
        public StrategyContext(IStrategy algorithm)
        {
            this.Algorithm = algorithm;
        }

        public IStrategy Algorithm { get; private set; }

        public bool CanDoAlgorithm()
        {
            if (this.Algorithm == null)
            {
                return false;
            }

            return this.Algorithm.CanDo();
        }

        /// <summary>
        /// CanDo is not consulted here, so callers that need the check call CanDoAlgorithm first.
        /// </summary>
        public void DoAlgorithm()
        {
            if (this.Algorithm != null)
            {
                this.Algorithm.Do();
            }
        }
    }
}
