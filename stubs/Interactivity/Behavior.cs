// Stand-in for System.Windows.Interactivity.Behavior<T> (Blend SDK), which is not served here.
// A behavior works on the object it is attached to (AssociatedObject) from OnAttached.
// Only the members that Minolor.Module.OranizatinalMeeting's SearchUserFilterBehavior uses are present.
namespace System.Windows.Interactivity
{
    public abstract class Behavior<T> where T : DependencyObject
    {
        protected T AssociatedObject { get; }

        protected virtual void OnAttached()
        {
        }
    }
}
