/*
 * Event delegate signature carrying a sender and DragEventArgs for drag-and-drop handlers.
 */
namespace fmInterfaceBase.Interaction.Events;

public delegate void DragEventHandler(object sender, DragEventArgs e);
