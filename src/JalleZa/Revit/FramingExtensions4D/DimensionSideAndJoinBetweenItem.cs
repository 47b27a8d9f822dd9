/*
 * Represents one position of elements in a view (front, back or sides) for dimensioning, with
 * flags for creating dimensions there and for joining them across positions. Name is computed from
 * Position through localized labels and is not serialized. Only CreateDimensions raises change
 * notifications.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using JalleZa.Revit.FramingExtensions4D.Annotations;
using Ac.Mui;

namespace JalleZa.Revit.FramingExtensions4D;

public class DimensionSideAndJoinBetweenItem : INotifyPropertyChanged
{
    private bool _createDimensions;

    public DimensionElementsInViewPosition Position;

    [XmlIgnore]
    public string Name
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // Any Position other than the three handled members falls through to the enum name,
            // for example an added member shows its raw identifier.
            switch (Position)
            {
                case DimensionElementsInViewPosition.Front:
                    return Localization.GetString("labelFrontElementsInView");
                case DimensionElementsInViewPosition.Back:
                    return Localization.GetString("labelBackElementsInView");
                case DimensionElementsInViewPosition.Sides:
                    return Localization.GetString("labelSideElementsInView");
            }

            return Position.ToString();
        }
    }


    public bool CreateDimensions
    {
        get => _createDimensions;
        set
        {
            _createDimensions = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Plain auto-property: changing it from code raises no PropertyChanged, so bound controls are
    /// not refreshed.
    /// </summary>
    public bool JoinDimensionsBetweenPositions { get; set; }


    public event PropertyChangedEventHandler? PropertyChanged;

    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
