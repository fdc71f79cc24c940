// Stand-in for Caliburn.Micro 1.x: maps the XAML namespace http://www.caliburnproject.org (prefix cal) to the stand-in's namespaces.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.caliburnproject.org", "Caliburn.Micro")]
[assembly: XmlnsPrefix("http://www.caliburnproject.org", "cal")]
[assembly: XmlnsDefinition("http://www.caliburnproject.org", "Caliburn.Micro.Actions")]
