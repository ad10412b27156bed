// Stands in for the browser page that hosts drawtool: it starts drawtool.App through the plug-in's
// part, prints the element tree of RootVisual, then takes typed commands from standard input, one a
// line ("click NAME", "press NAME X Y"), and prints the tree again after each.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Silverlight;

var app = new drawtool.App();
PlugIn.Start(app);
var root = (FrameworkElement)app.RootVisual;
Print(root, "", null);
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    double x = 0, y = 0;
    if (!(words is ["click", _] || words is ["press", _, _, _] && double.TryParse(words[2], out x) && double.TryParse(words[3], out y)))
    {
        Console.WriteLine("unknown command: " + line);
        continue;
    }
    var element = root.FindName(words[1]);
    if (words[0] == "click" && element is Button button)
    {
        PlugIn.Click(button);
    }
    else if (words[0] == "press" && element is UIElement target)
    {
        PlugIn.Press(target, new Point(x, y));
    }
    else
    {
        Console.WriteLine($"no {(words[0] == "click" ? "button" : "element")} named {words[1]}");
        continue;
    }
    Print(root, "", null);
}
PlugIn.Exit(app);

/// <summary>
/// One line an element, indented below its parent: its type, x:Name and what is set on it.
/// </summary>
static void Print(FrameworkElement element, string indent, Panel parent)
{
    var text = indent + element.GetType().Name + (element.Name == null ? "" : " x:Name=" + element.Name);
    if (element is Button button)
    {
        text += $" Content={button.Content} Background={ColorName(button.Background)}";
    }
    if (element is Shape shape)
    {
        text += $" Stroke={ColorName(shape.Stroke)} StrokeThickness={shape.StrokeThickness}";
    }
    if (!double.IsNaN(element.Width) || !double.IsNaN(element.Height))
    {
        text += $" Width={element.Width} Height={element.Height}";
    }
    if (parent is Canvas)
    {
        text += $" Canvas.Left={Canvas.GetLeft(element)} Canvas.Top={Canvas.GetTop(element)}";
    }
    if (element is Line l)
    {
        text += $" X1={l.X1} Y1={l.Y1} X2={l.X2} Y2={l.Y2}";
    }
    Console.WriteLine(text);
    if (element is UserControl { Content: FrameworkElement content })
    {
        Print(content, indent + "  ", null);
    }
    if (element is Panel panel)
    {
        foreach (FrameworkElement child in panel.Children)
        {
            Print(child, indent + "  ", panel);
        }
    }
}

static string ColorName(Brush brush)
{
    var color = ((SolidColorBrush)brush).Color;
    return typeof(Colors).GetProperties().FirstOrDefault(p => color.Equals(p.GetValue(null)))?.Name ?? color.ToString();
}
