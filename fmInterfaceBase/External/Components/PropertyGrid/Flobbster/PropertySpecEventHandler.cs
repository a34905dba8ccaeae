/*
 * Event delegate signature carrying a sender and PropertySpecEventArgs for property-spec
 * notifications.
 */
namespace fmInterfaceBase.External.Components.PropertyGrid.Flobbster;

public delegate void PropertySpecEventHandler(object sender, PropertySpecEventArgs e);
