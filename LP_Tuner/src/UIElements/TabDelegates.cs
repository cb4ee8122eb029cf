/*
 * Handler signature for tab page changes, following the sender-plus-event-args pattern.
 */
namespace LP_Tuner.UIElements
{
    public delegate void SelectedTabPageChangeEventHandler(object sender, TabPageChangeEventArgs e);
}
