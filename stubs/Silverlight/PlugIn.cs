// Stands in for the part of the Silverlight browser plug-in that drives an application: it starts
// and ends it, hands it the user's clicks and presses, and sends any exception that these leave to
// Application.UnhandledException.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Silverlight
{
    public static class PlugIn
    {
        /// <summary>Raises the application's Startup.</summary>
        public static void Start(Application application) => Run(application.OnStartup);

        /// <summary>Raises the button's Click.</summary>
        public static void Click(Button button) => Run(button.OnClick);

        /// <summary>Raises the element's MouseLeftButtonDown, whose GetPosition gives position.</summary>
        public static void Press(UIElement element, Point position) => Run(() => element.OnMouseLeftButtonDown(new MouseButtonEventArgs(position)));

        /// <summary>Raises the application's Exit, as when the page goes.</summary>
        public static void Exit(Application application) => Run(application.OnExit);

        /// <summary>
        /// An exception that action leaves goes to Application.UnhandledException; when no handler
        /// marks it handled, it is thrown on, as it would stop the plug-in.
        /// </summary>
        static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                var args = new ApplicationUnhandledExceptionEventArgs(exception);
                Application.Current.OnUnhandledException(args);
                if (!args.Handled)
                {
                    throw;
                }
            }
        }
    }
}
