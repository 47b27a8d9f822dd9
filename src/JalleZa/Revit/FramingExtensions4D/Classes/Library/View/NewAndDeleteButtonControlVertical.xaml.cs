/*
 * WPF user control with no code logic; construction just loads its XAML layout.
 */
using System.Windows.Controls;

namespace JalleZa.Revit.FramingExtensions4D.Classes.Library.View;

public partial class NewAndDeleteButtonControlVertical : UserControl
{
    public NewAndDeleteButtonControlVertical()
    {
        InitializeComponent();
    }
}
