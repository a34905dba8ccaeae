namespace Sylenix.Dental
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security;
    using NativeGeometry;
#if !CLI
#pragma managed
#endif

    public class SuggestConnectorsParams
    {
        private int mShapeType;
        private double mAngle;
        private double mDiameter;
        private double mWidth;
        private double mDistToPrep;
        private uint mGroupSize;
        private bool mHonourPontics;
        private int mCutDepthPercentage;
        private double mCutSafetyDistToPart;
        
        private bool mIgnoreEquator;

        public SuggestConnectorsParams(Sylenix.Dental.ConnectorProfile cp)
        {
            this.mShapeType = cp.ShapeType;
            this.mAngle = cp.Angle;
            this.mDiameter = cp.Size;
            this.mWidth = cp.Width;
            this.mDistToPrep = cp.DistToPrep;
            this.mIgnoreEquator = cp.IgnoreEquator;
            this.mGroupSize = cp.GroupSize;
            this.mHonourPontics = cp.HonourPontics;
            this.mCutDepthPercentage = cp.CutDepthPercentage;
            this.mCutSafetyDistToPart = cp.CutSafetyDistToPart;
        }

        public SuggestConnectorsParams()
        {
        }

        public int ShapeType
        {
            get
            {
                return mShapeType;
            }
            set
            {
                mShapeType = value;
            }
        }

        public Double Angle
        {
            get
            {
                return mAngle;
            }
            set
            {
                mAngle = value;
            }
        }

        public Double Diameter
        {
            get
            {
                return mDiameter;
            }
            set
            {
                mDiameter = value;
            }
        }

        public Double Width
        {
            get
            {
                return mWidth;
            }
            set
            {
                mWidth = value;
            }
        }

        public Double DistToPrep
        {
            get
            {
                return mDistToPrep;
            }
            set
            {
                mDistToPrep = value;
            }
        }

        public UInt32 GroupSize
        {
            get
            {
                return mGroupSize;
            }
            set
            {
                mGroupSize = value;
            }
        }

        public bool HonourPontics
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mHonourPontics;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                mHonourPontics = value;
            }

        }

        public Int32 CutDepthPercentage
        {
            get
            {
                return mCutDepthPercentage;
            }
            set
            {
                mCutDepthPercentage = value;
            }
        }

        public Double CutSafetyDistToPart
        {
            get
            {
                return mCutSafetyDistToPart;
            }
            set
            {
                mCutSafetyDistToPart = value;
            }
        }

        public bool IgnoreEquator
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mIgnoreEquator;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                mIgnoreEquator = value;
            }
            
        }
    }

    public partial class SuggestConnectors : IDisposable
    {
        unsafe private veltezo.suggestConnectors* mpSuggestConnectors;

        unsafe public SuggestConnectors()
        {

            veltezo.suggestConnectors* native = null;
            try
            {
                native = (veltezo.suggestConnectors*)allocate(sizeof(veltezo.suggestConnectors));
                if (native != null)
                {
                    mpSuggestConnectors = constructor(native);
                    native = null;
                }
            }
            finally
            {
                if (native != null)
                    delete(native);
            }
        }

        unsafe private void DisposeUnManagedResources()
        {
            // Free unmanaged resources
            if (mpSuggestConnectors != null)
            {
                destructor(mpSuggestConnectors);
                delete(mpSuggestConnectors);
            }
        }

        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                if (mpSuggestConnectors != null)
                {
                    destructor(mpSuggestConnectors);
                    delete(mpSuggestConnectors);
                    mpSuggestConnectors = null;
                }
            }
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
