/*
 * WPF user control whose visual content is defined entirely in its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace JalleZa.Revit.FramingExtensions4D.Classes.Library.View
{
    public partial class MultiSelectWithNewDelete : UserControl
    {

        public MultiSelectWithNewDelete()
        {
            InitializeComponent();
        }

    }
}
