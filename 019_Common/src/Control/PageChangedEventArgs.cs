/*
 * Declares an input-kind enum and handler delegates for page-changed and page-changing events.
 */
namespace Common.Control
{
    public enum InputType
    {
        Text = 0,
        Digit = 2
    }

    public delegate void PageChangedRouteEventHandler(object sender, PageChangedEventArgs e);
    public delegate void PageChangingRouteEventHandler(object sender, PageChangingEventArgs e);
}
