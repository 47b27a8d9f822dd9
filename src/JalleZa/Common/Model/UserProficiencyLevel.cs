namespace JalleZa.Common.Model
{
    /// <summary>
    /// How much of a tool's options the user is shown: classic users see the basic ones only.
    /// </summary>
    public enum UserProficiencyLevel
    {
        UserClassic,
    }
}
