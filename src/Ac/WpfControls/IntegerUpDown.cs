using System.Windows.Controls;

namespace Ac.WpfControls;
/// <summary>
/// A text box for a whole number.
/// </summary>
public class IntegerUpDown : TextBox
{
}
