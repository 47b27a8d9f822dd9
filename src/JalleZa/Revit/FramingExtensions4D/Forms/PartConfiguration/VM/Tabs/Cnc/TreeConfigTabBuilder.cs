/*
 * Generic fluent builder for MouseMoveChangeImageTabBase tabs. Chained setters store the tag,
 * caption, group box title, outer-image flag, image path, image name and data context, and Build
 * copies them onto a fresh T. The image path and name default to the CNC folder and
 * "CNC_Mark_Tab". Each setter returns the same builder, so one chain configures one Build.
 */
using System;
using JalleZa.CommonControls.UI.TreeConfiguration.Classes;

namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class TreeConfigTabBuilder<T> where T : MouseMoveChangeImageTabBase
    {
        private string _tagName;
        private string _displayName;
        private bool _tabOutterImageVisible;
        private string _groupBoxDisplayName;
        private object _dataContext;
        private string _baseImagePath = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";

        private string _baseImageName = "CNC_Mark_Tab";

        public TreeConfigTabBuilder<T> SetTagName(string tagName)
        {
            _tagName = tagName;
            return this;
        }

        public TreeConfigTabBuilder<T> SetDisplayName(string displayName)
        {
            _displayName = displayName;
            return this;
        }

        public TreeConfigTabBuilder<T> SetBaseImagePath(string baseImagePath)
        {
            _baseImagePath = baseImagePath;
            return this;
        }

        public TreeConfigTabBuilder<T> SetBaseImageName(string baseImageName)
        {
            _baseImageName = baseImageName;
            return this;
        }

        public TreeConfigTabBuilder<T> SetTabOutterImageVisible(bool tabOutterImageVisible)
        {
            _tabOutterImageVisible = tabOutterImageVisible;
            return this;
        }

        public TreeConfigTabBuilder<T> SetGroupBoxDisplayName(string groupBoxDisplayName)
        {
            _groupBoxDisplayName = groupBoxDisplayName;
            return this;
        }

        public TreeConfigTabBuilder<T> SetDataContext(object dataContext)
        {
            _dataContext = dataContext;
            return this;
        }

        /// <summary>
        /// Activator.CreateInstance&lt;T&gt; requires T to have a public parameterless constructor,
        /// otherwise it throws. T's own constructor runs first, and every value below then
        /// overwrites what it set, including nulls for setters that were never called. For example,
        /// a CncNailingTab built without SetTagName ends with a null TAG.
        /// </summary>
        public T Build()
        {
            var result = Activator.CreateInstance<T>();
            result.TAG = _tagName;
            result.DisplayName = _displayName;
            result.BaseImagePath = _baseImagePath;
            result.BaseImageName = _baseImageName;
            result.TabOutterImageVisible = _tabOutterImageVisible;
            result.GroupBoxDisplayName = _groupBoxDisplayName;

            // SetDefaultImages runs again here, after the builder's image path and name replace
            // those from T's constructor.
            result.SetDefaultImages();
            // Data is assigned only for a non-null context, so a null context leaves the value T's
            // constructor gave it.
            if (_dataContext != null)
            {
                result.Data = _dataContext;
            }
            return result;
        }
    }
}
