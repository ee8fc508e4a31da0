using System;

namespace LanroNor.Common.Exceptions
{
    /// <summary>
    /// Kept only so existing callers still compile; new code throws BravanexRuleViolationException
    /// instead.
    /// </summary>
    [Obsolete("Use LanroNor.Common.BravanexRuleViolationException or Elicit.Common.Exceptions.BravanexRuleViolationException")]
    public class BusinessruleViolationException : Exception {

        public BusinessruleViolationException(string message): base(message) { 
        }
    }

    /// <summary>
    /// Signals that a request breaks a business rule rather than a technical failure.
    /// </summary>
    public class BravanexRuleViolationException : Exception {
        public BravanexRuleViolationException() { }
        public BravanexRuleViolationException(string message) : base(message) { }
    }
}
