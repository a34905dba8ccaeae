/*
 * Static helpers that turn an insertion direction into three fold-back angles, measure the angle
 * between two axes, and format those angles and screw channel diameters and lengths as localized
 * display text. CalculateInsertDirAnglesAroundAxis returns a Vector3d of degrees in the shape the
 * angle formatting methods take, and CalculateAngleToAxis returns a single value of the kind
 * GetFormattedOccAngleInfo takes. Every method wraps its work in a try/catch and returns a neutral
 * value (empty vector, 0 or empty string) instead of throwing. All formatters share one pattern:
 * round half away from zero, right-align in a fixed width, then add one more space when the
 * aligned text starts with a space. The two screw channel methods read their measurements through
 * ScrewChannelDataUIAccess, scaled by the nested part's part-to-world transformation.
 */
using System;
using System.Text;
using Sylenix.Geo;
using Sylenix.Math;
using Sylenix.Dental;
using Sylenix.Graphics;
using Sylenix.IO;
using Sylenix.Files;
using fmInterfaceBase.AppLogic;

namespace fmHyperDent.AppLogic
{
	/// <summary>
	/// This class contains a set of often-used utility functions.
	/// </summary>
	public sealed class GeometricUtilities
	{
		/// <summary>
		/// This function calculates the angles around the xyz axis
		/// of the screwinsertion direction.
		/// </summary>
		/// <param name="insDir">Current insert direction vector.</param>
		/// <returns>Returns the calculated xyz-axis angles.</returns>
		public static Vector3d CalculateInsertDirAnglesAroundAxis(Vector3d insDir)
		{
			// A null direction gives an empty vector rather than three zero-checked angles.
			if( insDir == null )
				return new Vector3d();

			// Any exception from the scene, the vector math or MathUtil ends in an empty vector.
			try
			{
				// set the angle
				if ( Globals.GetCommandContext() != null && Globals.GetCommandContext().Scene != null )
				{
					// Rotating by the scene's additional view matrix makes the angles relative to
					// the current view. Only the local parameter is reassigned, so the caller's
					// variable keeps referring to its own vector.
					Matrix3d view = Globals.GetCommandContext().Scene.GetAddViewMatrix();

					if( view != null )
						insDir = view * insDir;
				}
			
				Vector3d xAxis = new Vector3d(1,0,0);
				Vector3d yAxis = new Vector3d(0,1,0);
				Vector3d zAxis = new Vector3d(0,0,1);

				// Projections shorter than this count as zero length and get angle 0, because a
				// zero vector has no defined angle to the z-axis.
				double epsilon = 1e-05;
				// Despite its name, xyDir keeps X and Z and drops Y, so its angle to z is the tilt
				// about the y-axis; yzDir drops X and gives the tilt about the x-axis. Example:
				// insDir (0,1,1) gives yzDir (0,1,1) at 45 and xyDir (0,0,1) at 0.
				Vector3d xyDir = new Vector3d(insDir.X, 0, insDir.Z);
				Vector3d yzDir = new Vector3d(0, insDir.Y, insDir.Z);

				// Example: insDir (1,0,0) has yzDir (0,0,0), below epsilon, so xAngle is 0, while
				// yAngle and zAngle are both 90.
				double xAngle = (yzDir.Length < epsilon) ? 0 : yzDir.AngleTo(zAxis, null);
				double yAngle = (xyDir.Length < epsilon) ? 0 : xyDir.AngleTo(zAxis, null);
				double zAngle = (insDir.Length < epsilon) ? 0 : insDir.AngleTo(zAxis, null);

				// Angles above 90 are folded as 180 minus the angle, so 120 becomes 60 and a
				// direction and its reverse report the same value in the range 0 to 90.
				if( xAngle > 90 )
					xAngle = 90 - (xAngle - 90);
				if( yAngle > 90 )
					yAngle = 90 - (yAngle - 90);
				if( zAngle > 90 )
					zAngle = 90 - (zAngle - 90);
			
				// Floor with 3 runs first, so Ceiling with 1 works on its result, not on the raw
				// angle.
				xAngle = landaRex.MathUtil.Floor(xAngle, 3);
				yAngle = landaRex.MathUtil.Floor(yAngle, 3);
				zAngle = landaRex.MathUtil.Floor(zAngle, 3);
			
				xAngle = landaRex.MathUtil.Ceiling(xAngle, 1);
				yAngle = landaRex.MathUtil.Ceiling(yAngle, 1);
				zAngle = landaRex.MathUtil.Ceiling(zAngle, 1);

				return new Vector3d(xAngle, yAngle, zAngle);
			}
			catch
			{
				// Failure yields a default-constructed vector, the same value as the null-input
				// case.
				return new Vector3d();
			}
		}//end CalculateInsertDirAnglesAroundAxis



		/// <summary>
		/// This function calculates the angles of one axis relative to a main axis.
		/// Current use is for occclusal axis to main screw channel axis.
		/// </summary>
		/// <param name="mainAxis">The main axis.</param>
		/// <param name="angledAxis">Current angled axis vector.</param>
		/// <returns>Returns the calculated angle.</returns>
		public static double CalculateAngleToAxis(Vector3d mainAxis, Vector3d angledAxis)
		{
			// Either axis being null gives 0; only angledAxis is tested for near-zero length
			// below.
			if( mainAxis == null || angledAxis == null )
				return 0;

			try
			{
				double epsilon = 1e-05;
				// Example: mainAxis (0,0,1) and angledAxis (0,1,-1) give 135, which the fold below
				// turns into 45.
				double angle = (angledAxis.Length < epsilon) ? 0 : angledAxis.AngleTo(mainAxis, null);

				if( angle > 90 )
					angle = 90 - (angle - 90);
				
				// Same Floor-then-Ceiling sequence as in CalculateInsertDirAnglesAroundAxis, so
				// both report angles the same way.
				angle = landaRex.MathUtil.Floor(angle, 3);
				angle = landaRex.MathUtil.Ceiling(angle, 1);

				return angle;
			}
			catch
			{
				return 0;
			}
		}//end CalculateAngleToAxis



		/// <summary>
		/// This function returns a formatted atring value containing x, y and z axis angles.
		/// </summary>
		/// <param name="angleVec">Rotation angles around their map axis.</param>
		/// <returns>A formatted string.</returns>
		public static string GetFormattedInsertDirAngleInfo(Vector3d angleVec)
		{
			// A null angleVec throws inside the try and comes back as an empty string.
			try
			{
				StringBuilder valInfo = new StringBuilder();
				string paddedInfoStr = string.Empty;

				// Rounds half away from zero to one decimal, then right-aligns in width 4: 2.25
				// gives " 2.3", 45 gives "45.0", and -5.3 gives "-5.3".
				paddedInfoStr = string.Format("{0,4:0.0}", Math.Round(angleVec.X, 1, System.MidpointRounding.AwayFromZero));
				// Only values that were padded start with a space, so " 2.3" becomes "  2.3" while
				// "45.0" and "123.4" stay as they are.
				if(paddedInfoStr.Length >0 && paddedInfoStr[0] == ' ')
					paddedInfoStr = " " + paddedInfoStr;
				valInfo.Append(paddedInfoStr + " ");
				// Each line reads value, space, unit, " - ", then a translated axis label; the
				// second argument is the fallback text for the string ID.
				valInfo.Append(MultiLanguageUtil.TranslateStringID("Math_Degrees_Short", "deg") + " - ");
				valInfo.Append(MultiLanguageUtil.TranslateStringID("Math_AngleX", "Angle around x-axis") + "\n");

				paddedInfoStr = string.Format("{0,4:0.0}", Math.Round(angleVec.Y, 1, System.MidpointRounding.AwayFromZero));
				if(paddedInfoStr.Length >0 && paddedInfoStr[0] == ' ')
					paddedInfoStr = " " + paddedInfoStr;
				valInfo.Append(paddedInfoStr + " ");
				valInfo.Append(MultiLanguageUtil.TranslateStringID("Math_Degrees_Short", "deg") + " - ");
				valInfo.Append(MultiLanguageUtil.TranslateStringID("Math_AngleY", "Angle around y-axis") + "\n");

				paddedInfoStr = string.Format("{0,4:0.0}", Math.Round(angleVec.Z, 1, System.MidpointRounding.AwayFromZero));
				if(paddedInfoStr.Length >0 && paddedInfoStr[0] == ' ')
					paddedInfoStr = " " + paddedInfoStr;
				valInfo.Append(paddedInfoStr + " ");
				valInfo.Append(MultiLanguageUtil.TranslateStringID("Math_Degrees_Short", "deg") + " - ");
				// The z line gets no trailing newline, so the result has three lines with nothing
				// after the last one.
				valInfo.Append(MultiLanguageUtil.TranslateStringID("Math_AngleZAbs", "Angle absolute to the z-axis"));

				return valInfo.ToString();
			}
			catch
			{
				return string.Empty;
			}
		}//end GetFormattedInsertDirAngleInfo



		/// <summary>
		/// This function returns a formatted atring value containing x, y and z axis angles
		/// in one line, followed by the degree unit.
		/// </summary>
		/// <param name="angleVec">Rotation angles around their map axis.</param>
		/// <returns>A formatted string.</returns>
		public static string GetFormattedShortInsertDirAngleInfo(Vector3d angleVec)
		{
			// One-line variant: three padded values, each followed by a space, then the unit once,
			// e.g. (2.25, 45, 90) gives "  2.3 45.0 90.0 deg".
			try
			{
				StringBuilder valInfo = new StringBuilder();
				string paddedInfoStr = string.Empty;

				paddedInfoStr = string.Format("{0,4:0.0}", Math.Round(angleVec.X, 1, System.MidpointRounding.AwayFromZero));
				if(paddedInfoStr.Length >0 && paddedInfoStr[0] == ' ')
					paddedInfoStr = " " + paddedInfoStr;
				valInfo.Append(paddedInfoStr + " ");

				paddedInfoStr = string.Format("{0,4:0.0}", Math.Round(angleVec.Y, 1, System.MidpointRounding.AwayFromZero));
				if(paddedInfoStr.Length >0 && paddedInfoStr[0] == ' ')
					paddedInfoStr = " " + paddedInfoStr;
				valInfo.Append(paddedInfoStr + " ");

				paddedInfoStr = string.Format("{0,4:0.0}", Math.Round(angleVec.Z, 1, System.MidpointRounding.AwayFromZero));
				if(paddedInfoStr.Length >0 && paddedInfoStr[0] == ' ')
					paddedInfoStr = " " + paddedInfoStr;
				valInfo.Append(paddedInfoStr + " ");
				// The unit follows the trailing space added after the z value, so nothing else is
				// needed to separate them.
				valInfo.Append(MultiLanguageUtil.TranslateStringID("Math_Degrees_Short", "deg"));

				return valInfo.ToString();
			}
			catch
			{
				return string.Empty;
			}
		}//end GetFormattedShortInsertDirAngleInfo


		/// <summary>
		/// This function returns a formatted atring value containing xy-axis occlusal angle.
		/// </summary>
		/// <param name="angle">Occlusal angle value.</param>
		/// <returns>Occlusal angle formatted string.</returns>
		public static string GetFormattedOccAngleInfo(double angle)
		{
			// Same padding rule as the insert direction formatters, for a single angle followed by
			// unit and the occlusal-to-main-axis label.
			try
			{
				StringBuilder	valInfo = new StringBuilder();
				string	paddedInfoStr = string.Empty;

				paddedInfoStr = string.Format("{0,4:0.0}", Math.Round(angle, 1, System.MidpointRounding.AwayFromZero));
				if(paddedInfoStr.Length >0 && paddedInfoStr[0] == ' ')
					paddedInfoStr = " " + paddedInfoStr;
				valInfo.Append(paddedInfoStr + " ");
				valInfo.Append(MultiLanguageUtil.TranslateStringID("Math_Degrees_Short", "deg") + " - ");
				valInfo.Append(MultiLanguageUtil.TranslateStringID("Form_Operation_FeatureDetect_AngledScrewChannelOccAngle", "Angle absolute from occlusal axis to the main axis"));

				return valInfo.ToString();
			}
			catch
			{
				return string.Empty;
			}
		}//end GetFormattedOccAngleInfo



		/// <summary>
		/// This function returns a formatted atring value containing the diameters and lengths
		/// of the screw channel sections.
		/// </summary>
		/// <param name="screwChannel">The screw channel.</param>
		/// <param name="nPart">The nested part holding the screw channel.</param>
		/// <returns>Diameter and length formatted string.</returns>
		public static string GetFormattedDiameterLengthInfo(Sylenix.Dental.ScrewChannel screwChannel, Sylenix.Dental.NestedPart nPart)
		{
			// Both arguments are required; either being null gives an empty string before any
			// measurement is read.
			if( screwChannel == null || nPart == null )
				return string.Empty;

			try
			{
				// When the nested part has no Part, this default-constructed matrix is passed to
				// the scaled getters instead of PartToWorldTransformation.
				Sylenix.Geo.Matrix3d		mat = new Sylenix.Geo.Matrix3d();
				if( nPart != null && nPart.Part != null )
					mat = nPart.PartToWorldTransformation;

				Sylenix.Dental.ScrewChannelDataUIAccess	screwAcc = new Sylenix.Dental.ScrewChannelDataUIAccess(screwChannel);
				StringBuilder	valInfo = new StringBuilder();
				bool			isSingleDiamScrewChan = screwAcc.IsSingleDiameterScrewChannel;

				// Doubling turns the radii into diameters despite the variable names: MaxRadius
				// 1.25 gives 2.5.
				double			maxRadius = screwAcc.MaxRadius * 2;
				double			minRadius = screwAcc.MinRadius * 2;

				// The nominal diameter overrides the doubled radius only when its Modified flag is
				// set. Unlike the measured values, neither nominal diameter is scaled by mat.
				double			maxDiameter = screwAcc.NominalMaxDiameterModified ? screwAcc.NominalMaxDiameter : maxRadius;
				double			minDiameter = screwAcc.NominalMinDiameterModified ? screwAcc.NominalMinDiameter : minRadius;

				// The occlusal line appears only for channels with more than one diameter.
				if( !isSingleDiamScrewChan )
				{
					// Width 5 with two decimals: 2.5 becomes " 2.50" and then "  2.50" after the
					// padding rule; 12.345 becomes "12.35".
					string	screwChOccMaxDiam = string.Format("{0,5:0.00}", Math.Round(screwAcc.GetScaledOccMaxDiameter(mat), 2, System.MidpointRounding.AwayFromZero));
					if(screwChOccMaxDiam.Length >0 && screwChOccMaxDiam[0] == ' ')
						screwChOccMaxDiam = " " + screwChOccMaxDiam;
					
					string	screwChOccNomDiam = string.Format("{0,5:0.00}", Math.Round(maxDiameter, 2, System.MidpointRounding.AwayFromZero));
					if(screwChOccNomDiam.Length >0 && screwChOccNomDiam[0] == ' ')
						screwChOccNomDiam = " " + screwChOccNomDiam;

					string	screwChOccLength = string.Format("{0,5:0.00}", Math.Round(screwAcc.GetScaledOccLength(mat), 2, System.MidpointRounding.AwayFromZero));
					if(screwChOccLength.Length >0 && screwChOccLength[0] == ' ')
						screwChOccLength = " " + screwChOccLength;
				
					// The line reads like "  2.60 (Nominal  2.50) mm /  3.00 mm - Occlusal", with
					// the measured diameter first and the nominal one in parentheses.
					valInfo.Append(screwChOccMaxDiam);
					valInfo.Append(" (");
					valInfo.Append(MultiLanguageUtil.TranslateStringID("Form_Operation_FeatureDetect_ScrewChannel_Nominal", "Nominal"));
					valInfo.Append(" ");
					valInfo.Append(screwChOccNomDiam);
					valInfo.Append(") ");
					valInfo.Append(MultiLanguageUtil.TranslateStringID("Math_Millimeter_Short", "mm"));
					valInfo.Append(" / ");
					valInfo.Append(screwChOccLength);
					valInfo.Append(" ");
					valInfo.Append(MultiLanguageUtil.TranslateStringID("Math_Millimeter_Short", "mm"));
					valInfo.Append(" - ");
					valInfo.Append(MultiLanguageUtil.TranslateStringID("Dental_Occlusal", "Occlusal") + "\n");
				}

				// The cavity line is independent of the single-diameter check and carries no
				// nominal value.
				if( screwAcc.IsAngledScrewChannel )
				{
					string	screwChCavMaxDiam = string.Format("{0,5:0.00}", Math.Round(screwAcc.GetScaledCavMaxDiameter(mat), 2, System.MidpointRounding.AwayFromZero));
					if(screwChCavMaxDiam.Length >0 && screwChCavMaxDiam[0] == ' ')
						screwChCavMaxDiam = " " + screwChCavMaxDiam;

					string	screwChCavLength = string.Format("{0,5:0.00}", Math.Round(screwAcc.GetScaledCavLength(mat), 2, System.MidpointRounding.AwayFromZero));
					if(screwChCavLength.Length >0 && screwChCavLength[0] == ' ')
						screwChCavLength = " " + screwChCavLength;
				
					valInfo.Append(screwChCavMaxDiam);
					valInfo.Append(" ");
					valInfo.Append(MultiLanguageUtil.TranslateStringID("Math_Millimeter_Short", "mm"));
					valInfo.Append(" / ");
					valInfo.Append(screwChCavLength);
					valInfo.Append(" ");
					valInfo.Append(MultiLanguageUtil.TranslateStringID("Math_Millimeter_Short", "mm"));
					valInfo.Append(" - ");
					valInfo.Append(MultiLanguageUtil.TranslateStringID("Dental_Cavity", "Cavity") + "\n");
				}

				// The screw hole line is always written and pairs the scaled measured diameter
				// with the minimum nominal diameter.
				string	screwChanMinDiam = string.Format("{0,5:0.00}", Math.Round(screwAcc.GetScaledScrewHoleDiameter(mat), 2, System.MidpointRounding.AwayFromZero));
				if(screwChanMinDiam.Length >0 && screwChanMinDiam[0] == ' ')
					screwChanMinDiam = " " + screwChanMinDiam;
					
				string	screwChanNomDiam = string.Format("{0,5:0.00}", Math.Round(minDiameter, 2, System.MidpointRounding.AwayFromZero));
				if(screwChanNomDiam.Length >0 && screwChanNomDiam[0] == ' ')
					screwChanNomDiam = " " + screwChanNomDiam;

				string	screwChanMinLength = string.Format("{0,5:0.00}", Math.Round(screwAcc.GetScaledScrewHoleLength(mat), 2, System.MidpointRounding.AwayFromZero));
				if(screwChanMinLength.Length >0 && screwChanMinLength[0] == ' ')
					screwChanMinLength = " " + screwChanMinLength;
				
				valInfo.Append(screwChanMinDiam);
				valInfo.Append(" (");
				valInfo.Append(MultiLanguageUtil.TranslateStringID("Form_Operation_FeatureDetect_ScrewChannel_Nominal", "Nominal"));
				valInfo.Append(" ");
				valInfo.Append(screwChanNomDiam);
				valInfo.Append(") ");
				valInfo.Append(MultiLanguageUtil.TranslateStringID("Math_Millimeter_Short", "mm"));
				valInfo.Append(" / ");
				valInfo.Append(screwChanMinLength);
				valInfo.Append(" ");
				valInfo.Append(MultiLanguageUtil.TranslateStringID("Math_Millimeter_Short", "mm"));
				// With a single-diameter channel the screw hole line is the only one, so it gets
				// no section label but still ends with a newline.
				if( !isSingleDiamScrewChan )
				{
					valInfo.Append(" - ");
					valInfo.Append(MultiLanguageUtil.TranslateStringID("Form_Operation_FeatureDetect_ScrewHole", "Screw hole") + "\n");
				}
				else
				{
					valInfo.Append("\n");
				}

				// Every line this method writes ends in a newline, including the last one.
				return valInfo.ToString();
				
			}
			catch
			{
				return string.Empty;
			}
		}//end GetFormattedDiameterLengthInfo


		/// <summary>
		/// This function returns a formatted atring value containing the lengths
		/// of the screw channel sections.
		/// </summary>
		/// <param name="screwChannel">The screw channel.</param>
		/// <param name="nPart">The nested part holding the screw channel.</param>
		/// <returns>Length formatted string.</returns>
		public static string GetFormattedLengthInfo(Sylenix.Dental.ScrewChannel screwChannel, Sylenix.Dental.NestedPart nPart)
		{
			// Same null rule as GetFormattedDiameterLengthInfo.
			if( screwChannel == null || nPart == null )
				return string.Empty;

			try
			{
				// Matrix selection matches GetFormattedDiameterLengthInfo, so both report lengths
				// in the same scale.
				Sylenix.Geo.Matrix3d		mat = new Sylenix.Geo.Matrix3d();
				if( nPart != null && nPart.Part != null )
					mat = nPart.PartToWorldTransformation;

				Sylenix.Dental.ScrewChannelDataUIAccess	screwAcc = new Sylenix.Dental.ScrewChannelDataUIAccess(screwChannel);
				StringBuilder	valInfo = new StringBuilder();
				bool			isSingleDiamScrewChan = screwAcc.IsSingleDiameterScrewChannel;

				double			maxRadius = screwAcc.MaxRadius * 2;
				double			minRadius = screwAcc.MinRadius * 2;

				double			maxDiameter = screwAcc.NominalMaxDiameterModified ? screwAcc.NominalMaxDiameter : maxRadius;
				double			minDiameter = screwAcc.NominalMinDiameterModified ? screwAcc.NominalMinDiameter : minRadius;

				// The section layout mirrors GetFormattedDiameterLengthInfo: occlusal only for
				// multi-diameter channels, cavity only for angled ones, screw hole always.
				if( !isSingleDiamScrewChan )
				{
					string	screwChOccLength = string.Format("{0,5:0.00}", Math.Round(screwAcc.GetScaledOccLength(mat), 2, System.MidpointRounding.AwayFromZero));
					if(screwChOccLength.Length >0 && screwChOccLength[0] == ' ')
						screwChOccLength = " " + screwChOccLength;
				
					valInfo.Append(screwChOccLength);
					valInfo.Append(" ");
					valInfo.Append(MultiLanguageUtil.TranslateStringID("Math_Millimeter_Short", "mm"));
					valInfo.Append(" - ");
					valInfo.Append(MultiLanguageUtil.TranslateStringID("Dental_Occlusal", "Occlusal") + "\n");
				}

				if( screwAcc.IsAngledScrewChannel )
				{
					string	screwChCavLength = string.Format("{0,5:0.00}", Math.Round(screwAcc.GetScaledCavLength(mat), 2, System.MidpointRounding.AwayFromZero));
					if(screwChCavLength.Length >0 && screwChCavLength[0] == ' ')
						screwChCavLength = " " + screwChCavLength;
				
					valInfo.Append(screwChCavLength);
					valInfo.Append(" ");
					valInfo.Append(MultiLanguageUtil.TranslateStringID("Math_Millimeter_Short", "mm"));
					valInfo.Append(" - ");
					valInfo.Append(MultiLanguageUtil.TranslateStringID("Dental_Cavity", "Cavity") + "\n");
				}

				// The screw hole length is always the last line.
				string	screwChanMinLength = string.Format("{0,5:0.00}", Math.Round(screwAcc.GetScaledScrewHoleLength(mat), 2, System.MidpointRounding.AwayFromZero));
				if(screwChanMinLength.Length >0 && screwChanMinLength[0] == ' ')
					screwChanMinLength = " " + screwChanMinLength;
				
				valInfo.Append(screwChanMinLength);
				valInfo.Append(" ");
				valInfo.Append(MultiLanguageUtil.TranslateStringID("Math_Millimeter_Short", "mm"));
				// Unlike the diameter method, the last line has no trailing newline, and a
				// single-diameter channel yields just the length and unit.
				if( !isSingleDiamScrewChan )
				{
					valInfo.Append(" - ");
					valInfo.Append(MultiLanguageUtil.TranslateStringID("Form_Operation_FeatureDetect_ScrewHole", "Screw hole"));
				}

				return valInfo.ToString();
				
			}
			catch
			{
				return string.Empty;
			}
		}//end GetFormattedLengthInfo


		/// <summary>
		/// This function returns a formatted atring value containing x, y and z axis angles
		/// separated by a vertical bar.
		/// </summary>
		/// <param name="angleVec">Rotation angles around their map axis.</param>
		/// <returns>A formatted string.</returns>
		public static string GetShortFormattedInsertDirAngleInfo(Vector3d angleVec)
		{
			// The three values are separated by " | ", with no unit and no labels.
			try
			{
				StringBuilder valInfo = new StringBuilder();
				string paddedInfoStr = string.Empty;

				paddedInfoStr = string.Format("{0,4:0.0}", Math.Round(angleVec.X, 1, System.MidpointRounding.AwayFromZero));
				if(paddedInfoStr.Length >0 && paddedInfoStr[0] == ' ')
					paddedInfoStr = " " + paddedInfoStr;
				// The x value gets a space of its own before the separator, so (2.25, 45, 90)
				// gives "  2.3  | 45.0 | 90.0".
				valInfo.Append(paddedInfoStr + " ");
				valInfo.Append(" | ");

				paddedInfoStr = string.Format("{0,4:0.0}", Math.Round(angleVec.Y, 1, System.MidpointRounding.AwayFromZero));
				if(paddedInfoStr.Length >0 && paddedInfoStr[0] == ' ')
					paddedInfoStr = " " + paddedInfoStr;
				valInfo.Append(paddedInfoStr);
				valInfo.Append(" | ");

				paddedInfoStr = string.Format("{0,4:0.0}", Math.Round(angleVec.Z, 1, System.MidpointRounding.AwayFromZero));
				if(paddedInfoStr.Length >0 && paddedInfoStr[0] == ' ')
					paddedInfoStr = " " + paddedInfoStr;
				valInfo.Append(paddedInfoStr);

				return valInfo.ToString();
			}
			catch
			{
				return string.Empty;
			}
		}//end GetShortFormattedInsertDirAngleInfo

	}//endclass GeometricUtilities
}//end namespace
