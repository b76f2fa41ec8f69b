/*
 * Delegate type taking a sender and a TabEventArgs, named for page index changes.
 */
namespace ZenbeNia.ControlLib.TabControl
{
    public delegate void PageIndexChangedHandler(object sender, TabEventArgs tabBtn);
}
