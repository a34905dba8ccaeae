/*
 * Builds and wires the numeric input boxes for a support structure operation panel. One method
 * creates eleven up-down controls and places each in its own layout panel. Each gets a range,
 * step, precision and validation mode, is seeded from a parameter object, and is then hooked to a
 * change handler. Eight of them report changes to OnLabeledTagValueChanged and the last three to
 * ValueChangedEvent. The method reads both mTagParameters and mSupportParameters and fills eleven
 * layout panels, so all of these must be non-null before it runs.
 */
using System.Windows.Forms;
using landaRex;
using Sylenix.Dental;

namespace fmHyperDent.Operations.LaserSintering
{
    public partial class OperationSupportStructurePanel : fmInterfaceBase.OperationBasePanel
    {
        /// <summary>
        /// Every block follows the same order: create, size, place, anchor, set Minimum, Maximum,
        /// Increment, DecimalPlaces and ValMode, then Value, and subscribe the handler last.
        /// Setting the range first means the stored parameter is checked against this field's own
        /// limits rather than the control's defaults. Subscribing after Value means seeding the
        /// initial value never raises a change notification through these handlers.
        /// </summary>
        private void InitializeNumericUpDownLabeledTag()
        {
            mCustomUpDownTextHeight = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            // Width is fixed at 100 while height is the control's own default plus one pixel; the
            // left and right Anchor set below then lets the width follow its cell.
            mCustomUpDownTextHeight.Size = new System.Drawing.Size(100, mCustomUpDownTextHeight.Size.Height + 1);
            // Each control sits alone at column 0, row 0 of a layout panel dedicated to that
            // field, so that panel's position on the form decides where the input appears.
            CustomTableLayoutPanelTextHeight.Controls.Add(mCustomUpDownTextHeight, 0, 0);
            mCustomUpDownTextHeight.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // Length fields such as text height share a 0.01 to 50 range with a 0.01 step and two
            // decimals, so the smallest accepted value equals one arrow step.
            mCustomUpDownTextHeight.Minimum = 0.01M;
            mCustomUpDownTextHeight.Maximum = 50M;
            mCustomUpDownTextHeight.Increment = 0.01M;
            mCustomUpDownTextHeight.DecimalPlaces = 2;
            mCustomUpDownTextHeight.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.Decimals;
            // The stored parameter is cast to decimal because the control's Value is decimal.
            mCustomUpDownTextHeight.Value = (decimal)mTagParameters.TextHeight;
            // Text height through connector slope all subscribe this same OnLabeledTagValueChanged
            // handler, so the eight labeled tag fields share one reaction to edits.
            mCustomUpDownTextHeight.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(OnLabeledTagValueChanged);

            // Text depth repeats the text height limits, step and precision, and is also seeded
            // from mTagParameters.
            mCustomUpDownTextDepth = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            mCustomUpDownTextDepth.Size = new System.Drawing.Size(100, mCustomUpDownTextDepth.Size.Height + 1);
            CustomTableLayoutPanelTextDepth.Controls.Add(mCustomUpDownTextDepth, 0, 0);
            mCustomUpDownTextDepth.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            mCustomUpDownTextDepth.Minimum = 0.01M;
            mCustomUpDownTextDepth.Maximum = 50M;
            mCustomUpDownTextDepth.Increment = 0.01M;
            mCustomUpDownTextDepth.DecimalPlaces = 2;
            mCustomUpDownTextDepth.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.Decimals;
            mCustomUpDownTextDepth.Value = (decimal)mTagParameters.TextDepth;
            mCustomUpDownTextDepth.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(OnLabeledTagValueChanged);


            mCustomUpDownContentMaxChars = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            mCustomUpDownContentMaxChars.Size = new System.Drawing.Size(100, mCustomUpDownContentMaxChars.Size.Height + 1);
            CustomTableLayoutPanelTextContentMaxChars.Controls.Add(mCustomUpDownContentMaxChars, 0, 0);
            mCustomUpDownContentMaxChars.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // The character limit is a whole count from 1 to 100. Unlike the decimal fields around
            // it, it uses zero decimal places and Integers validation mode.
            mCustomUpDownContentMaxChars.Minimum = 1;
            mCustomUpDownContentMaxChars.Maximum = 100;
            mCustomUpDownContentMaxChars.Increment = 1;
            mCustomUpDownContentMaxChars.DecimalPlaces = 0;
            mCustomUpDownContentMaxChars.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.Integers;
            // The tag parameters hold no maximum; a labeled tag profile that the tab loads sets
            // its own.
            mCustomUpDownContentMaxChars.Value = mCustomUpDownContentMaxChars.Minimum;
            // Subscribed after the seed value of 1 is assigned, so that default does not reach the
            // labeled tag handler.
            mCustomUpDownContentMaxChars.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(OnLabeledTagValueChanged);

            mCustomUpDownPartDistance = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            mCustomUpDownPartDistance.Size = new System.Drawing.Size(100, mCustomUpDownPartDistance.Size.Height + 1);
            CustomTableLayoutPanelPartDistance.Controls.Add(mCustomUpDownPartDistance, 0, 0);
            mCustomUpDownPartDistance.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            mCustomUpDownPartDistance.Minimum = 0.01M;
            mCustomUpDownPartDistance.Maximum = 50M;
            mCustomUpDownPartDistance.Increment = 0.01M;
            mCustomUpDownPartDistance.DecimalPlaces = 2;
            mCustomUpDownPartDistance.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.Decimals;
            // Part distance is seeded from mTagParameters like the other tag fields, within the
            // common 0.01 to 50 length range.
            mCustomUpDownPartDistance.Value = (decimal)mTagParameters.PartDistance;
            mCustomUpDownPartDistance.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(OnLabeledTagValueChanged);

            mCustomUpDownPlaneThickness = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            mCustomUpDownPlaneThickness.Size = new System.Drawing.Size(100, mCustomUpDownPlaneThickness.Size.Height + 1);
            CustomTableLayoutPanelPlaneThickness.Controls.Add(mCustomUpDownPlaneThickness, 0, 0);
            mCustomUpDownPlaneThickness.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            mCustomUpDownPlaneThickness.Minimum = 0.01M;
            mCustomUpDownPlaneThickness.Maximum = 50M;
            mCustomUpDownPlaneThickness.Increment = 0.01M;
            mCustomUpDownPlaneThickness.DecimalPlaces = 2;
            mCustomUpDownPlaneThickness.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.Decimals;
            // Plane thickness is another length field with the same 0.01 to 50 limits and two
            // decimals.
            mCustomUpDownPlaneThickness.Value = (decimal)mTagParameters.PlaneThickness;
            mCustomUpDownPlaneThickness.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(OnLabeledTagValueChanged);

            mCustomUpDownPlaneSlope = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            mCustomUpDownPlaneSlope.Size = new System.Drawing.Size(100, mCustomUpDownPlaneSlope.Size.Height + 1);
            CustomTableLayoutPanelPlaneSlope.Controls.Add(mCustomUpDownPlaneSlope, 0, 0);
            mCustomUpDownPlaneSlope.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // Slopes run from 0 to 90 and, unlike the length fields, allow zero. The whole-degree
            // Increment with two DecimalPlaces lets the arrows move by 1 while a typed value such
            // as 12.25 keeps two decimals.
            mCustomUpDownPlaneSlope.Minimum = 0M;
            mCustomUpDownPlaneSlope.Maximum = 90M;
            mCustomUpDownPlaneSlope.Increment = 1M;
            mCustomUpDownPlaneSlope.DecimalPlaces = 2;
            mCustomUpDownPlaneSlope.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.Decimals;
            mCustomUpDownPlaneSlope.Value = (decimal)mTagParameters.PlaneSlope;
            mCustomUpDownPlaneSlope.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(OnLabeledTagValueChanged);

            mCustomUpDownConnectorRadius = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            mCustomUpDownConnectorRadius.Size = new System.Drawing.Size(100, mCustomUpDownConnectorRadius.Size.Height + 1);
            CustomTableLayoutPanelConnectorRadius.Controls.Add(mCustomUpDownConnectorRadius, 0, 0);
            mCustomUpDownConnectorRadius.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            mCustomUpDownConnectorRadius.Minimum = 0.01M;
            mCustomUpDownConnectorRadius.Maximum = 50M;
            mCustomUpDownConnectorRadius.Increment = 0.01M;
            mCustomUpDownConnectorRadius.DecimalPlaces = 2;
            mCustomUpDownConnectorRadius.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.Decimals;
            // Connector radius uses the common length limits and is seeded from
            // mTagParameters.ConnectorRadius.
            mCustomUpDownConnectorRadius.Value = (decimal)mTagParameters.ConnectorRadius;
            mCustomUpDownConnectorRadius.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(OnLabeledTagValueChanged);

            mCustomUpDownConnectorSlope = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            mCustomUpDownConnectorSlope.Size = new System.Drawing.Size(100, mCustomUpDownConnectorSlope.Size.Height + 1);
            CustomTableLayoutPanelConnectorSlope.Controls.Add(mCustomUpDownConnectorSlope, 0, 0);
            mCustomUpDownConnectorSlope.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // Connector slope repeats the plane slope limits: 0 to 90, step 1, two decimals.
            mCustomUpDownConnectorSlope.Minimum = 0M;
            mCustomUpDownConnectorSlope.Maximum = 90M;
            mCustomUpDownConnectorSlope.Increment = 1M;
            mCustomUpDownConnectorSlope.DecimalPlaces = 2;
            mCustomUpDownConnectorSlope.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.Decimals;
            mCustomUpDownConnectorSlope.Value = (decimal)mTagParameters.ConnectorSlope;
            mCustomUpDownConnectorSlope.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(OnLabeledTagValueChanged);

            // This angle allows a full turn, 0 to 360, and is still seeded from
            // mTagParameters.MaximumAngle, although it is hooked to a different handler below.
            mCustomUpDownMaximumAngle2 = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            mCustomUpDownMaximumAngle2.Size = new System.Drawing.Size(100, mCustomUpDownMaximumAngle2.Size.Height + 1);
            CustomTableLayoutPanelMaximumAngle2.Controls.Add(mCustomUpDownMaximumAngle2, 0, 0);
            mCustomUpDownMaximumAngle2.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            mCustomUpDownMaximumAngle2.Minimum = 0M;
            mCustomUpDownMaximumAngle2.Maximum = 360M;
            mCustomUpDownMaximumAngle2.Increment = 1M;
            mCustomUpDownMaximumAngle2.DecimalPlaces = 2;
            mCustomUpDownMaximumAngle2.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.Decimals;
            mCustomUpDownMaximumAngle2.Value = (decimal)mTagParameters.MaximumAngle;
            // From here on the handler is ValueChangedEvent instead of OnLabeledTagValueChanged.
            // This covers the maximum angle, offset and distance fields, so editing these three
            // does not run the labeled tag handler.
            mCustomUpDownMaximumAngle2.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ValueChangedEvent);

            mCustomUpDownOffset = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            mCustomUpDownOffset.Size = new System.Drawing.Size(100, mCustomUpDownOffset.Size.Height + 1);
            CustomTableLayoutPanelOffset.Controls.Add(mCustomUpDownOffset, 0, 0);
            mCustomUpDownOffset.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // Offset is the only field here that accepts negative values, with a symmetric range
            // from -50 to 50 and a 0.01 step; zero is therefore allowed too.
            mCustomUpDownOffset.Minimum = -50M;
            mCustomUpDownOffset.Maximum = 50M;
            mCustomUpDownOffset.Increment = 0.01M;
            mCustomUpDownOffset.DecimalPlaces = 2;
            mCustomUpDownOffset.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.Decimals;
            mCustomUpDownOffset.Value = (decimal)mTagParameters.Offset;
            mCustomUpDownOffset.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ValueChangedEvent);

            mCustomUpDownDistToPrep2 = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            mCustomUpDownDistToPrep2.Size = new System.Drawing.Size(100, mCustomUpDownDistToPrep2.Size.Height + 1);
            CustomTableLayoutPanelDistToPrep2.Controls.Add(mCustomUpDownDistToPrep2, 0, 0);
            mCustomUpDownDistToPrep2.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // Distance to prep uses the common 0.01 to 50 length range with a 0.01 step and two
            // decimals.
            mCustomUpDownDistToPrep2.Minimum = 0.01M;
            mCustomUpDownDistToPrep2.Maximum = 50M;
            mCustomUpDownDistToPrep2.Increment = 0.01M;
            mCustomUpDownDistToPrep2.DecimalPlaces = 2;
            mCustomUpDownDistToPrep2.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.Decimals;
            // Unlike every other field, this one is seeded from mSupportParameters, so a null
            // support parameter object fails here even when the tag parameters are set.
            mCustomUpDownDistToPrep2.Value = (decimal)mSupportParameters.DistToPrep;
            mCustomUpDownDistToPrep2.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ValueChangedEvent);
        }
    }
}
