// Stand-in for DevExpress.Xpf.RichEdit.v13.2: the XAML namespace that this assembly serves.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/richedit", "DevExpress.Xpf.RichEdit")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/richedit", "DevExpress.Xpf.RichEdit.UI")]
[assembly: XmlnsPrefix("http://schemas.devexpress.com/winfx/2008/xaml/richedit", "dxre")]
