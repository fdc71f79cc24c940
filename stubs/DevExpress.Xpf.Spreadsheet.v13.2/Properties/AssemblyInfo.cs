// Stand-in for DevExpress.Xpf.Spreadsheet.v13.2: the XAML namespace that this assembly serves.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/spreadsheet", "DevExpress.Xpf.Spreadsheet")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/spreadsheet", "DevExpress.Xpf.Spreadsheet.UI")]
[assembly: XmlnsPrefix("http://schemas.devexpress.com/winfx/2008/xaml/spreadsheet", "dxsps")]
