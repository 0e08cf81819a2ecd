/*
 * Carries a vote reply. For a test vote, Answers holds the comma-split choices; otherwise it holds
 * one free-text answer.
 */
namespace Minolor.Common.Messaging.Actions
{
    public class VoteReplyResponseMessage:MessageBase
    {
        public VoteReplyResponseMessage(string sender,bool isTest,string[] answers)
        {
            Sender = sender;
            IsTest = isTest;
            Answers = answers;
        }

        public bool IsTest { get; private set; }

        public string Sender { get; private set; }

        public string[] Answers { get; private set; }
    }
}
