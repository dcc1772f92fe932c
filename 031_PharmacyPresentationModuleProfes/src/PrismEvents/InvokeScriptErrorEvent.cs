/*
 * A Prism event, its own payload type, that reports an exception with the script name and
 * arguments involved.
 */
namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    using System;
    using Microsoft.Practices.Prism.Events;

    public class InvokeScriptErrorEvent : CompositePresentationEvent<InvokeScriptErrorEvent>
    {
        public Exception Exception { get; set; }
        public string ScriptName { get; set; }
        public object[] Parameter { get; set; }
    }
}
