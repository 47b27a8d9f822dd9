// Plain stand-in for Microsoft.Xaml.Behaviors.Media.PlaySoundAction from the Microsoft.Xaml.Behaviors.Wpf
// package, which is not served here. The suite only constructs it so that the assembly loads early.
namespace Microsoft.Xaml.Behaviors.Media
{
    public class PlaySoundAction
    {
    }
}
