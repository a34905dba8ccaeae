using fmInterfaceBase.Interaction.Events;
using TDx.TDxInput;

namespace fmInterfaceBase.Interaction.Navigation
{
	/// <summary>
	/// Key down event handler delegate.
	/// </summary>
	/// <param name="key">The key pressed.</param>
	public delegate void KeyDown( int key );

	/// <summary>
	/// Key up event handler delegate.
	/// </summary>
	/// <param name="key">The key released.</param>
	public delegate void KeyUp( int key );

	/// <summary>
	/// A specification of what the centre of rotation point shall be
	/// </summary>
	public enum RotationCentreType
	{
		/// <summary>
		/// The centre of rotation is after fly to is the mouse object hit ray first point
		/// </summary>
		MouseObjectHitRayFirstPoint,

		/// <summary>
		/// The centre of rotation is after fly to is the mouse object NestedPart centre point
		/// </summary>
		MouseObjectPartCentrePoint,

		/// <summary>
		/// The centre of rotation is after fly to is the mouse origo plane hit ray point
		/// </summary>
		MouseOrigoPlaneHitRayPoint,

		/// <summary>
		/// The centre of rotation is after fly to is the world origo
		/// </summary>
		WorldOrigo
	}

	/// <summary>
	/// Device change event handler delegate.
	/// </summary>
	public delegate void DeviceChange( int reserved );

	/// <summary>
	/// Sensor input event handler delegate.
	/// </summary>
	/// <param name="sensor">The new sensor input event.</param>
	public delegate void SensorInput( Sensor sensor );

}
