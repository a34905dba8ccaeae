namespace fmInterfaceBase.Interaction.Events;

//
// Summary:
//     Specifies the effects of a drag-and-drop operation.
public enum DragDropEffects
{
     /// <summary>
    /// The drop target does not accept the data.
    /// </summary>
    None = 0,
    /// <summary>
    /// The data is copied to the drop target.
    /// </summary>
    Copy = 1,
    /// <summary>
    /// The data from the drag source is moved to the drop target.
    /// </summary>
    Move = 2,
    /// <summary>
    /// The data from the drag source is linked to the drop target.
    /// </summary>
    Link = 3,
    //
    // Summary:
    //     Scrolling is about to start or is currently occurring in the drop target.
    Scroll = 4,
    /// <summary>
    /// Values here are sequential, not bit flags, and Link equals Copy | Move. Treat each as a
    /// single value and do not cast them directly from Windows Forms effects.
    /// </summary>
    All = 5
}
