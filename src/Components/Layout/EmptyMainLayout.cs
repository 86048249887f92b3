namespace GarriLor.Client.Components.Layout;

/// <summary>
/// The main layout without the app bar and the footer.
/// </summary>
public class EmptyMainLayout : MainLayout
{
    public EmptyMainLayout()
    {
        IsEmptyLayout = true;
    }
}
