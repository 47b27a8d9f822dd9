/*
 * WPF user control whose constructor only loads the layout defined in its XAML.
 */
using System.Windows.Controls;

namespace JalleZa.Revit.FramingExtensions4D.Classes.Library.View;

public partial class NewAndDeleteButtonControl : UserControl
{
    public NewAndDeleteButtonControl()
    {
        InitializeComponent();
    }
}
