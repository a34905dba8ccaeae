/*
 * Delegate types for mouse-button, general mouse and mouse-wheel handlers, each taking the sender
 * plus its own argument type.
 */
namespace fmInterfaceBase.Interaction.Events;

public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

public delegate void MouseEventHandler(object sender, MouseEventArgs e);

public delegate void MouseWheelEventHandler(object sender, MouseWheelEventArgs e);
