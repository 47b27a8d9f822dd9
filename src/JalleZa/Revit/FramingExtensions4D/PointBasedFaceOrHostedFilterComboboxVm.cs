/*
 * Combo-box view model for choosing whether element filtering takes all items, only face-based
 * ones or only hosted ones. The selection is not stored here: CurrentItem reads and writes
 * FaceOrHostBasedFilter on the FilterElementsConfiguration passed in, so each change lands
 * directly on that model. Callers set visibility through SetVisibility, but the getter overrides
 * it for classic-level users.
 */
using System.Collections.ObjectModel;
using System.Windows;
using JalleZa.Common.Model;
using JalleZa.CommonControls.UI;
using JalleZa.CommonControls.UI.DisplayModel;
using JalleZa.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using Ac.Mui;
using Localization = Ac.Mui.Localization;

namespace JalleZa.Revit.FramingExtensions4D;

public class PointBasedFaceOrHostedFilterComboboxVm : ComboBoxVm<PointFaceOrHostBasedFilter>
{
    private readonly FilterElementsConfiguration _model;
    private Visibility _isVisible = Visibility.Collapsed;

    public PointBasedFaceOrHostedFilterComboboxVm(FilterElementsConfiguration model)
    {
        _model = model;
        Init();
    }

    /// <summary>
    /// Leaves _model null, so reading or writing CurrentItem then throws NullReferenceException.
    /// </summary>
    public PointBasedFaceOrHostedFilterComboboxVm()
    {
        Init();
    }

    private void Init()
    {
        // Each entry pairs the enum member name as key with a localized caption and the enum value
        // itself.
        AvailableItems = new ObservableCollection<DisplayModel<PointFaceOrHostBasedFilter>>
        {
            new(PointFaceOrHostBasedFilter.NoFilter.ToString(), Localization.GetString("globalCaptionAll"), PointFaceOrHostBasedFilter.NoFilter),
            new(PointFaceOrHostBasedFilter.FaceBased.ToString(), Localization.GetString("globalCaptionOnlyFaceBased"), PointFaceOrHostBasedFilter.FaceBased),
            new(PointFaceOrHostBasedFilter.Hosted.ToString(), Localization.GetString("globalCaptionOnlyHosted"), PointFaceOrHostBasedFilter.Hosted),
        };
    }


    public Visibility IsVisible
    {
        get
        {
            // The level is checked on every read, so a stored Visible value is kept but reported
            // as Collapsed while the global proficiency is UserClassic.
            if (GLOBAL_SETTINGS.UserProficiencySmartDimensions == UserProficiencyLevel.UserClassic)
            {
                return Visibility.Collapsed;
            }
            return _isVisible;
        }
        private set => SetProperty(ref _isVisible, value);
    }

    public override PointFaceOrHostBasedFilter CurrentItem
    {
        get => _model.FaceOrHostBasedFilter;
        set
        {
            _model.FaceOrHostBasedFilter = value;
            // Raises the notification without comparing to the old value, unlike IsVisible, which
            // goes through SetProperty.
            OnPropertyChanged();
        }
    }

    public void SetVisibility(Visibility visibility)
    {
        IsVisible = visibility;
    }
}
