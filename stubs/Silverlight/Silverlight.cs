// Stand-in for the Silverlight 2 runtime, which cannot be had here: only the types and members that
// drawtool's files and XAML use, with no layout and no drawing. Application.LoadComponent reads the
// embedded XAML for real; HtmlPage.Window.Eval writes its script to standard error.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;

namespace System.Windows
{
    public record struct Point(double X, double Y);

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs(Exception exceptionObject) : EventArgs
    {
        public Exception ExceptionObject { get; } = exceptionObject;
        public bool Handled { get; set; }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }

        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        internal void OnStartup() => Startup?.Invoke(this, new StartupEventArgs());
        internal void OnExit() => Exit?.Invoke(this, EventArgs.Empty);
        internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e) => UnhandledException?.Invoke(this, e);

        /// <summary>
        /// Reads the XAML that resourceLocator names ("/assembly;component/File.xaml", embedded under its file name)
        /// into component: its root element's attributes and children go to component itself.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            var parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            using var stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]);
            Fill(component, XElement.Load(stream), component);
        }

        static void Fill(object target, XElement element, object component)
        {
            var type = target.GetType();
            foreach (var attribute in element.Attributes())
            {
                var name = attribute.Name.LocalName;
                if (attribute.IsNamespaceDeclaration || name == "Class")
                {
                    continue;
                }
                if (name == "Name")
                {
                    ((FrameworkElement)target).Name = attribute.Value;
                }
                else if (type.GetEvent(name) is EventInfo handler)
                {
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                }
                else if (name.Split('.') is [var owner, var attachedProperty])
                {
                    var setter = typeof(Application).Assembly.GetType("System.Windows.Controls." + owner).GetMethod("Set" + attachedProperty);
                    setter.Invoke(null, new[] { target, Value(attribute.Value, setter.GetParameters()[1].ParameterType) });
                }
                else
                {
                    var property = type.GetProperty(name);
                    property.SetValue(target, Value(attribute.Value, property.PropertyType));
                }
            }
            foreach (var child in element.Elements())
            {
                var tag = child.Name.LocalName;
                if (tag.Contains('.'))
                {
                    // A property element such as Grid.RowDefinitions fills that collection; an empty one is skipped.
                    foreach (var item in child.Elements())
                    {
                        ((IList)type.GetProperty(tag.Split('.')[1]).GetValue(target)).Add(Create(item, component));
                    }
                }
                else if (target is Panel panel)
                {
                    panel.Children.Add((UIElement)Create(child, component));
                }
                else
                {
                    type.GetProperty("Content").SetValue(target, Create(child, component));
                }
            }
        }

        static object Create(XElement element, object component)
        {
            var created = Activator.CreateInstance(Array.Find(typeof(Application).Assembly.GetTypes(), t => t.Name == element.Name.LocalName));
            Fill(created, element, component);
            return created;
        }

        static object Value(string text, Type type)
        {
            if (type == typeof(Brush))
            {
                // A brush value must name a property of this Colors class; Silverlight's XAML also
                // accepts colour strings such as "#FF0000FF", which here find no property.
                return new SolidColorBrush((Color)typeof(Colors).GetProperty(text).GetValue(null));
            }
            return Convert.ChangeType(text, type == typeof(object) ? typeof(string) : type, CultureInfo.InvariantCulture);
        }
    }

    public class UIElement
    {
        internal readonly Dictionary<string, object> Attached = new Dictionary<string, object>();

        public Point RenderTransformOrigin { get; set; }

        public event MouseButtonEventHandler MouseLeftButtonDown;

        /// <summary>
        /// The press is raised only on the element handed to it, whereas in Silverlight
        /// MouseLeftButtonDown bubbles up from that element through its parents.
        /// </summary>
        internal void OnMouseLeftButtonDown(MouseButtonEventArgs e) => MouseLeftButtonDown?.Invoke(this, e);
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }
        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;

        /// <summary>
        /// This element or the first one below it with that x:Name, or null.
        /// </summary>
        public object FindName(string name)
        {
            if (Name == name)
            {
                return this;
            }
            var children = this is Panel panel ? panel.Children
                : this is UserControl { Content: UIElement content } ? new List<UIElement> { content }
                : new List<UIElement>();
            foreach (FrameworkElement child in children)
            {
                if (child.FindName(name) is object found)
                {
                    return found;
                }
            }
            return null;
        }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public Brush Background { get; set; }
    }

    public class UserControl : Control
    {
        public UIElement Content { get; set; }
    }

    public class Button : Control
    {
        public object Content { get; set; }

        public event RoutedEventHandler Click;

        internal void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    public abstract class Panel : FrameworkElement
    {
        public Brush Background { get; set; }
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class RowDefinition
    {
        /// <summary>"Auto", "*" or a number, kept as written: there is no layout.</summary>
        public string Height { get; set; }
    }

    public class ColumnDefinition
    {
    }

    public class Grid : Panel
    {
        public List<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();
        public List<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();

        public static void SetRow(UIElement element, int value) => element.Attached["Grid.Row"] = value;
        public static void SetColumn(UIElement element, int value) => element.Attached["Grid.Column"] = value;
    }

    public class Canvas : Panel
    {
        public static void SetTop(UIElement element, double length) => element.Attached["Canvas.Top"] = length;
        public static void SetLeft(UIElement element, double length) => element.Attached["Canvas.Left"] = length;
        public static double GetTop(UIElement element) => element.Attached.TryGetValue("Canvas.Top", out var top) ? (double)top : 0;
        public static double GetLeft(UIElement element) => element.Attached.TryGetValue("Canvas.Left", out var left) ? (double)left : 0;
    }
}

namespace System.Windows.Input
{
    public class MouseButtonEventArgs : RoutedEventArgs
    {
        readonly Point position;

        internal MouseButtonEventArgs(Point position)
        {
            this.position = position;
        }

        /// <summary>
        /// The press's position on the element that it was handed to: with no layout, every element
        /// gives the same point.
        /// </summary>
        public Point GetPosition(UIElement relativeTo) => position;
    }

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
}

namespace System.Windows.Media
{
    public record struct Color(byte A, byte R, byte G, byte B);

    public static class Colors
    {
        /// <summary>
        /// This Colors has only these four members, unlike Silverlight's Colors, which has many
        /// more, so a XAML brush naming any other colour gets no property in Value and fails.
        /// </summary>
        public static Color Black => new Color(255, 0, 0, 0);
        public static Color Blue => new Color(255, 0, 0, 255);
        public static Color Red => new Color(255, 255, 0, 0);
        public static Color White => new Color(255, 255, 255, 255);
    }

    public abstract class Brush
    {
    }

    public class SolidColorBrush(Color color) : Brush
    {
        public Color Color { get; set; } = color;
    }
}

namespace System.Windows.Shapes
{
    public abstract class Shape : FrameworkElement
    {
        public Brush Stroke { get; set; }
        public double StrokeThickness { get; set; }
    }

    public class Rectangle : Shape
    {
    }

    public class Ellipse : Shape
    {
    }

    public class Line : Shape
    {
        public double X1 { get; set; }
        public double Y1 { get; set; }
        public double X2 { get; set; }
        public double Y2 { get; set; }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        /// <summary>
        /// There is no page script here: the script goes to standard error, where a browser would
        /// report the error that it throws.
        /// </summary>
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}
