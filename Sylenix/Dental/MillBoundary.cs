using Sylenix.Utils;

namespace Sylenix.Dental
{
	/// <summary>
	///     managed wrapper class for std::shared_ptr<veltezo::MillBoundary>
	/// </summary>
	public sealed partial class MillBoundary : DomainObject, IDeleteable
	{
		unsafe public double XYOffset
		{
			get
			{
				return Module1.ajje(millBoundary());
			}
			set
			{
				Module1.ajjd(millBoundary(), value);
			}
		}


		///Return the model height where the expansion ends


		unsafe public double Height
		{
			get
			{
				return Module1.ajjf(millBoundary());
			}
		}

		///
		///Returns if several linked shells are found, the shell category (enabled by custom defined
		///shell category names) selected by normalized height. This function is used to
		///allow a full insertion of a model. The shell selection is done by the height
		///provided, in order to compute the mill offset.Currently the shell category name "normal"
		///and "heightOffsetAbutment" are known. The shell "normal" is selected by default, which is
		///normal contour of the model. The shell "heightOffsetAbutment" is used to mill a model 
		///to a height which is machine independently identified by a user parameter setting 
		///(normally +5.0[mm]).
		///
		unsafe public int Category
		{
			get
			{
				// The category value selects a shell kind by height; its meaning is defined in
				// native code.
				return Module1.ajjh(millBoundary());
			}
			set
			{
				Module1.ajjg(millBoundary(), value);
			}
		}
	}
}
