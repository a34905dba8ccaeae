/*
 * Exposes the objects an ongoing operation focuses on, plus an extra Matrix3d transform.
 */
using System.Collections.Generic;
using Sylenix.Dental.Edit;
using Sylenix.Geo;

namespace fmInterfaceBase.Interaction.Operation
{
	public interface IOperationInfo
	{
		List<object> FocusedObjectsInOperation { get; }
		Matrix3d AdditionalTrafoInOperation { get; }
	}
}
