/*
 * Carries a vote question. As the handler builds it, Options holds the comma-split choices for a
 * test vote and is null for a descriptive vote.
 */
namespace Minolor.Common.Messaging.Actions
{
    public class VoteRequestMessage:MessageBase
    {
        public VoteRequestMessage(string sender, bool isTest,string question,string[] options)
        {
            Sender = sender;
            IsTest = isTest;
            Options = options;
            Question = question;
        }

        public bool IsTest { get; private set; }
        public string Sender { get; private set; }
        public string Question { get; private set; }
        public string[] Options { get; private set; }
    }
}
