using System;
using System.Windows;
using System.Windows.Controls;

namespace drawtool
{
    public partial class App : Application
    {

        public App()
        {

            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            this.InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new Page();
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // If the app is running outside of the debugger then report the exception using
            // the browser's exception mechanism.
            if (!System.Diagnostics.Debugger.IsAttached)
            {

                // NOTE: This will allow the application to continue running after an exception has been thrown
                // but not handled. 
                e.Handled = true;
                try
                {
                    string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                    // Double quotes become single quotes and CRLF becomes a literal \n so the
                    // message can sit inside the double-quoted script string passed to Eval.
                    errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");

                    // Raising the error in page script hands it to the browser's own error
                    // reporting; any failure in this reporting is swallowed by the catch below.
                    System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight 2 Application " + errorMsg + "\");");
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
