using System.Collections.Specialized;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;

namespace Pharmacy.Presentation.RegionAdapter
{
    /// <summary>
    /// Lets a ToolBarTray be a region: each view of the region is one ToolBar of the tray, added
    /// and removed with the view.
    /// </summary>
    public class ToolBarTrayRegionAdapter : RegionAdapterBase<ToolBarTray>
    {
        public ToolBarTrayRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        protected override void Adapt(IRegion region, ToolBarTray regionTarget)
        {
            region.Views.CollectionChanged += (sender, e) =>
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        foreach (ToolBar toolBar in e.NewItems)
                        {
                            regionTarget.ToolBars.Add(toolBar);
                        }
                        break;

                    case NotifyCollectionChangedAction.Remove:
                        foreach (ToolBar toolBar in e.OldItems)
                        {
                            regionTarget.ToolBars.Remove(toolBar);
                        }
                        break;
                }
            };
        }

        /// <summary>
        /// Every tool bar of the tray is shown at once.
        /// </summary>
        protected override IRegion CreateRegion()
        {
            return new AllActiveRegion();
        }
    }
}
