/*
 * Loads the XAML resource dictionaries holding the templates a TreeConfigMainWindow uses and
 * merges them into that window's resources. Each dictionary comes from a pack URI inside the
 * JalleZa.Revit.FramingExtensions4D assembly, so those XAML files must be built into it as
 * resources at exactly these paths. SetTemplateDictionaries merges a general set of ten
 * dictionaries, while SetTrussNumberingTemplateDictionaries merges the truss member mark templates
 * by themselves. Both only append, so calling either one twice on the same window merges duplicate
 * copies.
 */
using System;
using System.Windows;
using JalleZa.CommonControls.UI.TreeConfiguration;

namespace JalleZa.Revit.FramingExtensions4D;

public static class TreeConfigWindowHelper
{
    public static void SetTemplateDictionaries(TreeConfigMainWindow window)
    {
        // Setting Source loads and parses the XAML at once, so a wrong path or broken file throws
        // here, before anything is added to the window.
        ResourceDictionary templateDictionaboryCmomboBox = new ResourceDictionary()
        {
            Source = new Uri($"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component/Forms/Dictionaries/ComboBox.xaml", UriKind.RelativeOrAbsolute),
        };


        ResourceDictionary templateDictionaboryHeaderTemplates = new ResourceDictionary()
        {
            Source = new Uri($"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component/Forms/Dictionaries/HeaderTemplates.xaml", UriKind.RelativeOrAbsolute),
        };

        ResourceDictionary templateDictionaboryCommonTemplates = new ResourceDictionary()
        {
            Source = new Uri($"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component/Forms/SmartAssemblies/Templates.xaml", UriKind.RelativeOrAbsolute),
        };

        ResourceDictionary templateDictionaboryConfigTemplates = new ResourceDictionary()
        {
            Source = new Uri($"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component/Forms/SmartAssemblies/ConfigTemplates.xaml", UriKind.RelativeOrAbsolute),
        };

        ResourceDictionary templateDictionaboryTabTemplates = new ResourceDictionary()
        {
            Source = new Uri($"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component/Forms/PartConfiguration/View/TabTemplates.xaml", UriKind.RelativeOrAbsolute),
        };

        ResourceDictionary templateDictionaboryCustomJoinVmTemplates = new ResourceDictionary()
        {
            Source = new Uri($"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component/Classes/Joins/CustomFramingJoins/ViewModel/CustomJoinVmTabTemplates.xaml", UriKind.RelativeOrAbsolute),
        };

        ResourceDictionary templateDictionaboryHipValleyConfigVmTemplates = new ResourceDictionary()
        {
            Source = new Uri($"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component/Classes/Roof/HipValley/HipValleyConfigVmTabTemplates.xaml", UriKind.RelativeOrAbsolute),
        };

        // Separate from the TabTemplates.xaml under PartConfiguration; both are merged, and a key
        // defined in both resolves to this one because it is added later.
        ResourceDictionary templateDictionaboryTemplates = new ResourceDictionary()
        {
            Source = new Uri($"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component/Forms/FramingDimensioning/UI/Resources/TemplateResources/TabTemplates.xaml", UriKind.RelativeOrAbsolute),
        };



        ResourceDictionary templateDictionaboryTreeConfigMarkingTemplates = new ResourceDictionary()
        {
            Source = new Uri($"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component/Classes/CNC/MarkingConfig/Templates.xaml", UriKind.RelativeOrAbsolute),
        };

        ResourceDictionary templateDictionaboryNumberingSetupTemplates = new ResourceDictionary()
        {
            Source = new Uri($"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component/Classes/Mark/NumberingSetup/View/NumberingSetupTabTemplates.xaml", UriKind.RelativeOrAbsolute),
        };
        ResourceDictionary templateDictionaboryTrussMemberMarkTemplates = new ResourceDictionary()
        {
            Source = new Uri($"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component/TrussRT/TrussMemberMark/View/TrussMemberMarkTabTemplates.xaml", UriKind.RelativeOrAbsolute),
        };


        // Add order decides conflicts: WPF searches merged dictionaries from the last added back
        // to the first, so for a key defined twice, NumberingSetupTabTemplates beats any earlier
        // dictionary and ComboBox loses to all.
        window.Resources.MergedDictionaries.Add(templateDictionaboryCmomboBox);
        window.Resources.MergedDictionaries.Add(templateDictionaboryHeaderTemplates);
        window.Resources.MergedDictionaries.Add(templateDictionaboryCommonTemplates);
        window.Resources.MergedDictionaries.Add(templateDictionaboryConfigTemplates);
        window.Resources.MergedDictionaries.Add(templateDictionaboryTabTemplates);
        window.Resources.MergedDictionaries.Add(templateDictionaboryCustomJoinVmTemplates);
        window.Resources.MergedDictionaries.Add(templateDictionaboryHipValleyConfigVmTemplates);
        window.Resources.MergedDictionaries.Add(templateDictionaboryTemplates);
        window.Resources.MergedDictionaries.Add(templateDictionaboryTreeConfigMarkingTemplates);
        window.Resources.MergedDictionaries.Add(templateDictionaboryNumberingSetupTemplates);
    }


    /// <summary>
    /// Because it appends, calling it after SetTemplateDictionaries puts the truss templates last,
    /// so their keys take precedence over the general set on conflict.
    /// </summary>
    public static void SetTrussNumberingTemplateDictionaries(TreeConfigMainWindow window)
    {
        ResourceDictionary templateDictionaboryTrussMemberMarkTemplates = new ResourceDictionary()
        {
            Source = new Uri($"pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component/TrussRT/TrussMemberMark/View/TrussMemberMarkTabTemplates.xaml", UriKind.RelativeOrAbsolute),
        };

        window.Resources.MergedDictionaries.Add(templateDictionaboryTrussMemberMarkTemplates);
    }
}   
