/*
 * Three choices of a property to render as text, with DisplayText as the zero default, then Code
 * and Name.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Windows.Markup;



namespace MivoLix.Models.Sales
{
    public enum ToStringProperty
    {
        DisplayText,
        Code,
        Name
    }
}
