// Stand-in for System.Windows.Interactivity.Behavior<T> (Blend SDK), which is not served here.
// A behavior is attached to one object: Attach keeps it as AssociatedObject and calls OnAttached.
// Only the members that Minolor.Module.OranizatinalMeeting's SearchUserFilterBehavior uses are present.
namespace System.Windows.Interactivity
{
    public abstract class Behavior<T> where T : DependencyObject
    {
        protected T AssociatedObject { get; private set; }

        public void Attach(T associatedObject)
        {
            AssociatedObject = associatedObject;
            OnAttached();
        }

        protected virtual void OnAttached()
        {
        }
    }
}
