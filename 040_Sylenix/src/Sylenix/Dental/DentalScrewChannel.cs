using System;
using System.Text;


using Sylenix.Utils;

namespace Sylenix.Dental
{
    /// <summary>
    /// Domain structure representing a screw thread.
    /// </summary>
    public partial class ScrewChannelThread : DomainObject, IDeleteable
    {
        /// <summary>
        /// Binds to the native thread; a zero core id leaves it unbound, and otherwise the core id
        /// plus 8 is used.
        /// </summary>
        private unsafe void setScrewChannelThread(NativeCore.NativeScrewChannelThread* pThread)
        {
            uint coreId = *(uint*)((byte*)pThread + 4);

            if (coreId != 0)
            {
                int offset = (int)coreId + 8;
                this.SetUnmanaged(offset);
            }
        }   // setScrewChannelThread

        /// <summary>
        /// Maps to property value stored in domain entity.
        /// </summary>
        public unsafe double NominalDiameter
        {
            get
            {
                // The thread getters and setters forward to the native thread with no null check.
                return Module1.screwChannelThread_getNominalDiameter(screwChannelThread());
            }

            set
            {
                Module1.screwChannelThread_setNominalDiameter(screwChannelThread(), value);
            }
        }   // NominalDiameter

        /// <summary>
        /// Maps to property value stored in domain entity.
        /// </summary>
        public unsafe double CoreDiameter
        {
            get
            {
                return Module1.screwChannelThread_getCoreDiameter(screwChannelThread());
            }

            set
            {
                Module1.screwChannelThread_setCoreDiameter(screwChannelThread(), value);
            }

        }   // CoreDiameter

        /// <summary>
        /// Maps to property value stored in domain entity.
        /// </summary>
        public unsafe double Pitch
        {
            get
            {
                return Module1.screwChannelThread_getPitch(screwChannelThread());
            }
            set
            {
                Module1.screwChannelThread_setPitch(screwChannelThread(), value);
            }

        }   // Pitch

        /// <summary>
        /// Maps to property value stored in domain entity.
        /// </summary>
        public unsafe uint Starts
        {
            get
            {
                // The number of thread starts is unsigned, so it can't be set negative.
                return Module1.screwChannelThread_getStarts(screwChannelThread());
            }
            set
            {
                Module1.screwChannelThread_setStarts(screwChannelThread(), value);
            }
        }   // Starts


        /// <summary>
        /// Maps to property value stored in domain entity.
        /// </summary>
        public unsafe ThreadDirection Direction
        {
            get
            {
                // The native side stores only a right-hand flag; false maps to counterClockwise
                // and true to clockwise.
                if (!Module1.screwChannelThread_isRightHandThread(screwChannelThread()))
                    return ThreadDirection.counterClockwise;
                else
                    return ThreadDirection.clockwise;
            }
            set
            {
                // Only clockwise sets the right-hand flag; every other enum value clears it.
                byte dir = (value == ThreadDirection.clockwise) ? (byte)1 : (byte)0;
                Module1.screwChannelThread_setRightHandThread(screwChannelThread(), dir != 0);
            }
        }   // Direction

        /// <summary>
        /// ToString implementation
        /// </summary>
        /// <returns></returns>
        override public String ToString()
        {
            StringBuilder sb = new StringBuilder();

            // The text has the form "Name - CoreDiameter", for example "M2 - 1.6".
            sb.Append(this.Name);
            sb.Append(" - ");

            double d = CoreDiameter;
            sb.Append(d.ToString());
            
            return sb.ToString();
        }   // ToString
    }   // public class ScrewChannelThread : DomainObject, IDeleteable


    /// <summary>
    /// Screw channel data structure.
    /// </summary>
    public partial class ScrewChannel : DomainObject, IDeleteable
    {
        /// <summary>
        /// Binds to the native screw channel using a nonzero core id plus 8 as the handle.
        /// </summary>
        private unsafe void setScrewChannel(NativeCore.NativeScrewChannel* pChan)
        {
            uint coreId = *(uint*)((byte*)pChan + 4);

            if (coreId != 0)
            {
                int offset = (int)coreId + 8;
                this.SetUnmanaged(offset);
            }
        }   // setScrewChannel

        /// <summary>
        /// Query method
        /// </summary>
        public unsafe Boolean IsAngledScrewChannel
        {
            get
            {
                return Module1.screwChannel_isAngledScrewChannel(screwChannel());
            }   // get
        }   // IsAngledScrewChannel


        /// <summary>
        /// Maps to property value stored in domain entity.
        /// </summary>
        public unsafe double MaxRadius
        {
            get
            {
                // The max radius is queried with the flag false, and the min radius with true,
                // false; these arguments are fixed here.
                return Module1.screwChannel_getMaxRadius(screwChannel(), false);
            }   // get

        }   // MaxRadius

        /// <summary>
        /// Maps to property value stored in domain entity.
        /// </summary>
        public unsafe double NominalMaxDiameter
        {
            get
            {
                return Module1.screwChannel_getNominalMaxDiameter(screwChannel());
            }   // get

            set
            {
                Module1.screwChannel_setNominalMaxDiameter(screwChannel(), value);
            }   // set
        }   // NominalMaxDiameter

        /// <summary>
        /// Indicates whether the nominal max diameter has been modified
        /// since the screw channel was generated or the parameter value
        /// was last accepted since modification.
        /// </summary>
        public unsafe Boolean NominalMaxDiameterModified
        {
            get
            {
                return Module1.screwChannel_hasNominalMaxDiameterModified(screwChannel());
            }
        }   // NominalMaxDiameterModified

        /// <summary>
        /// Maps to property value stored in domain entity.
        /// </summary>
        public unsafe double MinRadius
        {
            get
            {
                return Module1.screwChannel_getMinRadius(screwChannel(), true, false);
            }   // get

        }   // MinRadius

        /// <summary>
        /// Maps to property value stored in domain entity.
        /// </summary>
        public unsafe double NominalMinDiameter
        {
            get
            {
                return Module1.screwChannel_getNominalMinDiameter(screwChannel());
            }   // get

            set
            {
                Module1.screwChannel_setNominalMinDiameter(screwChannel(), value);
            }   // set
        }   // NominalMinDiameter

        /// <summary>
        /// Indicates whether the nominal min diameter has been modified
        /// since the screw channel was generated or the parameter value
        /// was last accepted since modification.
        /// </summary>
        public unsafe Boolean NominalMinDiameterModified
        {
            get
            {
                return Module1.screwChannel_hasNominalMinDiameterModified(screwChannel());
            }
        }   // NominalMinDiameterModified


        public unsafe int CountCylinders
        {
            get
            {
                // The cylinder, plane and corner counts read native lists at offsets 148, 196 and
                // 212 of the screw channel.
                return (int)Module1.GetRecordCount((std.NativeCylinderList*)((byte*)screwChannel() + 148));
            }
        }   // CountCylinders

        public unsafe int PlaneCount
        {
            get
            {
                return (int)Module1.GetPairCount((std.NativePlaneList*)((byte*)screwChannel() + 196));
            }
        }   // PlaneCount

        public unsafe int CornerCount
        {
            get
            {
                return (int)Module1.GetSlotCount((std.NativeCornerList*)((byte*)screwChannel() + 212));
            }
        }   // CornerCount


        public unsafe double ThreadStartOffset
        {
            get
            {
                return Module1.screwChannel_getThreadOffStart(screwChannel());
            }   // get

            set
            {
                Module1.screwChannel_setThreadOffStart(screwChannel(),value);
            }   // set
        }   // ThreadStartOffset

        public unsafe double ThreadEndOffset
        {
            get
            {
                return Module1.screwChannel_getThreadOffEnd(screwChannel());
            }   // get

            set
            {
                Module1.screwChannel_setThreadOffEnd(screwChannel(), value);
            }   // set
        }   // ThreadEndOffset



        public unsafe double ExternalGeometryXYOffset
        {
            get
            {
                // The external geometry offset is guarded against an unbound channel: reading
                // returns 0 and setting does nothing.
                if (this.screwChannel() != null)
                {
                    return Module1.screwChannel_getExternalGeometryXYOffset(this.screwChannel());
                }

                return 0;
            }

            set
            {
                if (this.screwChannel() != null)
                {
                    Module1.screwChannel_setExternalGeometryXYOffset(this.screwChannel(), value);
                }
            }
        }   // ExternalGeometryXYOffset

        /// <summary>
        /// A command to regenerate the screw channel cap shape after modifying the
        /// xy offset value.
        /// </summary>
        public unsafe void RepositionExternalGeometry()
        {
            // After changing the XY offset, this must be called to rebuild the cap shape; it does
            // nothing when the channel is unbound.
            if (this.screwChannel() != null)
            {
                Module1.screwChannel_RepositionExternalGeometry(this.screwChannel());
            }
        }   // RepositionExternalGeometry()



        /// <summary>
        /// The explicit values 0 to 3 are part of the contract and must not be renumbered.
        /// </summary>
        public enum MoveMode
        {
            eMoveUp = 0,
            eMoveDown = 1,
            eRotateCcw = 2,
            eRotateCw = 3
        }





        /// <summary>
        /// Maps to property value stored in domain entity.
        /// </summary>
        public unsafe ScrewChannelType Type
        {
            get
            {
                // An unbound channel reports ImplantInterface rather than throwing.
                if (screwChannel() == null)
                    return ScrewChannelType.ImplantInterface;
                // The native integer is cast straight to the enum, with no range check.
                return (ScrewChannelType)Module1.screwChannel_getScrewChannelType(screwChannel());
            }
        }   // Type

        /// <summary>
        /// Maps to property value stored in domain entity.
        /// </summary>
        public unsafe int Category
        {
            get
            {
                // An unbound channel reads category 0, and setting it is ignored.
                if (screwChannel() == null)
                   return 0;
                return Module1.screwChannel_getCategory(screwChannel());
            }
            set
            {
                if (screwChannel() != null)
                {
                    Module1.screwChannel_setCategory(screwChannel(), value);
                }
            }
        }   // Category





    }   // public class ScrewChannel : DomainObject, IDeleteable
}   // namespace Sylenix.Dental
