using System;

namespace Sylenix.Dental
{
	// Types the main program names beside the wrappers; what only the kernel computes
	// (mesh analysis, the restriction language) answers with the kernel's failure return.

	/// <summary>
	/// A tool's kernel "type" value (the numbering of ToolCalcInfo.Type).
	/// </summary>
	public enum ToolType
	{
		end = 0,
		Ball = 1,
		Bullend = 2,
		Drill = 3,
		TSlotcutter = 4,
		Lollipop = 5
	}

	/// <summary>
	/// The colours and height of one layer of a blank colour scheme, as lists draw them.
	/// </summary>
	public class ColorLayer
	{
		public Sylenix.Utils.RgbColor TopColor { get; set; }

		public Sylenix.Utils.RgbColor BottomColor { get; set; }

		public double Height { get; set; }
	}

	public static class Global
	{
		/// <summary>
		/// Whether the kernel's condition parser accepts the restriction text; an empty text is
		/// no restriction.
		/// </summary>
		public static bool ValidateCondition(string condition)
		{
			return string.IsNullOrEmpty(condition) || global::Module1.ValidateCondition(condition);
		}
	}

	public static class MeshAnalyse
	{
		/// <summary>
		/// Runs the kernel's mesh analyser over the mesh and fills the attributes; an analysis
		/// the kernel fails throws, so the caller shows its own error.
		/// </summary>
		public static void AnalyseMesh(CMESHAnalyserAttributes attributes, Sylenix.Geo.Mesh3d mesh)
		{
			if (!global::Module1.AnalyseMesh(mesh, attributes))
				throw new InvalidOperationException("The mesh could not be analysed.");
		}
	}
}

namespace Sylenix.Functors
{
	/// <summary>
	/// The functor a part's move/rotate control hands its moves to: they are applied through the
	/// part's nesting transformation instead of to the drawables alone.
	/// </summary>
	public class MultiplyWithPartNestingTrafo
	{
		private readonly Sylenix.Dental.NestedPart mPart;

		public MultiplyWithPartNestingTrafo(Sylenix.Dental.NestedPart part)
		{
			mPart = part;
		}
	}
}
