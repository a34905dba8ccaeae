/*
 * Event delegate signature carrying a sender and KeyEventArgs for keyboard handlers.
 */
namespace fmInterfaceBase.Interaction.Events;

public delegate void KeyEventHandler(object sender, KeyEventArgs e);
