/*
 * Holds which element positions of a view are shown (front, side, back), plus whether the front
 * option is read-only, with change notifications for binding. SettingsChangeed matches the
 * PropertyChangedEventHandler signature and re-applies one rule: Front is editable only while Side
 * and Back are both off; otherwise Front is forced on and locked.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace JalleZa.Revit.FramingExtensions4D;

public class VisibilityVM : INotifyPropertyChanged
{
    private bool _back;
    private bool _front = true;
    private bool _side = true;
    private bool _isMainGeomentryFrontReadOnly = true;
    public event PropertyChangedEventHandler? PropertyChanged;


    public VisibilityVM()
    {
    }

    /// <summary>
    /// Copies only the three position flags; IncludePrecastConcreateToConreate and the read-only
    /// flag keep their defaults.
    /// </summary>
    public VisibilityVM(VisibilityVM from)
    {
        Back = from.Back;
        Front = from.Front;
        Side = from.Side;
    }

    public  bool Front
    {
        get => _front;
        set
        {
            _front = value;
            OnPropertyChanged(nameof(Front));
        }
    }

    public bool Side
    {
        get => _side;
        set
        {
            _side = value;
            OnPropertyChanged(nameof(Side));
        }
    }

    public bool Back
    {
        get => _back;
        set
        {
            _back = value;
            OnPropertyChanged(nameof(Back));
        }
    }


   public bool IncludePrecastConcreateToConreate { get; set; } = false;

    protected void OnPropertyChanged(string name)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }


    [XmlIgnore]
    public bool IsMainGeomentryFrontReadOnly
    {
        get => _isMainGeomentryFrontReadOnly;
        set
        {
            _isMainGeomentryFrontReadOnly = value;
            OnPropertyChanged(nameof(IsMainGeomentryFrontReadOnly));
        }
    }

    public void SettingsChangeed(object sender, PropertyChangedEventArgs e)
    {
        try
        {
            // Example: with Side and Back both false, Front unlocks; turning Side on relocks Front
            // and sets it true. Each assignment sits behind a check, so the notifications it
            // raises cause no further changes when handled again.
            if (!Side && !Back)
            {
                if (IsMainGeomentryFrontReadOnly)
                {
                    IsMainGeomentryFrontReadOnly = false;
                }
            }
            else
            {
                if (!IsMainGeomentryFrontReadOnly)
                {
                    IsMainGeomentryFrontReadOnly = true;
                }

                if (!Front)
                {
                    Front = true;
                }
            }
        }
        catch (Exception)
        {
        }
    }

    public VisibilityVM GetCopy()
    {
        // MemberwiseClone copies every field, including the PropertyChanged delegate, so the copy
        // notifies the same subscribers; unlike the copy constructor, it also keeps all flags.
        return (VisibilityVM)MemberwiseClone();
    }
}
