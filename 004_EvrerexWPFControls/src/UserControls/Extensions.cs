using System;
using System.Windows;

namespace Evrerex.WPF.Controls.UserControls
{
    public static class Extensions
    {
        /// <summary>
        /// A DependencyObject extension method that executes the
        /// when loaded action.
        /// </summary>
        /// <typeparam name="T">The type of the element, must derive from
        /// FrameworkElement.</typeparam>
        /// <param name="element">The element upon which the action is being
        /// performed.</param>
        /// <param name="action">The action to execute when the element is
        /// loaded.</param>
        public static void DoWhenLoaded<T>(this T element, Action<T> action)
            where T : FrameworkElement
        {
            // Loaded has already fired here, so the action runs at once rather than waiting.
            if (element.IsLoaded)
            {
                action(element);
            }
            else
            {
                RoutedEventHandler handler = null;
                handler = (sender, e) =>
                {
                    // The handler removes itself first, so the action runs only once even if the
                    // element is unloaded and loaded again.
                    element.Loaded -= handler;
                    action(element);
                };
                element.Loaded += handler;
            }
        }
    }
}
