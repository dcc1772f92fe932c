/*
 * End points for metrics timing product detail loading, service notes and product search.
 */
namespace Pharmacy.Presentation.Log.OperationLogger
{
    public enum MetricsExitPoint
    {
        DetailProductLoad,
        DetailSigDecodeLoaded,
        ServiceNoteLoaded,
        ProductSearchStoredProcLoaded,
        ProductSearchAutoCompleteDone
    }
}
