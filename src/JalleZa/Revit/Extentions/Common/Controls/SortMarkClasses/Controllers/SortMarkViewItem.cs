namespace JalleZa.Revit.Extentions.Common.Controls.SortMarkClasses.Controllers
{
    /// <summary>
    /// Represents the sort mark view.
    /// </summary>
    public class SortMarkViewItem
    {
        /// <summary>
        /// Gets or sets the current mark.
        /// </summary>
        /// <value>The current mark.</value>
        public string CurrentMark { get; set; }

        /// <summary>
        /// Gets or sets the new mark.
        /// </summary>
        /// <value>The new mark.</value>
        public string NewMark { get; set; }

        /// <summary>
        /// Gets or sets the sort mark id.
        /// </summary>
        /// <value>The sort mark id.</value>
        public string SortMarkId { get; set; }

        /// <summary>
        /// Gets or sets the last sort mark id.
        /// </summary>
        /// <value>The last sort mark id.</value>
        public string LastSortMarkId { get; set; }

        /// <summary>
        /// Gets or sets the calculated sort mark id.
        /// </summary>
        /// <value>The calculated sort mark id.</value>
        public string CalculatedSortMarkId { get; set; }

        /// <summary>
        /// Gets or sets the last calculated sort mark id.
        /// </summary>
        /// <value>The last calculated sort mark id.</value>
        public string LastCalculatedSortMarkId { get; set; }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Null properties show as empty text after their labels, since string interpolation
            // formats null as an empty string, so this never throws on an unset row. The labels
            // for the two calculated values read "Calculated Index" and "Last Calculated Index"
            // rather than matching the property names, so anything that searches or parses this
            // text must use these labels. Label spacing and casing also vary, for example
            // "CurrentMark" against "New Mark".
            return
                $"CurrentMark : {CurrentMark}, New Mark : {NewMark}, Sort Mark Id : {SortMarkId}, Last Sort Mark Id : {LastSortMarkId}, Calculated Index : {CalculatedSortMarkId}, Last Calculated Index : {LastCalculatedSortMarkId}";
        }
    }
}
