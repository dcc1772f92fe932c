namespace Infrastructure.WPF.SmartAdornerPanelControl
{
    /// <summary>
    /// SmartAdornerPanel shown as a bubble whose arrow points at its PlacementTarget; callers open
    /// and close it through SmartAdornerPanel.IsOpen.
    /// </summary>
    public class ArrowAdornerPanel : SmartAdornerPanel
    {
    }
}
