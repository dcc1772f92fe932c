/*
 * Extends a grid view model that has no editor with a lazily created editor view model. It hooks
 * the editor's modal result event, and the first access to EditorViewModel both creates the editor
 * and subscribes to its result event. Each result is then routed to a save or cancel hook that
 * subclasses override.
 */
using Pharmacy.Presentation.Container;
using ContainerEvent = Pharmacy.Presentation.Container.Event;
using EditorEvent = Pharmacy.Presentation.Container.Event.GridViewItemEditorEvent;
using Pharmacy.Presentation.Container.Interface;
using System;
using Infrastructure.DataContract;
using Infrastructure.WPF.ViewModelService;

namespace Pharmacy.Presentation.ViewModel
{
    public abstract class GridViewModel<TDataModel, TEditorViewModel, TDataContract> : GridViewModelNoEditor<TDataModel, TDataContract>, IGridViewModel<TDataContract> 
        where TDataModel : class, IGridViewItemModel<TDataContract>
        where TEditorViewModel : class, IContainerViewModel
        where TDataContract : DataContractBase, new()
    {
        readonly Lazy<TEditorViewModel> _editorViewModel;

        protected GridViewModel(string name) : base (name)
        {
            // Only the factory is obtained here. The editor itself is built on first use through
            // EditorViewModel.
            _editorViewModel = this.GetViewModelFactory<TEditorViewModel>();
        }

        protected TEditorViewModel EditorViewModel
        {
            get
            {
                // IsValueCreated is false only on the first access, so the subscription is made
                // once. Reading Value inside the call creates the editor at that point.
                if (!_editorViewModel.IsValueCreated)
                {
                    this.Subscribe<EditorEvent.ModalResult<TDataContract>>(_editorViewModel.Value, EditorCallback);
                }
                return _editorViewModel.Value;
            }
        }

        /// <summary>
        /// This overload and the matching DoCancel are not called by EditorCallback, which uses the
        /// editor-event overloads below.
        /// </summary>
        public virtual void DoSave(ContainerEvent.ModalResult<TDataContract> modalResult)
        {
        }

        public virtual void DoCancel(ContainerEvent.ModalResult<TDataContract> modalResult)
        {
        }

        private void EditorCallback(EditorEvent.ModalResult<TDataContract> modalResult)
        {
            // Only the Save button counts as save; every other result goes to the cancel hook. The
            // argument's exact editor-event type selects the protected overloads.
            if (modalResult.Argument.Result == ContainerEvent.ModalResult<TDataContract>.Button.Save)
                DoSave(modalResult);
            else
                DoCancel(modalResult);
        }

        protected virtual void DoSave(EditorEvent.ModalResult<TDataContract> resultEvent)
        {
        }

        protected virtual void DoCancel(EditorEvent.ModalResult<TDataContract> resultEvent)
        {
        }
    }
}
