/*
 * Tracks which scanned-image windows are open by a caller-supplied Guid so the same window is not
 * opened twice. Opening an unknown id navigates through the viewport manager, while a known id
 * gets a ScannedImageWindowActivateEvent instead. An id leaves the list only when a
 * ScannedImageWindowInteractionEvent carrying it arrives, which also raises
 * AttachedImagesClosingViewEvent.
 */
using System;
using System.Collections.Generic;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation
{
    public class ScannedImagesWindowManager : IScannedImagesWindowManager
    {
        private readonly IEventManager _eventManager;
        private readonly IViewportManager _viewportManager;
        /// <summary>
        /// Ids are added only after a successful navigation and removed only by the event handler,
        /// so CloseWindow on its own does not clear an entry.
        /// </summary>
        private readonly List<Guid> _openedWindows;

        public ScannedImagesWindowManager(IEventManager eventManager, IViewportManager viewportManager)
        {
            _eventManager = eventManager;
            _viewportManager = viewportManager;
            _openedWindows = new List<Guid>();
            _eventManager.Subscribe<ScannedImageWindowInteractionEvent>(OnScannedImageWindowInteractionEvent);
        }

        private void OnScannedImageWindowInteractionEvent(ScannedImageWindowInteractionEvent scannedImageWindowInteractionEvent)
        {
            // Empty ids and ids not in the list are ignored, so a repeated event for the same id
            // publishes the closing event only once.
            if(!scannedImageWindowInteractionEvent.UniqueId.Equals(Guid.Empty))
            {
                if(_openedWindows.Contains(scannedImageWindowInteractionEvent.UniqueId))
                { 
                    _openedWindows.Remove(scannedImageWindowInteractionEvent.UniqueId);
                    _eventManager.Publish(new AttachedImagesClosingViewEvent());
                }
            }
        }

        public void OpenWindow(ViewportViews viewportView, ViewParameterCollection viewParameterCollection, Guid uniqueId)
        {
            if(!_openedWindows.Contains(uniqueId))
            { 
                if(_viewportManager.RequestNavigate(viewportView, viewParameterCollection))
                { 
                    _openedWindows.Add(uniqueId);
                }
            }
            else
            { 
                _eventManager.Publish(new ScannedImageWindowActivateEvent
                {
                    UniqueId = uniqueId
                });
            }
        }

        public void CloseWindow(Guid uniqueId)
        {
            _eventManager.Publish(new ScannedImageCloseWindowEvent
            {
                UniqueId = uniqueId
            });
        }
    }
}
