/*
 * TreeView that sets the attached IsRootNode flag on each container it generates for its own
 * items, so top-level TreeViewItems can be told apart from nested ones. When a container is
 * released, both the flag and IsSelected are cleared, so a reused container starts without a root
 * mark or a selection.
 */
using System.Windows;
using System.Windows.Controls;

namespace Infrastructure.WPF.RootedTreeView
{
    public class RootedTreeView : TreeView
    {
        //ValueChangedコマンドが連続発行され不整合を起こす場合の対策として、IsRootNodeを導入しました。
        //ルートノードの親エレメントTreeViewItemのIsSelectedによるValueChangと、
        //それ以下の下層TreeViewItemのIsSelectedがValueChangすることを抑えています。
        //IsSelectedChangedでのValueChangedを抑えるために使用しています。

        public static readonly DependencyProperty IsRootNodeProperty =
        DependencyProperty.RegisterAttached(
            "IsRootNode", typeof(bool), typeof(RootedTreeView),
            new UIPropertyMetadata(false));

        public static bool GetIsRootNode(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsRootNodeProperty);
        }
        public static void SetIsRootNode(DependencyObject obj, bool value)
        {
            obj.SetValue(IsRootNodeProperty, value);
        }

        /// <summary>
        /// Only containers for direct items pass through here. Nested items are prepared by their
        /// parent TreeViewItem and keep the default of false.
        /// </summary>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            SetIsRootNode(element, true);
            base.PrepareContainerForItemOverride(element, item);
        }

        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            element.ClearValue(IsRootNodeProperty);
            element.ClearValue(TreeViewItem.IsSelectedProperty);
            base.ClearContainerForItemOverride(element, item);
        }
    }
}
