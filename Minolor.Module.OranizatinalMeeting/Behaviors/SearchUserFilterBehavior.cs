/*
 * Attaches to an AutoCompleteBox and replaces its item filter with one that accepts every item,
 * whatever text is typed.
 */
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Minolor.Module.OranizatinalMeeting.Behaviors
{
    public class SearchUserFilterBehavior : Behavior<AutoCompleteBox>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.ItemFilter = new AutoCompleteFilterPredicate<object>(CustomFilter);
          
        }
        private bool CustomFilter(string mobile, object item)
        {
            // Both the typed text and the item are ignored.
            return true;
        }

    }
}
