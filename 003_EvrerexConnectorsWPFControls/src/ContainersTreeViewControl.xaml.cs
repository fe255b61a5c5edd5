/*
 * Declares a delegate type for methods that take a parent Folder and a Folder.
 */
using System.Windows;
using System.Windows.Controls;
using Evrerex.Connectors.Entities;
using System.Windows.Threading;

namespace Evrerex.Connectors.WPF.Controls
{
    /// <summary>
    /// Argument order matters: the parent comes first, then the folder itself.
    /// </summary>
    public delegate void FoldersTreeViewControlAfter_Select(Folder parentFolder, Folder folder);
}
