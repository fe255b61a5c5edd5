using System.Windows;
using System.Windows.Controls;
using System.Linq.Expressions;

namespace Evrerex.WPF.Controls.BreadcrumbBarControl
{
    /// <summary>
    /// Provides data to breadcrumb item routed events.
    /// </summary>
    public class BreadcrumbItemEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// The event is passed to the base, so RoutedEvent is set. Item can only be set here.
        /// </summary>
        public BreadcrumbItemEventArgs(BreadcrumbItem item, RoutedEvent routedEvent) : base(routedEvent) {
            Item = item;
        }

        /// <summary>
        /// Gets the breadcrumb item.
        /// </summary>
        /// <value>The item.</value>
        public BreadcrumbItem Item { get; private set; }
    }
}
