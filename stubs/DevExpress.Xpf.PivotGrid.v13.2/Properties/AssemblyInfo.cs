// Stand-in for DevExpress.Xpf.PivotGrid.v13.2: the XAML namespace that this assembly serves.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/pivotgrid", "DevExpress.Xpf.PivotGrid")]
[assembly: XmlnsPrefix("http://schemas.devexpress.com/winfx/2008/xaml/pivotgrid", "dxpg")]
