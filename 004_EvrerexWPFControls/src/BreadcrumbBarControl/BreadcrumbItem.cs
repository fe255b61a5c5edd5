using System.Windows.Controls;

namespace Evrerex.WPF.Controls.BreadcrumbBarControl
{
    /// <summary>
    /// One item of a breadcrumb bar, carried by <see cref="BreadcrumbItemEventArgs"/>.
    /// </summary>
    public class BreadcrumbItem : ContentControl
    {
    }
}
