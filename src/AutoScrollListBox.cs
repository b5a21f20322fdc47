/*
 * Scrolls the list to its last item whenever its item collection changes, but only while
 * AutoScroll is true. Turning AutoScroll on subscribes the handler to the Items collection's
 * change notifications, and turning it off unsubscribes it, so the handler runs only between those
 * two changes.
 */
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace Galrovik.Lib.WpfControls
{
    /// <summary>
    /// AutoScrollプロパティを追加した、ListBoxのサブクラスです。
    /// </summary>
    public class AutoScrollListBox : ListBox
    {
        /// <summary>AutoScrollプロパティの依存関係プロパティを表します。</summary>
        public static readonly DependencyProperty AutoScrollProperty =
            DependencyProperty.Register(
                "AutoScroll",
                typeof(bool),
                typeof(AutoScrollListBox),
                new UIPropertyMetadata(false, new PropertyChangedCallback(OnAutoScrollChanged))
            );

        /// <summary>
        /// リストの自動スクロールを有効にするかどうかを取得または設定します。
        /// </summary>
        public bool AutoScroll
        {
            get { return (bool)GetValue(AutoScrollProperty); }
            set { SetValue(AutoScrollProperty, value); }
        }

        /// <summary>AutoScrollプロパティの変更時に実行するコールバックです。</summary>
        public static void OnAutoScrollChanged(
            DependencyObject s, DependencyPropertyChangedEventArgs e)
        {
            AutoScrollListBox owner = (AutoScrollListBox)s;
            // Only a change from false to true subscribes, so the handler is never added twice for
            // one enabled period.
            if ((bool)e.NewValue && !(bool)e.OldValue)
            {
                var items = owner.Items as INotifyCollectionChanged;
                if (items == null)
                {
                    return;
                }
                items.CollectionChanged += new NotifyCollectionChangedEventHandler(owner.IcCollectionChanged);
            }
            if (!(bool)e.NewValue && (bool)e.OldValue)
            {
                var items = owner.Items as INotifyCollectionChanged;
                if (items == null)
                {
                    return;
                }
                // A new delegate for the same instance and method compares equal, so this removes
                // the one added when AutoScroll was turned on.
                items.CollectionChanged -= new NotifyCollectionChangedEventHandler(owner.IcCollectionChanged);
            }
        }

        /// <summary>Itemsが変更された時に実行するイベントハンドラです。</summary>
        private void IcCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var ic = sender as ItemCollection;
            // With zero or one item nothing is scrolled.
            if (ic != null && ic.Count > 1)
            {
                // The last index is Count - 1; with 5 items this scrolls to ic[4].
                this.ScrollIntoView(ic[ic.Count - 1]);
            }
        }
    }
}
