/*
 * Builds the tree node for sheathing trimming, giving one add/remove tab per item in a
 * SheathingTrimmingConfiguration, and keeps that list and the window's tab control in step as tabs
 * are added or removed. The caller first obtains a builder for a TreeConfigMainWindow and sets the
 * configuration, tab builder, image base path and visibility settings, then calls Provide. Each
 * tab made by CreateTab carries weak callbacks to AddTab and RemoveTab. AddTab appends an XML
 * clone of the clicked tab's item, and RemoveTab drops the clicked item. Both update
 * _config.ConfigItems and the tabs of the node currently held in the window's NodeData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using JalleZa.CommonControls.UI.TreeConfiguration;
using JalleZa.CommonControls.UI.TreeConfiguration.Classes;
using JalleZa.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using JalleZa.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using JalleZa.Revit.FramingExtensions4D.Classes.Utils;
using JalleZa.Wpf.Extensions.EventsHandlers.WeakAction;
using JalleZa.Wpf.Extensions.ObservableCollections;

namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class SheathingTrimmingTreeNodeBuilder
    {
        private readonly TreeConfigMainWindow _mainView;
        private SheathingTrimmingConfiguration _config;
        private AddRemoveConfigurationTabBuilder _tabBuilder;
        private string _treeImagesBasePath;
        /// <summary>
        /// Static, so it is shared by every builder instance: the last value passed to
        /// UsingVisibilitySettings by any builder is what every later Provide call assigns.
        /// </summary>
        private static AdvancedExportSettingsVisibility _visibilitySettings;
        private SheathingTrimmingTreeNodeBuilder(TreeConfigMainWindow mainView)
        {
            _mainView = mainView;
        }
        public static SheathingTrimmingTreeNodeBuilder ForTreeConfigMainWindow(TreeConfigMainWindow mainView)
        {
            return new SheathingTrimmingTreeNodeBuilder(mainView);
        }

        public SheathingTrimmingTreeNodeBuilder UsingVisibilitySettings(AdvancedExportSettingsVisibility settings)
        {
            _visibilitySettings = settings;
            return this;
        }

        public SheathingTrimmingTreeNodeBuilder SetTabImageBasePath(string treeImagesBasePath)
        {
            _treeImagesBasePath = treeImagesBasePath;
            return this;
        }

        public SheathingTrimmingTreeNodeBuilder ForConfiguration(SheathingTrimmingConfiguration configuration)
        {
            _config = configuration;
            return this;
        }

        public SheathingTrimmingTreeNodeBuilder UsingTabBuilder(AddRemoveConfigurationTabBuilder tabBuilder)
        {
            _tabBuilder = tabBuilder;
            return this;
        }

        /// <summary>
        /// _config and _tabBuilder must already be set, because Provide reads _config.ConfigItems
        /// and CreateTab uses _tabBuilder. An empty ConfigItems list gives a node with no tabs.
        /// </summary>
        public TreeViewNodeProvider Provide()
        {
            var result = new TreeViewNodeProvider(Ac.Mui.Localization.GetString("globalCaptionSheetingTrimmingConfig", "Sheathing Trimming"), new ObservableCollectionEx<ITreeViewTabProvider>(), "SheetingTrimmingConfig")
            {
                VisibilitySettings = _visibilitySettings,
                ImageResourceName = $"{_treeImagesBasePath}OpeningTrimmingTree.png",
            };

            // The node stores itself as its own Data.
            result.Data = result;

            foreach (var config in _config.ConfigItems)
            {
                result.TabsProvider.Add(CreateTab(config));
            }

            return result;
        }

        /// <summary>
        /// Reuses the single _tabBuilder, overwriting its callbacks, tag, caption, image and data
        /// on every call. Each Build still returns a new provider, so earlier tabs are unaffected.
        /// </summary>
        private ITreeViewTabProvider CreateTab(SheetingTrimmingConfig configItem)
        {
            return _tabBuilder.SetAddTabAction(new WeakAction<TreeViewTabProviderWithAddRemove>(AddTab, true))
                .SetRemoveTabAction(new WeakAction<TreeViewTabProviderWithAddRemove>(RemoveTab, true))
                .SetTagName("SheetingTrimmingConfigTab")
                .SetDisplayName(FramingLocalizationUtils.GetString("globalCaptionSheetingTrimming", "Sheathing Trimming"))
                .SetTabInnerImage(
                    "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\SheathingTrimming_Tab_2D.png")
                .SetDataContext(configItem)
                .Build();
        }

        public void AddTab(TreeViewTabProviderWithAddRemove tabsProvider)
        {
            try
            {
                // Caps the list at ten items: with 10 items the click does nothing, while with 9
                // the clone makes it 10.
                if (_config.ConfigItems.Count == 10)
                {
                    return;
                }

                // Works only when the window currently holds a TreeViewNodeProvider, since the new
                // tab is added to that node's tabs.
                if (!(_mainView.NodeData is TreeViewNodeProvider nodeProvider))
                {
                    return;
                }

                // Create fresh copy with proper UID
                var data = tabsProvider.Data as SheetingTrimmingConfig;
                // Copies the clicked tab's item rather than sharing it, so later edits to the copy
                // leave the source untouched; a null clone ends the call without changes.
                var clone = ObjectCopier.CloneXML(data);
                if (clone == null)
                {
                    return;
                }

                // The new Uid tells the copy apart from its source, and InverseUtilizedLayers is
                // applied to the copy's ValidForLayers only.
                clone.Uid = Guid.NewGuid().ToString();
                clone.ValidForLayers.InverseUtilizedLayers();
                _config.ConfigItems.Add(clone);
                
                var newTab = CreateTab(clone);
                nodeProvider.TabsProvider.Add(newTab);
                // The tab control's ItemsSource is assigned again and the new tab is selected so
                // that it is shown at once; any exception in these steps is swallowed.
                _mainView.tc.ItemsSource = nodeProvider.TabsProvider;
                _mainView.tc.SelectedItem = newTab;
            }
            catch
            {
                // ignored
            }
        }
        public void RemoveTab(TreeViewTabProviderWithAddRemove tabsProvider)
        {
            try
            {
                // At least one item always remains, so with a single item the remove request is
                // ignored.
                if (_config.ConfigItems.Count == 1)
                {
                    return;
                }

                if (!(_mainView.NodeData is TreeViewNodeProvider nodeProvider))
                {
                    return;
                }

                _config.ConfigItems.Remove(tabsProvider.Data as SheetingTrimmingConfig);
                // The index is read before removal so a neighbour can be selected afterwards.
                // Removing the tab at index 3 selects index 2, and removing index 0 selects the
                // new first tab at 0.
                var index = nodeProvider.TabsProvider.IndexOf(tabsProvider);
                nodeProvider.TabsProvider.Remove(tabsProvider);
                _mainView.tc.ItemsSource = nodeProvider.TabsProvider;
                _mainView.tc.SelectedIndex = index > 0 ? index - 1 : index;
            }
            catch
            {
                // ignored
            }
        }
    }
}
