using System;
using System.Collections.Generic;
using System.Windows.Automation.Peers;

namespace Infrastructure.WPF.TextDecoratorControl
{
    /// <summary>
    /// TextDecoratorAutomationPeer
    /// </summary>
    internal class TextDecoratorAutomationPeer : FrameworkElementAutomationPeer
    {
        /// <summary>
        /// TextDecoratorAutomationPeer の新しいインスタンスを初期化します。
        /// </summary>
        public TextDecoratorAutomationPeer(System.Windows.FrameworkElement owner)
            : base(owner)
        {
            // The typed Owner property below casts to TextDecorator, so any other owner is
            // rejected here rather than failing later with an invalid cast.
            if (!(owner is TextDecorator))
                throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// 要素の名前を取得します。 
        /// </summary>
        /// <returns>要素を識別する文字列。</returns>
        protected override string GetNameCore()
        {
            // The name is fixed and does not reflect the decorated text.
            return "TextDecorator";
        }

        /// <summary>
        /// 要素によって表されている UI オートメーション クライアントを、それがコントロール、コンテンツ要素、またはレイアウト要素であるかどうかに関係なく示します。 
        /// </summary>
        /// <returns>要素の種類を識別する戻り値。</returns>
        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }

        /// <summary>
        /// おそらく <see cref="M:System.Windows.Automation.Peers.UIElementAutomationPeer.GetChildren(System.Windows.UIElement)"/> によって報告された視覚オートメーション ツリー子要素の子供が含まれている、テキストの追加およびテキスト メンバーを取得します。
        /// </summary>
        /// <returns>
        /// この要素のために作成された <see cref="T:System.Windows.Automation.Peers.AutomationPeer"/> 子オブジェクトの System.Collections.Generic.List&lt;T&gt;
        /// </returns>
        protected override List<AutomationPeer> GetChildrenCore()
        {
            // The base list may be null; starting from an empty list lets the icon and content
            // peers still be added.
            List<AutomationPeer> children = base.GetChildrenCore() ?? new List<AutomationPeer>();

            // The icon peer comes before the content presenter peer, after the base children;
            // either is skipped when its element or peer is null or the peer is already listed.
            AutomationPeer peer = (Owner.IconControl != null) ? UIElementAutomationPeer.CreatePeerForElement(Owner.IconControl) : null;
            if (peer != null && !children.Contains(peer))
                children.Add(peer);
            peer = (Owner.ContentPresenter != null) ? UIElementAutomationPeer.CreatePeerForElement(Owner.ContentPresenter) : null;
            if (peer != null && !children.Contains(peer))
                children.Add(peer);
            return children;
        }

        /// <summary>
        /// Gets 自分自身を所有している TextDecorator を取得します。
        /// </summary>
        private TextDecorator Owner { get { return (TextDecorator)base.Owner; } }
    }
}
