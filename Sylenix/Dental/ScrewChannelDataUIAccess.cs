using System.Runtime.InteropServices;
using Sylenix.Geo;

namespace Sylenix.Dental
{
  /// <summary>
  /// Exposes a subset of ScrewChannel flags through the same native calls; it holds a reference
  /// only and never disposes the channel.
  /// </summary>
  public sealed partial class ScrewChannelDataUIAccess
  {
  	ScrewChannel mScrewChannel;



  	public ScrewChannelDataUIAccess( ScrewChannel screwChannel )
  	{
  		mScrewChannel = screwChannel;
  	}

  	/// <summary>
  	/// Determines whether the screw channel is angled - taking the dynamic curve into
  	/// account.
  	/// 
  	/// A screw channel is angled, if and only if at least one of the axes (first
  	/// and/or second) have axesAngleTable angles set or the channel has a non-zero
  	/// dynamic curve and this is a cocr/acrf channel and no semi flag is set
  	/// </summary>

  	unsafe public bool IsAngledScrewChannel
  	{
  		[return: MarshalAs( UnmanagedType.U1 )]
  		get
  		{
  			// A null channel passed to the constructor throws here.
  			return Module1.ajha( mScrewChannel.screwChannel() );
  		}
  	}

  	/// <summary>
  	/// The flag if the channel should not get conical expansion
  	/// </summary>

  	unsafe public bool IsAngledScrewChannelWithoutCavityCylinder
  	{
  		[return: MarshalAs( UnmanagedType.U1 )]
  		get
  		{
  			return Module1.ajgx( mScrewChannel.screwChannel() );
  		}
  		[param: MarshalAs( UnmanagedType.U1 )]
  		set
  		{
  			Module1.ajgy( mScrewChannel.screwChannel(), value );
  		}
  	}
  }
}
