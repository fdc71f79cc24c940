// Stand-in for DevExpress.Xpf.Office.v13.2: the XAML namespace that this assembly serves.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/office", "DevExpress.Xpf.Office.UI")]
[assembly: XmlnsPrefix("http://schemas.devexpress.com/winfx/2008/xaml/office", "dxo")]
