// Stand-in for the WPF Toolkit's AutoCompleteBox (System.Windows.Controls.Input.Toolkit), which is
// not served here: a plain control that holds the item filter its suggestions would be chosen by.
// Only the members that Minolor.Module.OranizatinalMeeting's SearchUserFilterBehavior uses are present.
namespace System.Windows.Controls
{
    public delegate bool AutoCompleteFilterPredicate<T>(string search, T item);

    public class AutoCompleteBox : Control
    {
        public AutoCompleteFilterPredicate<object> ItemFilter { get; set; }
    }
}
